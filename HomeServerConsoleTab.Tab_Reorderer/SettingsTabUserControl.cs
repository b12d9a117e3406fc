/*
 * Lets the user reorder, hide and remove the console's tabs by editing the order entries in the
 * executable's appSettings. On Load, FindTabButtons locates the main console form, walks its
 * TabContainer for TabButton controls, and merges them with the saved integer order entries and
 * the semicolon-separated ignored list into the Visible list view. The button handlers then edit
 * that list, the shared ignoredTabs dictionary and tabsToDelete, set dirtyFlag and enable the
 * console's Apply. Save writes the visible order back as numbers from 33 upward, stores the
 * ignored list under one key, and removes the keys of ignored and deleted tabs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.Extensibility;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer
{
    public partial class SettingsTabUserControl : UserControl
    {
        #region P/Invoke Shizzle
        /// <summary>
        /// The GetWindowLong function retrieves information about the specified window. 
        /// The function also retrieves the 32-bit (DWORD) value at the specified offset into the extra window memory.
        /// </summary>
        /// <param name="hwnd">Handle to the window and, indirectly, the class to which the window belongs.</param>
        /// <param name="nIndex">Specifies the zero-based offset to the value to be retrieved. 
        /// Valid values are in the range zero through the number of bytes of extra window memory, minus four; 
        /// for example, if you specified 12 or more bytes of extra memory, a value of 8 would be an index to the third 32 bit integer. 
        /// To retrieve any other value, specify one of the following values. 
        /// </param>
        /// <returns>If the function succeeds, the return value is the requested 32-bit value.
        /// If the function fails, the return value is zero.</returns>
        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern int GetWindowLong(IntPtr hwnd, int nIndex);
        #endregion
        /// <summary>
        /// One image list serves both list views, keyed by tab header text, with a blank 32x32
        /// image under "None" for tabs whose icon is unknown.
        /// </summary>
        private ImageList imageList = new ImageList();
        /// <summary>
        /// Keyed by the tab's full header text; FindIgnoredTabs fills it, notATab_Click and
        /// restoreButton_Click edit it, and Save writes it back.
        /// </summary>
        private Dictionary<string, TabInfo> ignoredTabs = new Dictionary<string, TabInfo>();
        #region Variables, Enums & Structures

        /// <summary>
        /// Set only by the sized constructor; each editing handler calls EnableSettingsApply on it.
        /// </summary>
        private IConsoleServices consoleServices;
        /// <summary>
        /// Set by every edit and cleared after a save, so Save writes nothing unless something
        /// changed.
        /// </summary>
        private bool dirtyFlag = false;



        // conts taken from Winuser.h, may not exist in VB 8.05 import libs
        const int WS_HSCROLL = (int)0x00100000L;
        /// <summary>
        /// Style bits tested against the GWL_STYLE word: for example, a style of 0x00200000 gives a
        /// nonzero AND with WS_VSCROLL, so a vertical scroll bar counts as shown.
        /// </summary>
        const int WS_VSCROLL = (int)0x00200000L;        

        /// <summary>
        /// Index passed to GetWindowLong to read the window style word rather than extra window
        /// memory.
        /// </summary>
        const int GWL_STYLE = (-16); //window style

        #endregion
        // a list of tabs marked for deletion
        List<string> tabsToDelete = new List<string>();


        #region Constructors
        /// <summary>
        /// Designer path: builds the controls only, leaving consoleServices null.
        /// </summary>
        public SettingsTabUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used by the console: sizes the control and keeps the services that the editing handlers
        /// use to enable Apply.
        /// </summary>
        public SettingsTabUserControl(int width, int height, IConsoleServices consoleServices)
            : this()
        {
            this.Width = width; this.Height = height;
            this.consoleServices = consoleServices;
            this.tabPage1.BackColor = CommonSettings.PropertyPageStdBackColor;
            this.tabPage2.BackColor = CommonSettings.PropertyPageStdBackColor;


        }
        #endregion



        private void UpdateListViewColumnWidth(ListView listView)
        {
        }

        // this doesn't appear to work in given context
        internal static bool IsVerticalScrollBarVisible(Control ctrl)
        {
            // Without a created handle there is no window to query, and reading Handle would
            // create one, so the method answers false instead.
            if (!ctrl.IsHandleCreated)
                return false;
            // Masks the window style word with WS_VSCROLL; any nonzero result means the bit is
            // set.
            return (GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_VSCROLL) != 0;
        }        
        // this doesn't appear to work in given context
        internal static bool IsHorizontalScrollBarVisible(Control ctrl)
        {
            if (!ctrl.IsHandleCreated)
                return false;
            // Same test as the vertical check, using the WS_HSCROLL bit.
            return (GetWindowLong(ctrl.Handle, GWL_STYLE) & WS_HSCROLL) != 0;
        }

        #region Methods

        /// <summary>
        /// Based on the Tab Names found in the Visible list, this function finds the other
        /// tab information from all the tabs in the HomeServer Console then builds the
        /// name lists used throughout the interface.
        /// 
        /// Scenarios
        ///  1) tabs already configured, but not hidden
        ///  2) tabs in both
        ///  3) tabs configured, but not present
        /// </summary>
        private void FindTabButtons()
        {
            // Step 1: find all tabs in Console itself

            Dictionary<string, TabInfo> tempTabInfos = new Dictionary<string, TabInfo>();

            // Opens the running executable's own config file; each appSettings key there is a tab
            // header text whose value is an order number.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationCollection settings = config.AppSettings.Settings;

            // The image list is rebuilt on every call, so "None" is always re-added first.
            imageList.Images.Clear();
            imageList.ImageSize = new System.Drawing.Size(32, 32);
            imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imageList.Images.Add("None", new System.Drawing.Bitmap(32, 32));  // first image is BLANK

            // Clearing first and reloading the ignored set lets this method run again, for example
            // from loadButton_Click, without duplicating rows.
            visibleTabsFancyListView.Items.Clear();
            FindIgnoredTabs();

            // Returns null when no open form passes IsMainForm.
            Form f = FindMainForm();

            // PART 1    
            // Step 1A - find all the tabs available in the console 

            foreach (Control ctrl in f.Controls)
            {
                // Only direct children of the form are searched, and TabButtons only directly
                // inside a TabContainer.
                if (ctrl is TabContainer)
                {
                    TabContainer tc = ctrl as TabContainer;
                    foreach (Control ctrlChild in tc.Controls)
                    {
                        if (ctrlChild is TabButton)
                        {
                            TabButton tab = ctrlChild as TabButton;
                            // Icons are stored even for ignored tabs so that the Ignored list can
                            // show them later.
                            if (!imageList.Images.ContainsKey(tab.TabHeaderText))
                                imageList.Images.Add(tab.TabHeaderText, tab.TabHeaderIcon);

                            // Ignored tabs are left out of the visible set; a header seen twice
                            // keeps its first entry.
                            if (!ignoredTabs.ContainsKey(tab.TabHeaderText))
                            {
                                // The console's own tab index minus one becomes the starting
                                // order, and CleanTabName gives the text shown in the list.
                                TabInfo ti = new TabInfo(tab.TabHeaderText, CleanTabName(tab.TabHeaderText), ctrlChild.TabIndex - 1, tab.TabHeaderIcon);                           
                                if (!tempTabInfos.ContainsKey(tab.TabHeaderText))
                                    tempTabInfos.Add(tab.TabHeaderText, ti);
                            }
                        }
                    }
                }
            }



            // Step 1B - find all the tabs configured in the change console. 
            // This may be a subset, superset or same as tabs found currently running in the console

            foreach (string key in settings.AllKeys)
            {
                // Values that are not integers are skipped; the ignored-tabs entry holds a
                // semicolon list, so it is passed over unless its text happens to parse as a
                // number.
                int i;
                // A saved value of 1 drops a running tab from the list, while any other number
                // replaces its console-derived order.
                if (Int32.TryParse(settings[key].Value, out i))
                {
                    // this tab is already configured
                    if (tempTabInfos.ContainsKey(key))
                    {
                        // Step 1C - the tab is configured and currently running
                        if (i == 1)
                            tempTabInfos.Remove(key);
                        else
                            tempTabInfos[key].Index = i; //overwrite index order
                    }
                    else
                    {
                        // Step 1D - the tab is configured but is not currently running
                        // add it back into the list and show it as disabled
                        if (i != 1 && !ignoredTabs.ContainsKey(key))
                        {
                            // A configured tab that is not running is still listed so its order
                            // entry survives a save; it has no icon, so it shows the blank "None"
                            // image.
                            TabInfo ti = new TabInfo(key, CleanTabName(key), i); // don't know icon so no ti.image
                            tempTabInfos.Add(key, ti);
                        }
                    }
                }
            }

            // Step 2 - Convert the results into a sorted list that can
            // be used to populate the visible list
            visibleTabsFancyListView.ListViewItemSorter = new ListViewColumnSorter(1);
            // Each item added below carries the display name both as its text and as its second
            // subitem.
            visibleTabsFancyListView.Sort(); 
            


            // Rows are appended in dictionary order; the Index values gathered above are not used
            // to place them.
            foreach (string key in tempTabInfos.Keys)
            {
                TabInfo ti = tempTabInfos[key];
                ListViewItem lvi = new ListViewItem(new string[] { ti.DisplayName, ti.DisplayName});
                lvi.Tag = ti;
                // Falls back to the blank image when no running tab supplied an icon under this
                // name, as in the configured-but-absent case.
                if (imageList.Images.ContainsKey(ti.FullName))
                    lvi.ImageKey = ti.FullName;
                else
                    lvi.ImageKey = "None";

                visibleTabsFancyListView.Items.Add(lvi);
            }

            UpdateListViewColumnWidth(this.visibleTabsFancyListView);
        }

        /// <summary>
        /// As this is a HomeServer Console extension, we need to find ourselves on the
        /// search tree to get a refrence to a console form 
        /// </summary>
        /// <returns>Main Console Form</returns>
        private Form FindMainForm()
        {
            // The control's own parent form is tried first, and only then every form the
            // application has open.
            Form parent = ParentForm;
            if (IsMainForm(parent))
                return parent;

            foreach (Form controlForm in Application.OpenForms)
                if (IsMainForm(controlForm))
                    return controlForm;
            return null;
        }

        /// <summary>
        /// We don't want to just get the first form, we want the console form. We
        /// currently test for this by the presence of any of the controls that only
        /// exist on the main console form.
        /// </summary>
        private bool IsMainForm(Form f)
        {
            // Counts direct child controls of five console-specific types, each control at most
            // once because of the else-if chain.
            int i = 0;
            foreach (System.Windows.Forms.Control ctrl in f.Controls)
            {
                if (ctrl is StatusBarStrip)
                    i++;
                else if (ctrl is TabContainer)
                    i++;
                else if (ctrl is TabHealthButton)
                    i++;
                else if (ctrl is QButton)
                    i++;
                else if (ctrl is BorderedPanel)
                    i++;
            }
            // At least six matches are needed: for example, a StatusBarStrip, a TabContainer and
            // four QButtons give 6 and pass, while a form with two QButtons gives 2 and fails.
            if (i >= 6)
                return true;
            return false;
        }

        #endregion Methods

        #region Event Handlers
        private void SettingsTabUserControl_Load(object sender, EventArgs e)
        {
            toolTip.SetToolTip(this.moveUpButton, "Move selected tab up in visible tab order");
            toolTip.SetToolTip(this.notATab, "Remove selected tab from Visible list\nand adds it to Ignored list");
            toolTip.SetToolTip(this.moveDownButton, "Move selected tab down in visible tab order");
            toolTip.SetToolTip(this.deleteButton, "Removes tab from underlying\nconfiguration file and current display");
            toolTip.SetToolTip(this.restoreButton, "Restores tab to Visible list");

            // Matching each column to its list's width makes the single name column span the whole
            // view.
            columnHeader1.Width = visibleTabsFancyListView.Width;
            columnHeader2.Width = hiddenTabsFancyListView.Width;
            
            // Nothing is selected yet, so every action starts disabled; SetButtonState also swaps
            // in the greyed icons.
            SetButtonState(moveUpButton, false);
            SetButtonState(moveDownButton, false);
            SetButtonState(this.notATab, false);
            SetButtonState(this.deleteButton, false);
            SetButtonState(this.restoreButton, false);
            
            this.lineBox1.Header.Text = "Tab Reorderer";
            // Populating the lists needs the form tree, so it runs at Load rather than in the
            // constructor, when ParentForm is not yet set.
            FindTabButtons();
            // Items reference images by key, so attaching the list after FindTabButtons fills it
            // still resolves every ImageKey.
            visibleTabsFancyListView.SmallImageList = imageList;
            hiddenTabsFancyListView.SmallImageList = imageList;
        }

           

        #endregion Event Handlers
        #region Visible Event Handlers

        /// <summary>
        /// Moves the single selected tab into ignoredTabs; it appears in the Ignored list once
        /// RefreshIgnoredTabs runs on switching to that page.
        /// </summary>
        private void notATab_Click(object sender, EventArgs e)
        {
            if (visibleTabsFancyListView.SelectedIndices.Count == 1)
            {
                dirtyFlag = true;
                this.consoleServices.EnableSettingsApply();
                int temp = visibleTabsFancyListView.SelectedIndices[0];                
                TabInfo ti = visibleTabsFancyListView.Items[temp].Tag as TabInfo;
                if (ti == null)
                    return;
                string tabName = ti.FullName;
                
                // The dictionary entry holds only names, so a tab restored later has neither icon
                // nor index in its TabInfo.
                if (!ignoredTabs.ContainsKey(tabName))
                    ignoredTabs.Add(tabName, new TabInfo(tabName, CleanTabName(tabName)));
                this.visibleTabsFancyListView.Items.RemoveAt(temp);
          
                visibleTabsFancyListView.Refresh();   
                UpdateListViewColumnWidth(this.visibleTabsFancyListView);
                UpdateListViewColumnWidth(this.hiddenTabsFancyListView);
            }
        }

        /// <summary>
        /// Runs only while dirtyFlag is set; the sender and event arguments are not read, which
        /// lets Save pass nulls.
        /// </summary>
        private void saveButton_Click(object sender, EventArgs e)
        {
            if (dirtyFlag == true)
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                
                // remove all settings
                foreach (ListViewItem item in visibleTabsFancyListView.Items)
                {
                    TabInfo ti = item.Tag as TabInfo;
                    if (ti != null)
                        config.AppSettings.Settings.Remove(ti.FullName);
                }

                // first 32 tabs always exist so start at 33
                int count = 33;
                // Numbers follow the on-screen order: visible tabs A, B and C are saved as 33, 34
                // and 35.
                foreach (ListViewItem item in visibleTabsFancyListView.Items)
                {
                    TabInfo ti = item.Tag as TabInfo;
                    if (ti != null)
                    {
                        config.AppSettings.Settings.Add(ti.FullName, count.ToString());
                        count++;
                    }
                }

                // The old list is removed before the new one is added so that only the current set
                // of names is stored under this key.
                config.AppSettings.Settings.Remove("Tab Reorderer Ignored Tabs");    
                config.AppSettings.Settings.Add("Tab Reorderer Ignored Tabs", String.Join(";", GetIgnoredTabsArray(ignoredTabs)));
                
                // Ignored and deleted tabs lose their order entries entirely, after the visible
                // entries have been written.
                foreach (string key in ignoredTabs.Keys)
                    config.AppSettings.Settings.Remove(key);

                foreach (string key in tabsToDelete)
                    config.AppSettings.Settings.Remove(key);

                // Nothing reaches the file until Save is called; everything above only edits the
                // in-memory configuration.
                config.Save();

                DialogResult result = QMessageBox.Show("Your tab order has been changed and will be available the next time the Home Server Console is closed and reloaded.\n\nDo you want to close the Home Server Console now?",
                    "Console Restart Required", MessageBoxButtons.YesNo, MessageBoxIcon.None);

                // Cleared before the optional exit, so pressing No leaves a clean state and a
                // second Save writes nothing.
                dirtyFlag = false;
                if (result == DialogResult.Yes)
                    Application.Exit();
            }
        }

        /// <summary>
        /// Swaps the selected row with the one above by removing and reinserting the same item,
        /// then reselects it and scrolls to it.
        /// </summary>
        private void moveUpButton_Click(object sender, EventArgs e)
        {
            if (visibleTabsFancyListView.SelectedIndices.Count == 1)
            {
                dirtyFlag = true;
                this.consoleServices.EnableSettingsApply();
                int temp = visibleTabsFancyListView.SelectedIndices[0];
                ListViewItem item = visibleTabsFancyListView.SelectedItems[0];
                // At the top row there is nothing to swap with, but dirtyFlag and Apply have
                // already been set by then.
                if (temp == 0)
                    return;
                visibleTabsFancyListView.Items.RemoveAt(temp);
                visibleTabsFancyListView.Items.Insert(temp - 1, item);                                
                this.visibleTabsFancyListView.Items[temp - 1].Selected = true;
                this.visibleTabsFancyListView.EnsureVisible(temp - 1);
            }
        }

        /// <summary>
        /// Mirror of moveUpButton_Click, one row downward, stopping at the last row.
        /// </summary>
        private void moveDownButton_Click(object sender, EventArgs e)
        {
            if (visibleTabsFancyListView.SelectedIndices.Count == 1)
            {
                dirtyFlag = true;
                this.consoleServices.EnableSettingsApply();
                int temp = visibleTabsFancyListView.SelectedIndices[0];
                ListViewItem item = visibleTabsFancyListView.SelectedItems[0];
                if (temp == visibleTabsFancyListView.Items.Count - 1)
                    return;
                visibleTabsFancyListView.Items.RemoveAt(temp);
                visibleTabsFancyListView.Items.Insert(temp + 1, item);                
                this.visibleTabsFancyListView.Items[temp + 1].Selected = true;
                this.visibleTabsFancyListView.EnsureVisible(temp + 1);
            }
        }

        /// <summary>
        /// Enables actions by the selected row's position: none selected disables all four, the
        /// first row disables only Move Up, the last row disables only Move Down.
        /// </summary>
        private void visibleTabsFancyListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (visibleTabsFancyListView.SelectedIndices.Count == 0)
            {
                SetButtonState(moveUpButton, false);
                SetButtonState(moveDownButton, false);
                SetButtonState(this.notATab, false);
                SetButtonState(this.deleteButton, false);
            }
            else if (visibleTabsFancyListView.SelectedIndices[0] == 0)
            {
                SetButtonState(moveUpButton, false);
                SetButtonState(moveDownButton, true);
                SetButtonState(this.notATab, true);
                SetButtonState(this.deleteButton, true);
            }
            else if (visibleTabsFancyListView.SelectedIndices[0] == visibleTabsFancyListView.Items.Count - 1)
            {
                SetButtonState(moveUpButton, true);
                SetButtonState(moveDownButton, false);
                SetButtonState(this.notATab, true);
                SetButtonState(this.deleteButton, true);
            }
            else
            {
                SetButtonState(moveUpButton, true);
                SetButtonState(moveDownButton, true);
                SetButtonState(this.notATab, true);
                SetButtonState(this.deleteButton, true);
            }
        }

        /// <summary>
        /// Public entry point that runs the same save as the button handler, through the dirtyFlag
        /// gate.
        /// </summary>
        public void Save()
        {
            saveButton_Click(null, null);
        }

        /// <summary>
        /// Acts only when the enabled state changes; for the five known buttons it also switches
        /// between the normal and the greyed 16-pixel icon, and any other button is just enabled or
        /// disabled.
        /// </summary>
        private void SetButtonState(Button b, bool enabled)
        {
            if (b.Enabled != enabled)
            {
                b.Enabled = enabled;
                if (b == this.moveUpButton)
                {
                    if (enabled == true)
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.up_16;
                    else
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.up_16_disabled;
                }
                else if (b == this.moveDownButton)
                {
                    if (enabled == true)
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.down_16;
                    else
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.down_16_disabled;
                }
                else if (b == this.notATab)
                {
                    if (enabled == true)
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.redo_16;
                    else
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.redo_16_disabled;
                }
                else if (b == this.deleteButton)
                {
                    if (enabled == true)
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.del_16;
                    else
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.del_16_disabled;
                }
                else if (b == this.restoreButton)
                {
                    if (enabled == true)
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.undo_16;
                    else
                        b.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.undo_16_disabled;
                }
            }
        }

        /// <summary>
        /// Pins the column to the list's full width; the reassignment raises this event again, but
        /// the widths then match, so it stops.
        /// </summary>
        private void visibleTabsFancyListView_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            ColumnHeader colHeader = visibleTabsFancyListView.Columns[e.ColumnIndex];
            if (colHeader.Width != this.visibleTabsFancyListView.Width)
                colHeader.Width = this.visibleTabsFancyListView.Width;

        }
        #endregion

        #region Hidden Event Handlers          

        #endregion
        #region Menu Event Handlers
        /// <summary>
        /// Rebuilds both the visible list and the ignored set from the config file and the console,
        /// discarding unsaved edits.
        /// </summary>
        private void loadButton_Click(object sender, EventArgs e)
        {
            FindTabButtons();
        }

        /// <summary>
        /// Produces display text from header text: "Computers\n&amp;&amp; Backup" becomes
        /// "Computers &amp;&amp; Backup", then "Computers &amp; Backup".
        /// </summary>
        private string CleanTabName(string name)
        {
            string s = name.Replace("\n", " ");
            s = s.Replace("&&", "&");
            // A single pass only halves runs of spaces, so three spaces become two, not one.
            s = s.Replace("  ", " ");
            s = s.Trim();
            return s;
        }

        

        #endregion


        #region Ignored Tabs Stuff
        /// <summary>
        /// Index 1 is the "Ignored" page, so its list is rebuilt each time the user opens it.
        /// </summary>
        private void customTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (customTabControl1.SelectedIndex == 1)
                RefreshIgnoredTabs();
        }

        /// <summary>
        /// Built straight from ignoredTabs, with one column per row and the same image-key fallback
        /// as the Visible list.
        /// </summary>
        private void RefreshIgnoredTabs()
        {
            hiddenTabsFancyListView.Items.Clear();
            foreach (TabInfo ti in ignoredTabs.Values)
            {
                ListViewItem lvi = new ListViewItem(ti.DisplayName);
                if (imageList.Images.ContainsKey(ti.FullName))
                    lvi.ImageKey = ti.FullName;
                else
                    lvi.ImageKey = "None";
                lvi.Tag = ti;
                this.hiddenTabsFancyListView.Items.Add(lvi); 
            }

            UpdateListViewColumnWidth(this.hiddenTabsFancyListView);
        }

        /// <summary>
        /// Clears and reloads ignoredTabs from the semicolon list that Save wrote; for example
        /// "A;;B" yields A and B, since empty pieces are skipped.
        /// </summary>
        private void FindIgnoredTabs()
        {
            hiddenTabsFancyListView.Items.Clear();
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            KeyValueConfigurationCollection settings = config.AppSettings.Settings;
            ignoredTabs.Clear();

            KeyValueConfigurationElement kvce = settings["Tab Reorderer Ignored Tabs"];
            if (kvce != null)
            {
                string[] tabNames = kvce.Value.Split(new char[] { ';' });
                foreach (string s in tabNames)
                    if (s.Trim() != "")
                        ignoredTabs.Add(s, new TabInfo(s, CleanTabName(s)));
            }

        }

        /// <summary>
        /// Returns the full names of the given dictionary's tabs in its enumeration order, for Save
        /// to join with ';'.
        /// </summary>
        public string[] GetIgnoredTabsArray(Dictionary<string, TabInfo> ignoredTabs)
        {
            List<string> tempItems = new List<string>();
            foreach (TabInfo ti in ignoredTabs.Values)
                tempItems.Add(ti.FullName);
            return tempItems.ToArray();
        }

        /// <summary>
        /// Restore is enabled whenever any row in the Ignored list is selected.
        /// </summary>
        private void hiddenTabsFancyListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hiddenTabsFancyListView.SelectedIndices.Count == 0)
                SetButtonState(this.restoreButton, false);
            else            
                SetButtonState(this.restoreButton, true);
        }
        /// <summary>
        /// Queues the selected tab's name for key removal at Save and drops its row, without adding
        /// it to the ignored set; a tab still running in the console therefore reappears on the
        /// next FindTabButtons, since no saved entry hides it.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (visibleTabsFancyListView.SelectedIndices.Count == 1)
            {
                
                dirtyFlag = true;
                this.consoleServices.EnableSettingsApply();
                int temp = visibleTabsFancyListView.SelectedIndices[0];
                ListViewItem lvi = visibleTabsFancyListView.Items[temp];
                TabInfo ti = lvi.Tag as TabInfo;
                if (ti == null)
                    return;
                tabsToDelete.Add(ti.FullName);
                this.visibleTabsFancyListView.Items.Remove(lvi);
                visibleTabsFancyListView.Refresh();
                UpdateListViewColumnWidth(this.visibleTabsFancyListView);
                UpdateListViewColumnWidth(this.hiddenTabsFancyListView);
            }
        }

        /// <summary>
        /// Moves the same ListViewItem object from the Ignored list to the end of the Visible list,
        /// so the next Save gives it the highest number.
        /// </summary>
        private void restoreButton_Click(object sender, EventArgs e)
        {
            if (hiddenTabsFancyListView.SelectedIndices.Count == 1)
            {
                dirtyFlag = true;
                this.consoleServices.EnableSettingsApply();
                int temp = hiddenTabsFancyListView.SelectedIndices[0];
                ListViewItem lvi = hiddenTabsFancyListView.Items[temp];
                TabInfo ti = lvi.Tag as TabInfo;
                hiddenTabsFancyListView.Items.Remove(lvi);
                // Removing the name from ignoredTabs keeps Save from deleting its order key and
                // from listing it as ignored.
                ignoredTabs.Remove(ti.FullName);
                this.visibleTabsFancyListView.Items.Add(lvi);
                hiddenTabsFancyListView.Refresh();
                visibleTabsFancyListView.Refresh();
                UpdateListViewColumnWidth(this.visibleTabsFancyListView);
                UpdateListViewColumnWidth(this.hiddenTabsFancyListView);
            }
        }
        

        
        private void button1_Click(object sender, EventArgs e)
        {
            UpdateListViewColumnWidth(this.visibleTabsFancyListView);
        }
        #endregion
    }
}
