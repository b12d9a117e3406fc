/*
 * Lists the home server's shares and lets the user publish or withdraw each one as a link under a
 * DFS root. SetupUI rebuilds the list by matching the shares reported by the Windows Home Server
 * SDK against the links under the root, and it also prunes stale links that MainSettings records
 * as created here. Each row's Tag holds its ShareMode. The selection handler reads that Tag to
 * enable or disable Add, Remove and Open on both the toolbar and the context menu. Add and Remove
 * change the DFS link and MainSettings, then update the row in place rather than reloading the
 * whole list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;
using System.Collections.Generic;
using Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS;
using Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS.Properties;
using Microsoft.HomeServer.Common.Client;
using BrendanGrant.WebFolders4WHS;

namespace WebFolders4WHS
{
	public class MainTabControl : UserControl
	{
		private System.ComponentModel.IContainer components;

        private ConsoleToolBar consoleToolBar;
        private ConsoleToolBarButton leasesConsoleToolBarButton;
        private FancyListView fancyListView1;
        private ColumnHeader nameColumnHeader;
        private ColumnHeader descriptionColumnHeader;
        private ColumnHeader statusColumnHeader;
        private ConsoleToolBarButton consoleToolBarButton1;
        private RightClickMenu rightClickMenu1;
        private RightClickMenuItem enableRightClickMenuItem;
        private RightClickMenuItem disableRightClickMenuItem;
        private ConsoleToolBarButton enableConsoleToolBarButton;
        private ConsoleToolBarButton setupConsoleToolBarButton;
        private ConsoleToolBarButton disableConsoleToolBarButton;
        private ConsoleToolBarButton refreshConsoleToolBarButton;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem launchToolStripMenuItem;
        /// <summary>
        /// Holds the row and status icons under string keys, so code looks images up by key and not
        /// by position.
        /// </summary>
        private ImageList imageList1;

		/// <summary>
		/// Replaces the designer images with icons from Resources. It then registers the keys that
		/// SetupUI and the click handlers look up; the share-type keys are the values
		/// GetShareBuiltInType can return.
		/// </summary>
		public MainTabControl()
		{
			InitializeComponent();

            enableConsoleToolBarButton.Image = Resources.add_folder_bw.ToBitmap();
            disableConsoleToolBarButton.Image = Resources.remove_folder_bw.ToBitmap();

            enableRightClickMenuItem.Image = Resources.add_folder.ToBitmap();
            disableRightClickMenuItem.Image = Resources.remove_folder.ToBitmap();
            launchToolStripMenuItem.Image = Resources.launch_folder.ToBitmap();

            imageList1.Images.Add("none", CommonImages.SharedFolderIcon32x32);
            imageList1.Images.Add("software", CommonImages.SoftwareIcon32x32);
            imageList1.Images.Add("public", CommonImages.PublicIcon32x32);
            imageList1.Images.Add("music", CommonImages.MusicIcon32x32);
            imageList1.Images.Add("videos", CommonImages.VideosIcon32x32);
            imageList1.Images.Add("photos", CommonImages.PhotosIcon32x32);
            imageList1.Images.Add("GreenIcon32", CommonImages.GreenIcon32);
            imageList1.Images.Add("GrayIcon32", CommonImages.GrayIcon32);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Built with this machine's name and read only by the Load handler, to check whether the
		/// service is running.
		/// </summary>
		private Dfs dfsController = new Dfs(System.Environment.MachineName);

        /// <summary>
        /// Designer layout: the toolbar shows Add, Remove, Setup and Refresh, and Add and Remove
        /// start disabled. The toolbar Add and Remove buttons share click handlers with the
        /// matching context menu items. The list is single-select, sorted ascending, owner-drawn
        /// and anchored on all sides. The Delete item is hidden, and the context menu is attached
        /// only when a row is selected.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainTabControl));
            this.consoleToolBar = new Microsoft.HomeServer.Controls.ConsoleToolBar();
            this.enableConsoleToolBarButton = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.disableConsoleToolBarButton = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.setupConsoleToolBarButton = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.refreshConsoleToolBarButton = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.leasesConsoleToolBarButton = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.consoleToolBarButton1 = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.fancyListView1 = new Microsoft.HomeServer.Controls.FancyListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.statusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.rightClickMenu1 = new Microsoft.HomeServer.Controls.RightClickMenu();
            this.enableRightClickMenuItem = new Microsoft.HomeServer.Controls.RightClickMenuItem();
            this.disableRightClickMenuItem = new Microsoft.HomeServer.Controls.RightClickMenuItem();
            this.launchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.consoleToolBar.SuspendLayout();
            this.rightClickMenu1.SuspendLayout();
            this.SuspendLayout();
            // 
            // consoleToolBar
            // 
            this.consoleToolBar.AutoSize = false;
            this.consoleToolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("consoleToolBar.BackgroundImage")));
            this.consoleToolBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.consoleToolBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.consoleToolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableConsoleToolBarButton,
            this.disableConsoleToolBarButton,
            this.setupConsoleToolBarButton,
            this.refreshConsoleToolBarButton});
            this.consoleToolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.consoleToolBar.Location = new System.Drawing.Point(0, 0);
            this.consoleToolBar.Name = "consoleToolBar";
            this.consoleToolBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.consoleToolBar.Size = new System.Drawing.Size(728, 31);
            this.consoleToolBar.TabIndex = 13;
            this.consoleToolBar.Text = "consoleToolBar1";
            // 
            // enableConsoleToolBarButton
            // 
            this.enableConsoleToolBarButton.Enabled = false;
            this.enableConsoleToolBarButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.enableConsoleToolBarButton.Image = ((System.Drawing.Image)(resources.GetObject("enableConsoleToolBarButton.Image")));
            this.enableConsoleToolBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.enableConsoleToolBarButton.Name = "enableConsoleToolBarButton";
            this.enableConsoleToolBarButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.enableConsoleToolBarButton.Size = new System.Drawing.Size(69, 28);
            this.enableConsoleToolBarButton.Text = "&Add";
            this.enableConsoleToolBarButton.MouseLeave += new System.EventHandler(this.ConsoleToolBarButton_MouseLeave);
            this.enableConsoleToolBarButton.MouseEnter += new System.EventHandler(this.ConsoleToolBarButton_MouseEnter);
            this.enableConsoleToolBarButton.Click += new System.EventHandler(this.enableRightClickMenuItem_Click);
            // 
            // disableConsoleToolBarButton
            // 
            this.disableConsoleToolBarButton.Enabled = false;
            this.disableConsoleToolBarButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.disableConsoleToolBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.disableConsoleToolBarButton.Name = "disableConsoleToolBarButton";
            this.disableConsoleToolBarButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.disableConsoleToolBarButton.Size = new System.Drawing.Size(74, 28);
            this.disableConsoleToolBarButton.Text = "&Remove";
            this.disableConsoleToolBarButton.MouseLeave += new System.EventHandler(this.ConsoleToolBarButton_MouseLeave);
            this.disableConsoleToolBarButton.MouseEnter += new System.EventHandler(this.ConsoleToolBarButton_MouseEnter);
            this.disableConsoleToolBarButton.Click += new System.EventHandler(this.disableRightClickMenuItem_Click);
            // 
            // setupConsoleToolBarButton
            // 
            this.setupConsoleToolBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.setupConsoleToolBarButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.setupConsoleToolBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.setupConsoleToolBarButton.Name = "setupConsoleToolBarButton";
            this.setupConsoleToolBarButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.setupConsoleToolBarButton.Size = new System.Drawing.Size(61, 28);
            this.setupConsoleToolBarButton.Text = "Setup";
            this.setupConsoleToolBarButton.MouseLeave += new System.EventHandler(this.ConsoleToolBarButton_MouseLeave);
            this.setupConsoleToolBarButton.MouseEnter += new System.EventHandler(this.ConsoleToolBarButton_MouseEnter);
            this.setupConsoleToolBarButton.Click += new System.EventHandler(this.setupConsoleToolBarButton_Click);
            // 
            // refreshConsoleToolBarButton
            // 
            this.refreshConsoleToolBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshConsoleToolBarButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.refreshConsoleToolBarButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshConsoleToolBarButton.Image")));
            this.refreshConsoleToolBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshConsoleToolBarButton.Name = "refreshConsoleToolBarButton";
            this.refreshConsoleToolBarButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.refreshConsoleToolBarButton.Size = new System.Drawing.Size(70, 28);
            this.refreshConsoleToolBarButton.Text = "Refresh";
            this.refreshConsoleToolBarButton.MouseLeave += new System.EventHandler(this.ConsoleToolBarButton_MouseLeave);
            this.refreshConsoleToolBarButton.MouseEnter += new System.EventHandler(this.ConsoleToolBarButton_MouseEnter);
            this.refreshConsoleToolBarButton.Click += new System.EventHandler(this.refreshConsoleToolBarButton_Click);
            // 
            // leasesConsoleToolBarButton
            // 
            this.leasesConsoleToolBarButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.leasesConsoleToolBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.leasesConsoleToolBarButton.Name = "leasesConsoleToolBarButton";
            this.leasesConsoleToolBarButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.leasesConsoleToolBarButton.Size = new System.Drawing.Size(65, 28);
            this.leasesConsoleToolBarButton.Text = "&Leases";
            // 
            // consoleToolBarButton1
            // 
            this.consoleToolBarButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.consoleToolBarButton1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.consoleToolBarButton1.Image = ((System.Drawing.Image)(resources.GetObject("consoleToolBarButton1.Image")));
            this.consoleToolBarButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.consoleToolBarButton1.Name = "consoleToolBarButton1";
            this.consoleToolBarButton1.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.consoleToolBarButton1.Size = new System.Drawing.Size(84, 28);
            this.consoleToolBarButton1.Text = "Configure";
            // 
            // fancyListView1
            // 
            this.fancyListView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.fancyListView1.BitmapList = null;
            this.fancyListView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fancyListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.descriptionColumnHeader,
            this.statusColumnHeader});
            this.fancyListView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fancyListView1.FullRowSelect = true;
            this.fancyListView1.Location = new System.Drawing.Point(0, 30);
            this.fancyListView1.MultiSelect = false;
            this.fancyListView1.Name = "fancyListView1";
            this.fancyListView1.OwnerDraw = true;
            this.fancyListView1.Size = new System.Drawing.Size(728, 378);
            this.fancyListView1.SmallImageList = this.imageList1;
            this.fancyListView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.fancyListView1.TabIndex = 12;
            this.fancyListView1.UseCompatibleStateImageBehavior = false;
            this.fancyListView1.View = System.Windows.Forms.View.Details;
            this.fancyListView1.SelectedIndexChanged += new System.EventHandler(this.fancyListView1_SelectedIndexChanged);
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Name";
            this.nameColumnHeader.Width = 173;
            // 
            // descriptionColumnHeader
            // 
            this.descriptionColumnHeader.Text = "Description";
            this.descriptionColumnHeader.Width = 297;
            // 
            // statusColumnHeader
            // 
            this.statusColumnHeader.Text = "Status";
            this.statusColumnHeader.Width = 258;
            // 
            // rightClickMenu1
            // 
            this.rightClickMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableRightClickMenuItem,
            this.disableRightClickMenuItem,
            this.launchToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.rightClickMenu1.Name = "rightClickMenu1";
            this.rightClickMenu1.Size = new System.Drawing.Size(118, 92);
            // 
            // enableRightClickMenuItem
            // 
            this.enableRightClickMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.enableRightClickMenuItem.Name = "enableRightClickMenuItem";
            this.enableRightClickMenuItem.Size = new System.Drawing.Size(117, 22);
            this.enableRightClickMenuItem.Text = "Add";
            this.enableRightClickMenuItem.Click += new System.EventHandler(this.enableRightClickMenuItem_Click);
            // 
            // disableRightClickMenuItem
            // 
            this.disableRightClickMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.disableRightClickMenuItem.Name = "disableRightClickMenuItem";
            this.disableRightClickMenuItem.Size = new System.Drawing.Size(117, 22);
            this.disableRightClickMenuItem.Text = "Remove";
            this.disableRightClickMenuItem.Click += new System.EventHandler(this.disableRightClickMenuItem_Click);
            // 
            // launchToolStripMenuItem
            // 
            this.launchToolStripMenuItem.Name = "launchToolStripMenuItem";
            this.launchToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.launchToolStripMenuItem.Text = "Open";
            this.launchToolStripMenuItem.Click += new System.EventHandler(this.launchToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Visible = false;
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // MainTabControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.consoleToolBar);
            this.Controls.Add(this.fancyListView1);
            this.Name = "MainTabControl";
            this.Size = new System.Drawing.Size(728, 408);
            this.Load += new System.EventHandler(this.MainTabControl_Load);
            this.VisibleChanged += new System.EventHandler(this.MainTabControl_VisibleChanged);
            this.consoleToolBar.ResumeLayout(false);
            this.consoleToolBar.PerformLayout();
            this.rightClickMenu1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// If the service is not running, the list stays empty and Add and Remove stay disabled, as
        /// set in the designer.
        /// </summary>
        private void MainTabControl_Load(object sender, EventArgs e)
        {
            if (dfsController.ServiceRunning)
            {
                SetupUI();
            }
        }

        /// <summary>
        /// Rebuilds every row, so any earlier selection is lost. The four sub-items are name,
        /// description, a status sub-item with an icon, and the share path, which has no column
        /// header but is read back by the Add handler.
        /// </summary>
        private void SetupUI()
        {
            // Only warns here; the list is still filled after the message is closed.
            if (!MainSettings.Instance.HasBeenSetup)
            {
                QMessageBox.Show("This add-in must be configured before it can be used, please use click the Setup button to finish configuring.", "Add-in not configured", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            fancyListView1.Items.Clear();

            Dictionary<string, Microsoft.HomeServer.SDK.Interop.v1.IShareInfo> shares = new Dictionary<string, Microsoft.HomeServer.SDK.Interop.v1.IShareInfo>();
            Dfs httpFolderController = new Dfs();
            // With no DFS root found, the method returns with the list already cleared.
            string dfsRoot = httpFolderController.FindRoot();
            if (dfsRoot == "")
            {
                return;
            }

            Microsoft.HomeServer.SDK.Interop.v1.WHSInfoClass whsInfo = new Microsoft.HomeServer.SDK.Interop.v1.WHSInfoClass();
            Microsoft.HomeServer.SDK.Interop.v1.IShareInfo[] shareInfo = whsInfo.GetShareInfo();

            // Dictionary.Add throws if two shares report the same name.
            foreach (Microsoft.HomeServer.SDK.Interop.v1.IShareInfo s in shareInfo)
            {
                shares.Add(s.Name, s);
            }

            string[] links = httpFolderController.GetLinks(dfsRoot);
            List<string> createdLinks = new List<string>(MainSettings.Instance.CreatedLinks);
            foreach (string l in links)
            {
                // Strips the server and root prefix to get the link's leaf name. For example,
                // "\\SERVER\root\Music" becomes "\Music", and the leading backslash is removed
                // below to give "Music". A link equal to the root itself ends up as "", and that
                // value is skipped below.
                string sl = l.Replace("\\\\" + Environment.MachineName + "\\" + dfsRoot, "");
                if (sl.StartsWith("\\"))
                {
                    sl = sl.Substring(1);
                }

                if (shares.ContainsKey(sl))
                {
                    Microsoft.HomeServer.SDK.Interop.v1.IShareInfo si = shares[sl];
                    
                    ListViewItem item = new ListViewItem(si.Name);
                    item.SubItems.Add(si.Description);
                    item.SubItems.Add(FancyListView.AddSubItem("Web Enabled", imageList1.Images.IndexOfKey("GreenIcon32")));
                    item.SubItems.Add(si.Path);
                    item.Tag = ShareMode.WebEnabled;
                    item.ImageKey = GetShareBuiltInType(si.Name);

                    fancyListView1.Items.Add(item);

                    // Removing matched shares leaves only unlinked shares in the dictionary for
                    // the Local Only loop that follows.
                    shares.Remove(sl);
                }
                else if (sl != "")
                {
                    // A link recorded in MainSettings whose share no longer exists is deleted from
                    // DFS and from the settings. A link that is not recorded is shown as an
                    // external row that cannot be changed.
                    if (createdLinks.Contains(sl))
                    {
                        httpFolderController.DeleteLink("\\\\" + Environment.MachineName + "\\" + dfsRoot + "\\" + sl);
                        MainSettings.Instance.RemoveLink(sl);
                    }
                    else
                    {
                        ListViewItem item = new ListViewItem(new string[] { sl, "Unsupported external share", "Web Enabled (External)", "" });
                        item.Tag = ShareMode.NonWhsLink;
                        fancyListView1.Items.Add(item);
                    }
                }
            }

            // Every share that had no link under the root is listed as Local Only.
            foreach (Microsoft.HomeServer.SDK.Interop.v1.IShareInfo si in shares.Values)
            {
                ListViewItem item = new ListViewItem(si.Name);
                item.SubItems.Add(si.Description);
                item.SubItems.Add(FancyListView.AddSubItem("Local Only", imageList1.Images.IndexOfKey("GrayIcon32")));
                item.SubItems.Add(si.Path);
                item.Tag = ShareMode.LocalOnly;
                item.ImageKey = GetShareBuiltInType(si.Name);

                fancyListView1.Items.Add(item);
            }

            // The rebuild clears the selection, so the buttons are reset to match.
            enableConsoleToolBarButton.Enabled = false;
            disableConsoleToolBarButton.Enabled = false;
        }

        /// <summary>
        /// Shared by all four toolbar buttons, so sender is always a ConsoleToolBarButton.
        /// </summary>
        private void ConsoleToolBarButton_MouseEnter(object sender, EventArgs e)
        {
            ConsoleToolBarButton source = sender as ConsoleToolBarButton;
            source.ForeColor = Color.Black;
        }

        private void ConsoleToolBarButton_MouseLeave(object sender, EventArgs e)
        {
            ConsoleToolBarButton source = sender as ConsoleToolBarButton;
            source.ForeColor = Color.White;
        }

        /// <summary>
        /// Derives every action's state from the selected row's ShareMode. A Local Only row allows
        /// only Add, while a Web Enabled row allows Remove and Open. Open is also turned off while
        /// no web folder is configured. An external row turns everything off.
        /// </summary>
        private void fancyListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fancyListView1.SelectedItems.Count > 0)
            {
                fancyListView1.ContextMenuStrip = rightClickMenu1;
                ListViewItem item = fancyListView1.SelectedItems[0];

                ShareMode configured = (ShareMode)item.Tag;

                bool notConfigured = configured == ShareMode.LocalOnly;
                enableRightClickMenuItem.Enabled = notConfigured;
                disableRightClickMenuItem.Enabled = !notConfigured;
                launchToolStripMenuItem.Enabled = !notConfigured;

                enableConsoleToolBarButton.Enabled = notConfigured;
                disableConsoleToolBarButton.Enabled = !notConfigured;

                if (MainSettings.Instance.WebFolder == "" && launchToolStripMenuItem.Enabled)
                {
                    launchToolStripMenuItem.Enabled = false;
                }

                if (configured == ShareMode.NonWhsLink)
                {
                    enableRightClickMenuItem.Enabled = false;
                    disableRightClickMenuItem.Enabled = false;
                    launchToolStripMenuItem.Enabled = false;

                    enableConsoleToolBarButton.Enabled = false;
                    disableConsoleToolBarButton.Enabled = false;
                }
            }
            else
            {
                // With no selection the context menu is detached. The toolbar buttons keep
                // whatever state they had before.
                fancyListView1.ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// The refresh runs after OpenSettings returns, so the list reflects any changes made in
        /// the settings page.
        /// </summary>
        private void setupConsoleToolBarButton_Click(object sender, EventArgs e)
        {
            if (ConsoleServices.Instance != null)
            {
                ConsoleServices.Instance.OpenSettings(HomeServerSettingsExtender.settingsGuid);
                refreshConsoleToolBarButton.PerformClick();
            }
        }

        private void refreshConsoleToolBarButton_Click(object sender, EventArgs e)
        {
            SetupUI();
        }

        /// <summary>
        /// The selected row must be Local Only with the path in sub-item 3. The first ten
        /// characters of that path are dropped before the rest becomes the link target, so a path
        /// shorter than ten characters throws. The link is named after the share and recorded in
        /// MainSettings, so SetupUI can later prune it if the share disappears.
        /// </summary>
        private void enableRightClickMenuItem_Click(object sender, EventArgs e)
        {
            Dfs httpFolderController = new Dfs();
            string dfsRoot = httpFolderController.FindRoot();
            ListViewItem item = fancyListView1.SelectedItems[0];

            if (dfsRoot != "")
            {
                string path = item.SubItems[3].Text;
                path = path.Substring(10);

                httpFolderController.CreateLink(dfsRoot, item.Text, path);

                MainSettings.Instance.AddLink(item.Text);

                // The status cell and Tag are changed in place; the row is not rebuilt.
                FancyListView.ImageSubItem enabledIcon = item.SubItems[2] as FancyListView.ImageSubItem;
                enabledIcon.Text = "Web Enabled";
                enabledIcon.ImageIndex = imageList1.Images.IndexOfKey("GreenIcon32");
                item.Tag = ShareMode.WebEnabled;
            }

            // Puts the Add button's text back to white, then reruns the selection handler so the
            // buttons and menu match the row's new Tag.
            ConsoleToolBarButton_MouseLeave(enableConsoleToolBarButton, null);
            fancyListView1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Deletes the link by its full "\\machine\root\name" path and drops it from MainSettings.
        /// It then turns the row back to Local Only, mirroring the Add handler.
        /// </summary>
        private void disableRightClickMenuItem_Click(object sender, EventArgs e)
        {
            Dfs httpFolderController = new Dfs();
            string dfsRoot = httpFolderController.FindRoot();
            ListViewItem item = fancyListView1.SelectedItems[0];

            if (dfsRoot != "")
            {
                httpFolderController.DeleteLink("\\\\" + Environment.MachineName + "\\" + dfsRoot + "\\" + item.Text);
                MainSettings.Instance.RemoveLink(item.Text);

                FancyListView.ImageSubItem enabledIcon = item.SubItems[2] as FancyListView.ImageSubItem;
                enabledIcon.Text = "Local Only";
                enabledIcon.ImageIndex = imageList1.Images.IndexOfKey("GrayIcon32");
                item.Tag = ShareMode.LocalOnly;
            }

            ConsoleToolBarButton_MouseLeave(disableConsoleToolBarButton, null);
            fancyListView1_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Passes the bare row name to DeleteLink, then rebuilds the whole list.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Dfs httpFolderController = new Dfs();
            ListViewItem item = fancyListView1.SelectedItems[0];
            httpFolderController.DeleteLink(item.Text);

            SetupUI();
        }

        /// <summary>
        /// Does nothing unless the row's Tag holds a ShareMode.
        /// </summary>
        private void launchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ListViewItem item = fancyListView1.SelectedItems[0];

            if (item.Tag == null)
            {
                return;
            }

            if (!(item.Tag is ShareMode))
            {
                return;
            }

            ShareMode configured = (ShareMode)item.Tag;
            string folderName = item.Text;

            // Spaces in the folder name become "%20", so "My Music" is appended as "My%20Music"
            // after the configured web folder.
            string url = Common.GetUrl() + MainSettings.Instance.WebFolder + "/" + folderName.Replace(" ", "%20");

            // Inside the console the URL opens through ConsoleServices; otherwise Process.Start
            // hands it to the system's default handler.
            if (ConsoleServices.Instance != null)
            {
                ConsoleServices.Instance.OpenUrl(url);
            }
            else
            {
                Process.Start(url);
            }
        }

        /// <summary>
        /// Searches the Storage Manager share keys in the registry for one whose ShareName equals
        /// the given name. It returns that share's Attributes BuiltInType, which SetupUI uses as
        /// the row's image key. When the root key, the share or the value is missing, it returns
        /// "none", the generic shared-folder icon.
        /// </summary>
        private string GetShareBuiltInType(string shareName)
        {
            // Each key is closed when its using block ends, on every return.
            using (Microsoft.Win32.RegistryKey shareArea = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows Home Server\\Storage Manager\\Shares"))
            {
                if (shareArea == null)
                {
                    return "none";
                }

                string[] subKeys = shareArea.GetSubKeyNames();
                foreach (string subKey in subKeys)
                {
                    using (Microsoft.Win32.RegistryKey share = shareArea.OpenSubKey(subKey))
                    {
                        if (share.GetValue("ShareName", "").ToString() == shareName)
                        {
                            // A matching share with no Attributes subkey has no BuiltInType either.
                            using (Microsoft.Win32.RegistryKey attributes = share.OpenSubKey("Attributes"))
                            {
                                if (attributes == null)
                                {
                                    return "none";
                                }
                                return attributes.GetValue("BuiltInType", "none").ToString();
                            }
                        }
                    }
                }

                return "none";
            }
        }
		
		/// <summary>
		/// Resolves the runtime type of the object, so the derived type's members are printed and
		/// not just those of the declared type.
		/// </summary>
		private static string PrintObject(object o)
		{
			if (o == null)
			{
				return "<null>";
			}

			return PrintObject(o, o.GetType());
		}

		/// <summary>
		/// This lists the public properties other than indexers and the fields of an object as
		/// "Name: value" lines. Null values print as &lt;null&gt;.
		/// </summary>
		private static string PrintObject(object o, Type objectType)
		{
			StringBuilder sb = new StringBuilder();

			if (o == null)
			{
				return "<null>";
			}

			foreach (System.Reflection.PropertyInfo pi in objectType.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy))
			{
				// An indexer has no value without its arguments.
				if (pi.GetIndexParameters().Length > 0)
					continue;
				object property = pi.GetValue(o, null);
				string propertyStr = (property == null) ? "<null>" : property.ToString();
				sb.AppendFormat("{0}: {1}\n", pi.Name, propertyStr);
			}

			// With no binding flags, GetFields returns public static fields as well as instance
			// fields.
			foreach (System.Reflection.FieldInfo fi in objectType.GetFields())
			{
				object field = fi.GetValue(o);
				string fieldStr = (field == null) ? "<null>" : field.ToString();
				sb.AppendFormat("{0}: {1}\n", fi.Name, fieldStr);
			}

			return sb.ToString();
        }

        private void MainTabControl_VisibleChanged(object sender, EventArgs e)
        {
        }
    }
}
