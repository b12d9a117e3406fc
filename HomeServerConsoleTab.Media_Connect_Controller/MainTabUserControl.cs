using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.HomeServer.Common.Client;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.Extensibility;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    public partial class MainTabUserControl : UserControl
    {
        #region Constructor
        /// <summary>
        /// Toolbar buttons get the black-and-white icons and the right-click menu items get the
        /// coloured ones.
        /// </summary>
        public MainTabUserControl()
        {
            InitializeComponent();

            enableToolBarButton.Image = Properties.Resources.add_folder_bw.ToBitmap();
            disableToolBarButton.Image = Properties.Resources.remove_folder_bw.ToBitmap();
            enableToolStripMenuItem.Image = Properties.Resources.add_folder.ToBitmap();
            disableToolStripMenuItem.Image = Properties.Resources.remove_folder.ToBitmap();

            // Let's setup our ImageList to handle the shares.  We want to have cutom icons to show is some share
            // are special shares or not.
            imageList1.Images.Add("none", CommonImages.SharedFolderIcon32x32);
            // These keys must match the values of share.BuiltInType, which RefreshUI uses as each
            // row's ImageKey. A type with no key here shows no icon.
            imageList1.Images.Add("software", CommonImages.SoftwareIcon32x32);
            imageList1.Images.Add("public", CommonImages.PublicIcon32x32);
            imageList1.Images.Add("music", CommonImages.MusicIcon32x32);
            imageList1.Images.Add("videos", CommonImages.VideosIcon32x32);
            imageList1.Images.Add("photos", CommonImages.PhotosIcon32x32);
            // Status cells look these two up by key, so renaming either makes IndexOfKey return
            // -1.
            imageList1.Images.Add("GreenIcon32", CommonImages.GreenIcon32);
            imageList1.Images.Add("GrayIcon32", CommonImages.GrayIcon32);
        }

        public MainTabUserControl(int width, int height, IConsoleServices consoleServices)
            : this()
        {
            this.Width = width;
            this.Height = height;
        }
        #endregion

        #region Form Loading
        private void MainTabUserControl_Load(object sender, EventArgs e)
        {
            RefreshUI();
        }
        #endregion

        #region Main UI Refresh
        /// <summary>
        /// Rebuilds every row from ShareManager, so any selection is dropped. Each row keeps its
        /// share in Tag, and the selection and enable/disable handlers read it back from there.
        /// </summary>
        private void RefreshUI()
        {
            // First, clear out the list
            fancyListView1.Items.Clear();

            // Now, we'll get the list of current shares
            UIExposedShare[] shares = ShareManager.GetShares();

            foreach (UIExposedShare share in shares)
            {
                // Build out our item for the list
                ListViewItem li = new ListViewItem(share.Name);
                // Columns are name, description, then status. SetMediaConnectState reads
                // SubItems[2] as an ImageSubItem, so the status cell must stay third and must come
                // from FancyListView.AddSubItem.
                li.SubItems.Add(share.Desc);

                // Determine the Icon for the share to use
                if (share.MediaConnect)
                {
                    li.SubItems.Add(FancyListView.AddSubItem("Enabled", imageList1.Images.IndexOfKey("GreenIcon32")));
                }
                else
                {
                    li.SubItems.Add(FancyListView.AddSubItem("Disabled", imageList1.Images.IndexOfKey("GrayIcon32")));
                }

                // Set the tag to the share for use in the add function
                li.Tag = share;

                // Apply the proper image.
                li.ImageKey = share.BuiltInType;
                // Shares with no built-in type get the plain shared-folder icon.
                if (li.ImageKey == null || li.ImageKey == "")
                {
                    li.ImageKey = "none";
                }

                fancyListView1.Items.Add(li);
            }
        }
        #endregion

        #region Toolbar Button Effects
        //
        // Mouse Effect On Buttons
        //
        private void ConsoleToolBarButton_MouseEnter(object sender, System.EventArgs e)
        {
            ConsoleToolBarButton currentButton = sender as ConsoleToolBarButton;
            if (currentButton != null)
            {
                currentButton.ForeColor = Color.Black;
            }
        }

        private void ConsoleToolBarButton_MouseLeave(object sender, System.EventArgs e)
        {
            ConsoleToolBarButton currentButton = sender as ConsoleToolBarButton;
            if (currentButton != null)
            {
                currentButton.ForeColor = Color.White;
            }
        }
        #endregion

        #region List View Index Changed
        /// <summary>
        /// The right-click menu is attached only while a row is selected, so right-clicking empty
        /// space shows nothing.
        /// </summary>
        private void fancyListView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fancyListView1.SelectedItems.Count > 0)
            {
                fancyListView1.ContextMenuStrip = rightClickMenu1;
                ListViewItem li = fancyListView1.SelectedItems[0];
                UIExposedShare share = li.Tag as UIExposedShare;
                if (share == null)
                {
                    DisableAddRemoveButtons();
                }
                else
                {
                    // Determines if the Add Link button should be enabled.
                    EnableAddLinkButton(share.MediaConnect);
                }
            }
            else
            {
                fancyListView1.ContextMenuStrip = null;
                DisableAddRemoveButtons();
            }
        }

        /// <summary>
        /// Disables the form buttons that allow you to enable or disable the extension.
        /// </summary>
        private void DisableAddRemoveButtons()
        {
            enableToolStripMenuItem.Enabled = false;
            disableToolStripMenuItem.Enabled = false;
            enableToolBarButton.Enabled = false;
            disableToolBarButton.Enabled = false;
        }

        /// <summary>
        /// Determines which button should be enabled.  If it something could be added, it will set the 
        /// Add Button Enabled, and the Remove button Disabled.  If the item could be removed, it will
        /// do the opposite.
        /// </summary>
        /// <param name="isEnabled"></param>
        private void EnableAddLinkButton(bool isEnabled)
        {
            // Only one action is offered at a time: a share with streaming on can only be
            // disabled, and one with it off can only be enabled.
            enableToolStripMenuItem.Enabled = !isEnabled;
            disableToolStripMenuItem.Enabled = isEnabled;

            enableToolBarButton.Enabled = !isEnabled;
            disableToolBarButton.Enabled = isEnabled;
        }
        #endregion

        #region Enable/Disable Media Connect
        private void enableToolBarButton_Click(object sender, EventArgs e)
        {
            SetMediaConnectState(sender, true);
        }
        
        private void disableToolBarButton_Click(object sender, EventArgs e)
        {
            SetMediaConnectState(sender, false);
        }

        /// <summary>
        /// Serves both the toolbar buttons and the menu items, and sets the share as soon as it is
        /// clicked. The settings page holds the same assignment back until SaveChanges. With no
        /// selection, only the button state is refreshed.
        /// </summary>
        private void SetMediaConnectState(object sender, bool enabled)
        {
            if (fancyListView1.SelectedItems.Count != 0)
            {
                ListViewItem li = fancyListView1.SelectedItems[0];
                UIExposedShare share = li.Tag as UIExposedShare;
                if (share != null)
                {
                    share.MediaConnect = enabled;

                    // When sender is a menu item, the cast in MouseLeave fails and this call does
                    // nothing.
                    if (sender != null)
                    {
                        // We need to set the mouse effects so that you see the hover effect while enabling or disabling to show what is active
                        ConsoleToolBarButton_MouseLeave(sender, null);
                    }

                    // The status cell is updated in place rather than rebuilding the list, which
                    // keeps the selection.
                    FancyListView.ImageSubItem subitem = li.SubItems[2] as FancyListView.ImageSubItem;

                    if (share.MediaConnect)
                    {
                        subitem.Text = "Enabled";
                        subitem.ImageIndex = imageList1.Images.IndexOfKey("GreenIcon32");
                    }
                    else
                    {
                        subitem.Text = "Disabled";
                        subitem.ImageIndex = imageList1.Images.IndexOfKey("GrayIcon32");
                    }
                }
            }
            // Called with null arguments to flip the buttons to the share's new state. With no
            // selection it disables them all.
            fancyListView1_SelectedIndexChanged(null, null);
        }
        #endregion

        #region Refresh Button
        private void refreshToolBarButton_Click(object sender, EventArgs e)
        {
            RefreshUI();
        }
        #endregion
    }
}
