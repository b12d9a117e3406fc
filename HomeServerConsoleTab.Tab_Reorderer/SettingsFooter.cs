/*
 * Draws a footer strip, docked at the bottom of its parent, with a contact link and the running
 * assembly's version. The version text is filled in on Load. Clicking the link builds a mailto
 * address from EmailAddress, ProductFeedbackName and that text, so both properties need values
 * before the user clicks.
 */
namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer
{
    using Microsoft.HomeServer.Controls;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class SettingsFooter : UserControl
    {
        private IContainer components = null;
        private LinkLabel contactTheAuthorLinkLabel;
        private PropertyPageTitleLabel assemblyVersionLabel;
        private PropertyPageTitleLabel versionLabel;

        private string productFeedbackName;
        private string emailAddress;

        /// <summary>
        /// Releases the designer container only on an explicit Dispose, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.contactTheAuthorLinkLabel = new System.Windows.Forms.LinkLabel();
            this.assemblyVersionLabel = new Microsoft.HomeServer.Controls.PropertyPageTitleLabel();
            this.versionLabel = new Microsoft.HomeServer.Controls.PropertyPageTitleLabel();
            this.SuspendLayout();
            this.contactTheAuthorLinkLabel.AutoSize = true;
            this.contactTheAuthorLinkLabel.Location = new System.Drawing.Point(3, 6);
            this.contactTheAuthorLinkLabel.Name = "contactTheAuthorLinkLabel";
            this.contactTheAuthorLinkLabel.Size = new System.Drawing.Size(95, 13);
            this.contactTheAuthorLinkLabel.TabIndex = 87;
            this.contactTheAuthorLinkLabel.TabStop = true;
            this.contactTheAuthorLinkLabel.Text = "Contact the author";
            this.contactTheAuthorLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.contactTheAuthorLinkLabel_LinkClicked);
            this.assemblyVersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.assemblyVersionLabel.BackColor = System.Drawing.Color.Transparent;
            this.assemblyVersionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.assemblyVersionLabel.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.assemblyVersionLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.assemblyVersionLabel.Location = new System.Drawing.Point(308, 2);
            this.assemblyVersionLabel.Name = "assemblyVersionLabel";
            this.assemblyVersionLabel.Size = new System.Drawing.Size(76, 20);
            this.assemblyVersionLabel.TabIndex = 86;
            this.assemblyVersionLabel.Text = "<version>";
            this.assemblyVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.None)));
            this.versionLabel.BackColor = System.Drawing.Color.Transparent;
            this.versionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.versionLabel.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.versionLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.versionLabel.Location = new System.Drawing.Point(222, 2);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(80, 20);
            this.versionLabel.TabIndex = 85;
            this.versionLabel.Text = "Version:";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contactTheAuthorLinkLabel);
            this.Controls.Add(this.assemblyVersionLabel);
            this.Controls.Add(this.versionLabel);
            this.Name = "SettingsFooter";
            this.Size = new System.Drawing.Size(384, 22);
            this.Load += new System.EventHandler(this.SettingsFooter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        [Browsable(true)]
        public string ProductFeedbackName
        {
            get { return productFeedbackName; }
            set { productFeedbackName = value; }
        }
        public string EmailAddress
        {
            get { return emailAddress; }
            set { emailAddress = value; }
        }

        public SettingsFooter()
        {
            InitializeComponent();
            this.Dock = DockStyle.Bottom;
        }

        void SettingsFooter_Load(object sender, EventArgs e)
        {
            contactTheAuthorLinkLabel.TabStop = false;
            // Reads the version from the assembly that defines the runtime type of this control.
            Assembly assembly = System.Reflection.Assembly.GetAssembly(this.GetType());
            assemblyVersionLabel.Text = assembly.GetName().Version.ToString();
        }

        private void contactTheAuthorLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = string.Format("mailto:{0}?subject={1}%20(v{2})%20Feedback", emailAddress, productFeedbackName.Replace(" ", "%20"), assemblyVersionLabel.Text);
            // Uses the console's own URL opener when a console instance exists, otherwise lets the
            // shell handle the mailto address.
            if (ConsoleServices.Instance != null)
            {
                ConsoleServices.Instance.OpenUrl(url);
            }
            else
            {
                System.Diagnostics.Process.Start(url);
            }
        }
    }
}
