/*
 * Shows one row for the web shared folder: a fixed caption, a status picture and a
 * DualModeLinkLabel. SetWebSharedFolder fills in the picture, text and target. LinkClicked exposes
 * the inner label's click event, so a host can react to clicks without reaching into the control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS
{
	public class RequiredComponentDisplay : UserControl
	{
		private System.ComponentModel.IContainer components;








		private Label label9;
		private PictureBox webSharedFolderPictureBox;
		private BrendanGrant.WebFolders4WHS.DualModeLinkLabel webShareFolderLabel;


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Initialize the Control
		/// </summary>
		private void InitializeComponent()
		{
			this.label9 = new System.Windows.Forms.Label();
			this.webSharedFolderPictureBox = new System.Windows.Forms.PictureBox();
			this.webShareFolderLabel = new BrendanGrant.WebFolders4WHS.DualModeLinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.webSharedFolderPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// label9
			// 
			this.label9.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label9.Location = new System.Drawing.Point(3, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(126, 21);
			this.label9.TabIndex = 73;
			this.label9.Text = "Web Shared Folder:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// webSharedFolderPictureBox
			// 
			this.webSharedFolderPictureBox.Location = new System.Drawing.Point(135, 0);
			this.webSharedFolderPictureBox.Name = "webSharedFolderPictureBox";
			this.webSharedFolderPictureBox.Size = new System.Drawing.Size(21, 21);
			this.webSharedFolderPictureBox.TabIndex = 74;
			this.webSharedFolderPictureBox.TabStop = false;
			// 
			// webShareFolderLabel
			// 
			this.webShareFolderLabel.LinkEnabled = true;
			this.webShareFolderLabel.Location = new System.Drawing.Point(162, 0);
			this.webShareFolderLabel.Name = "webShareFolderLabel";
			this.webShareFolderLabel.Size = new System.Drawing.Size(206, 21);
			this.webShareFolderLabel.TabIndex = 75;
			this.webShareFolderLabel.Target = null;
			// 
			// RequiredComponentDisplay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label9);
			this.Controls.Add(this.webSharedFolderPictureBox);
			this.Controls.Add(this.webShareFolderLabel);
			this.Name = "RequiredComponentDisplay";
			this.Size = new System.Drawing.Size(370, 23);
			((System.ComponentModel.ISupportInitialize)(this.webSharedFolderPictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		public RequiredComponentDisplay()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Fires when the user clicks the web shared folder's link.
		/// </summary>
		public event LinkLabelLinkClickedEventHandler LinkClicked
		{
			add
			{
				// Handlers are attached straight to the inner label, so the sender they receive is
				// that label and not this control.
				webShareFolderLabel.LinkClicked += value;
			}
			remove
			{
				webShareFolderLabel.LinkClicked -= value;
			}
		}

		/// <summary>
		/// Shows the status image and the folder's text; an empty target shows the text as a plain
		/// label instead of a link.
		/// </summary>
		public void SetWebSharedFolder( Image statusImage, string text, string target )
		{
			// A null image leaves the picture box blank.
			webSharedFolderPictureBox.Image = statusImage;
			webShareFolderLabel.Text = text;
			webShareFolderLabel.Target = target;
		}
	}
}
