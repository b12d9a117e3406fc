/*
 * Footer control docked to the bottom of its parent. On load it shows the assembly version. When
 * its link is clicked, it builds a mailto URI from EmailAddress, ProductFeedbackName and that
 * version.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.HomeServer.Controls;
using System.Diagnostics;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer
{
	public partial class SettingsFooter : UserControl
	{
		private string productFeedbackName;
		[System.ComponentModel.Browsable(true)]
		public string ProductFeedbackName
		{
			get { return productFeedbackName; }
			set { productFeedbackName = value; }
		}


		private string emailAddress;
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

		private void SettingsFooter_Load(object sender, EventArgs e)
		{
			contactTheAuthorLinkLabel.TabStop = false;
			Assembly assembly = System.Reflection.Assembly.GetAssembly(this.GetType());

			assemblyVersionLabel.Text = assembly.GetName().Version.ToString();
		}

		private void contactTheAuthorLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			string s = string.Format("mailto:{0}?subject={1}%20(v{2})%20Feedback", emailAddress, productFeedbackName.Replace(" ", "%20"), assemblyVersionLabel.Text);
			// Without console services, the URI goes straight to the shell.
			if (ConsoleServices.Instance != null)
			{
				ConsoleServices.Instance.OpenUrl(s);
			}
			else
			{
				Process.Start(s);
			}
		}
	}
}
