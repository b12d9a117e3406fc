namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    partial class SettingsTabUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.refreshButton = new Microsoft.HomeServer.Controls.QButton();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.lineBox1 = new Microsoft.HomeServer.Controls.LineBox();
            this.wizardPageFieldLabel1 = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.settingsFooter1 = new Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.SettingsFooter();
            this.lineBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // refreshButton
            // 
            this.refreshButton.AutoSize = true;
            this.refreshButton.BackColor = System.Drawing.Color.Transparent;
            this.refreshButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.refreshButton.FlatAppearance.BorderSize = 0;
            this.refreshButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.refreshButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.refreshButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.refreshButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.refreshButton.IsHovered = false;
            this.refreshButton.IsPressed = false;
            this.refreshButton.Location = new System.Drawing.Point(315, 361);
            this.refreshButton.Margins = 0;
            this.refreshButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.refreshButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(72, 21);
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // listBox1
            // 
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 40;
            this.listBox1.Location = new System.Drawing.Point(18, 37);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(354, 282);
            this.listBox1.TabIndex = 2;
            this.listBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox1_DrawItem);
            // 
            // lineBox1
            // 
            this.lineBox1.Controls.Add(this.wizardPageFieldLabel1);
            this.lineBox1.Controls.Add(this.listBox1);
            this.lineBox1.Location = new System.Drawing.Point(0, 0);
            this.lineBox1.Name = "lineBox1";
            this.lineBox1.Size = new System.Drawing.Size(390, 355);
            this.lineBox1.TabIndex = 4;
            // 
            // wizardPageFieldLabel1
            // 
            this.wizardPageFieldLabel1.AutoSize = true;
            this.wizardPageFieldLabel1.BackColor = System.Drawing.Color.Transparent;
            this.wizardPageFieldLabel1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.wizardPageFieldLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(42)))), ((int)(((byte)(74)))));
            this.wizardPageFieldLabel1.Location = new System.Drawing.Point(3, 19);
            this.wizardPageFieldLabel1.Name = "wizardPageFieldLabel1";
            this.wizardPageFieldLabel1.Size = new System.Drawing.Size(307, 13);
            this.wizardPageFieldLabel1.TabIndex = 3;
            this.wizardPageFieldLabel1.Text = "Turn on Media Library Sharing for the following shared folders:";
            this.wizardPageFieldLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.wizardPageFieldLabel1.UseMnemonic = false;
            // 
            // settingsFooter1
            // 
            this.settingsFooter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.settingsFooter1.EmailAddress = "feedback@plugin-vendor.example";
            this.settingsFooter1.Location = new System.Drawing.Point(0, 388);
            this.settingsFooter1.Name = "settingsFooter1";
            this.settingsFooter1.ProductFeedbackName = "Media Connect Controller";
            this.settingsFooter1.Size = new System.Drawing.Size(390, 22);
            this.settingsFooter1.TabIndex = 3;
            // 
            // SettingsTabUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lineBox1);
            this.Controls.Add(this.settingsFooter1);
            this.Controls.Add(this.refreshButton);
            this.Name = "SettingsTabUserControl";
            this.Size = new System.Drawing.Size(390, 410);
            this.Load += new System.EventHandler(this.SettingsTabUserControl_Load);
            this.lineBox1.ResumeLayout(false);
            this.lineBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.QButton refreshButton;
        private System.Windows.Forms.ListBox listBox1;
        private Tab_Reorderer.SettingsFooter settingsFooter1;
        private Controls.LineBox lineBox1;
        private Controls.WizardPageFieldLabel wizardPageFieldLabel1;
    }
}
