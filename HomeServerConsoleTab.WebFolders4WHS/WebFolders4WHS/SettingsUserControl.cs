/*
 * Sets the add-in up on the server and takes it down again. Setup starts dfsController, finds a
 * root or makes one on a new share, installs and enables WebDav, and points an IIS virtual
 * directory named by the user at the root's UNC path. Before the first setup, it records in
 * OriginalSettings how the server was, and Remove reads those flags so that it undoes only the
 * steps that setup added. MainSettings.HasBeenSetup and WebFolder decide what RefreshUI shows, and
 * both button handlers end by calling it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS;
using Microsoft.HomeServer.Common.Client;
using BrendanGrant.WebFolders4WHS;

namespace WebFolders4WHS
{
	/// <summary>
	/// The settings page that sets the add-in up and removes it again. Each step takes effect at
	/// once, so the console's Commit has nothing left to save.
	/// </summary>
	public class SettingsUserControl : UserControl
	{
        private PropertyPageTitleLabel titleLabel;
        private WizardPageFieldLabel descriptionLabel;
        private RequiredComponentDisplay requiredComponentDisplay;
        private QButton setupButton;
        private QButton removeButton;
        private Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.SettingsFooter settingsFooter;

        /// <summary>
        /// Bound to this machine's name; setup and Remove both use this one instance.
        /// </summary>
        private Dfs dfsController = new Dfs(System.Environment.MachineName);

		public SettingsUserControl()
		{
			InitializeComponent();
		}

        private void InitializeComponent()
        {
            this.titleLabel = new Microsoft.HomeServer.Controls.PropertyPageTitleLabel();
            this.descriptionLabel = new Microsoft.HomeServer.Controls.WizardPageFieldLabel();
            this.requiredComponentDisplay = new Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS.RequiredComponentDisplay();
            this.setupButton = new Microsoft.HomeServer.Controls.QButton();
            this.removeButton = new Microsoft.HomeServer.Controls.QButton();
            this.settingsFooter = new Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.SettingsFooter();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(3, 3);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(384, 20);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Web Folders";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Font = new System.Drawing.Font("Tahoma", 8F);
            this.descriptionLabel.Location = new System.Drawing.Point(3, 26);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(384, 42);
            this.descriptionLabel.TabIndex = 1;
            this.descriptionLabel.Text = "Setup makes a web shared folder through which the shared folders that you add on the Web Folders tab can be reached from the internet. Remove undoes it.";
            // 
            // requiredComponentDisplay
            // 
            this.requiredComponentDisplay.Location = new System.Drawing.Point(3, 74);
            this.requiredComponentDisplay.Name = "requiredComponentDisplay";
            this.requiredComponentDisplay.Size = new System.Drawing.Size(370, 23);
            this.requiredComponentDisplay.TabIndex = 2;
            this.requiredComponentDisplay.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.requiredComponentDisplay_LinkClicked);
            // 
            // setupButton
            // 
            this.setupButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.setupButton.Location = new System.Drawing.Point(138, 110);
            this.setupButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.setupButton.Name = "setupButton";
            this.setupButton.Size = new System.Drawing.Size(90, 21);
            this.setupButton.TabIndex = 3;
            this.setupButton.Text = "&Setup...";
            this.setupButton.Click += new System.EventHandler(this.setupButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.removeButton.Location = new System.Drawing.Point(234, 110);
            this.removeButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(90, 21);
            this.removeButton.TabIndex = 4;
            this.removeButton.Text = "&Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // settingsFooter
            // 
            this.settingsFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.settingsFooter.EmailAddress = "feedback@sample-vendor.example";
            this.settingsFooter.Name = "settingsFooter";
            this.settingsFooter.ProductFeedbackName = "Web Folders";
            this.settingsFooter.Size = new System.Drawing.Size(390, 22);
            this.settingsFooter.TabIndex = 5;
            // 
            // SettingsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.requiredComponentDisplay);
            this.Controls.Add(this.setupButton);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.settingsFooter);
            this.Name = "SettingsUserControl";
            this.Size = new System.Drawing.Size(390, 410);
            this.Load += new System.EventHandler(this.SettingsUserControl_Load);
            this.ResumeLayout(false);

        }

        private void SettingsUserControl_Load(object sender, EventArgs e)
        {
            RefreshUI();
        }

        /// <summary>
        /// Shows the web shared folder's link once the add-in is set up, and offers Remove only
        /// then.
        /// </summary>
        private void RefreshUI()
        {
            if (MainSettings.Instance.HasBeenSetup)
            {
                // No separator is put between GetUrl's result and the folder name.
                string url = Common.GetUrl() + MainSettings.Instance.WebFolder;
                // The URL is both the link's text and its target, and
                // requiredComponentDisplay_LinkClicked reads the target back.
                requiredComponentDisplay.SetWebSharedFolder(CommonImages.GreenIcon32, url, url);
            }
            else
            {
                requiredComponentDisplay.SetWebSharedFolder(CommonImages.GrayIcon32, "Not set up", "");
            }
            // Remove is enabled only after a setup, so Remove never runs from this page on
            // settings that were never set up.
            removeButton.Enabled = MainSettings.Instance.HasBeenSetup;
        }

        private void requiredComponentDisplay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link's target is the URL that RefreshUI showed.
            string url = ((DualModeLinkLabel)sender).Target;

            // Links go through the console where there is one, as on the Web Folders tab.
            if (ConsoleServices.Instance != null)
            {
                ConsoleServices.Instance.OpenUrl(url);
            }
            else
            {
                Process.Start(url);
            }
        }

        private void setupButton_Click(object sender, EventArgs e)
        {
            // The warning is asked until it is answered Yes once.
            if (!MainSettings.Instance.WarningAgreedTo)
            {
                if (QMessageBox.Show("The shared folders that you add to the web folder can be reached from the internet by every user account with access to them. Do you want to go on?", "Web Folders", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
                // Set only after Yes; No or closing the box returns before anything on the server
                // changes.
                MainSettings.Instance.WarningAgreedTo = true;
            }

            string webFolder;
            using (WebNameDialog dialog = new WebNameDialog())
            {
                // The dialog starts with the current name, so running setup again shows it.
                dialog.DirectoryName = MainSettings.Instance.WebFolder;
                // Cancel or an empty name stops here, before any server change.
                if (dialog.ShowDialog(this) != DialogResult.OK || dialog.DirectoryName == "")
                {
                    return;
                }
                webFolder = dialog.DirectoryName;
            }

            // The server's state before the first setup is what Remove goes back to.
            if (!MainSettings.Instance.HasBeenSetup)
            {
                // Later setups skip this step, because by then WebDav may be installed by this
                // add-in and would wrongly be recorded as already there, so Remove would leave it.
                OriginalSettings.Instance.DfsServerState = dfsController.ServiceRunning;
                OriginalSettings.Instance.WebDavInstalled = WebDav.Installed;
            }

            dfsController.Start();

            string dfsRoot = dfsController.FindRoot();
            // An empty string means that FindRoot found no root.
            if (dfsRoot == "")
            {
                // With no root on the server, one is made on a new share beside the console.
                dfsRoot = "WebFolders";
                string folder = Path.Combine(Application.StartupPath, dfsRoot);
                try
                {
                    Directory.CreateDirectory(folder);
                }
                catch (Exception error)
                {
                    // A failure here is only traced; setup goes on, and a failed CreateRoot below
                    // shows the error.
                    if (CustomTrace.TraceError)
                        CustomTrace.WriteLine("Exception: SettingsUserControl.setupButton_Click( {0} ):\n{1}", folder, error.ToString());
                }
                WindowsShare.CreateShare(Environment.MachineName, folder, dfsRoot);
                if (!dfsController.CreateRoot(dfsRoot))
                {
                    QMessageBox.Show("The web folder's root could not be made on the share " + dfsRoot + ".", "Web Folders", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // This returns before WebDav and IIS are touched, with HasBeenSetup unchanged.
                    return;
                }
                // A root made here is removed by Remove, together with its share.
                OriginalSettings.Instance.LeaveDfsRoot = false;
            }
            else if (!MainSettings.Instance.HasBeenSetup)
            {
                // A later setup leaves this flag as the first one set it. For example, a root that
                // the first setup made is found by the second setup and still counts as made here.
                OriginalSettings.Instance.LeaveDfsRoot = true;
            }
            // Stored on every setup; Remove deletes the links and the root under this name.
            OriginalSettings.Instance.DfsRoot = dfsRoot;

            if (!WebDav.Installed)
            {
                WebDav.Install();
            }
            // Install runs only when WebDav is missing, but Enable runs on every setup.
            WebDav.Enable();

            Iis iis = new Iis();
            // On a rename, the old directory goes first. For example, if WebFolder is "files" and
            // the dialog gives "docs", then "files" is deleted and "docs" is made. With the same
            // name, nothing is deleted.
            if (MainSettings.Instance.WebFolder != "" && MainSettings.Instance.WebFolder != webFolder)
            {
                iis.DeleteVirtualDirectory(MainSettings.Instance.WebFolder);
            }
            // The target is the root's share on this machine. For example, machine SERVER and root
            // WebFolders give \\SERVER\WebFolders.
            iis.CreateVirtualDirectory(webFolder, @"\\" + Environment.MachineName + @"\" + dfsRoot);

            // Recorded only after the IIS step, so RefreshUI then shows the new name.
            MainSettings.Instance.WebFolder = webFolder;
            MainSettings.Instance.HasBeenSetup = true;
            RefreshUI();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            if (QMessageBox.Show("Do you want to remove the web folder and the links that this add-in made?", "Web Folders", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Removal runs roughly in the reverse order of setup: the web directory first, then
            // the links, root, WebDav and the service.
            new Iis().DeleteVirtualDirectory(MainSettings.Instance.WebFolder);

            string dfsRoot = OriginalSettings.Instance.DfsRoot;
            // Each link that the add-in recorded is deleted from the root and dropped from the
            // settings.
            foreach (string link in MainSettings.Instance.CreatedLinks)
            {
                dfsController.DeleteLink(dfsRoot, link);
                MainSettings.Instance.RemoveLink(link);
            }

            // A root that was there before the setup stays, with its share.
            if (!OriginalSettings.Instance.LeaveDfsRoot)
            {
                dfsController.RemoveRoot(dfsRoot);
                // The share is deleted after its root is removed.
                WindowsShare.DeleteShare(Environment.MachineName, dfsRoot);
            }

            // WebDav that was installed before the first setup is left in place, still enabled.
            if (!OriginalSettings.Instance.WebDavInstalled)
            {
                WebDav.Disable();
                WebDav.Uninstall();
            }

            // The service is stopped only if it was not running before the first setup.
            if (!OriginalSettings.Instance.DfsServerState)
            {
                dfsController.Stop();
            }

            // Cleared so that the next setup records OriginalSettings again, and its rename check
            // finds no old directory to delete.
            MainSettings.Instance.HasBeenSetup = false;
            MainSettings.Instance.WebFolder = "";
            RefreshUI();
        }
	}
}
