namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer
{
	partial class SettingsFooter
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
			this.contactTheAuthorLinkLabel = new System.Windows.Forms.LinkLabel();
			this.assemblyVersionLabel = new Microsoft.HomeServer.Controls.PropertyPageTitleLabel();
			this.versionLabel = new Microsoft.HomeServer.Controls.PropertyPageTitleLabel();
			this.SuspendLayout();
			// 
			// contactTheAuthorLinkLabel
			// 
			this.contactTheAuthorLinkLabel.AutoSize = true;
			this.contactTheAuthorLinkLabel.Location = new System.Drawing.Point(3, 6);
			this.contactTheAuthorLinkLabel.Name = "contactTheAuthorLinkLabel";
			this.contactTheAuthorLinkLabel.Size = new System.Drawing.Size(95, 13);
			this.contactTheAuthorLinkLabel.TabIndex = 87;
			this.contactTheAuthorLinkLabel.TabStop = true;
			this.contactTheAuthorLinkLabel.Text = "Contact the author";
			this.contactTheAuthorLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.contactTheAuthorLinkLabel_LinkClicked);
			// 
			// assemblyVersionLabel
			// 
			this.assemblyVersionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.assemblyVersionLabel.BackColor = System.Drawing.Color.Transparent;
			this.assemblyVersionLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.assemblyVersionLabel.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.assemblyVersionLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.assemblyVersionLabel.Location = new System.Drawing.Point(308, 2);
			this.assemblyVersionLabel.Name = "assemblyVersionLabel";
			this.assemblyVersionLabel.Size = new System.Drawing.Size(76, 20);
			this.assemblyVersionLabel.TabIndex = 86;
			this.assemblyVersionLabel.Text = "<version>";
			this.assemblyVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// versionLabel
			// 
			this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.versionLabel.BackColor = System.Drawing.Color.Transparent;
			this.versionLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.versionLabel.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.versionLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.versionLabel.Location = new System.Drawing.Point(222, 2);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(80, 20);
			this.versionLabel.TabIndex = 85;
			this.versionLabel.Text = "Version:";
			this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SettingsFooter
			// 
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

		#endregion

		private System.Windows.Forms.LinkLabel contactTheAuthorLinkLabel;
		private Microsoft.HomeServer.Controls.PropertyPageTitleLabel assemblyVersionLabel;
		private Microsoft.HomeServer.Controls.PropertyPageTitleLabel versionLabel;

		
	}
}
