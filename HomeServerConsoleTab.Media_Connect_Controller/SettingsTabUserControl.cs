using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.Extensibility;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    public partial class SettingsTabUserControl : UserControl
    {
        /// <summary>
        /// Null when the parameterless constructor is used, and then checkbox changes don't enable
        /// Apply.
        /// </summary>
        private IConsoleServices consoleServices;

        #region Constructor

        public SettingsTabUserControl()
        {
            InitializeComponent();
        }

        public SettingsTabUserControl(int width, int height, IConsoleServices consoleServices) : this()
        {
            this.Width = width;
            this.Height = height;
            this.consoleServices = consoleServices;

            // This should have been done in the InitializeComponent() in LineBox.Designer.cs, but it didn't work there
            lineBox1.Header.Text = "Extended Media Library Sharing";
        }
        #endregion

        #region Form Loading
        private void SettingsTabUserControl_Load(object sender, EventArgs e)
        {
            RefreshShares();
        }
        #endregion

        #region Main UI Refresh
        /// <summary>
        /// Each row is added both as a child control, so it is shown, and as a list item, so
        /// DrawItem can place it and SaveChanges can walk it. Both collections are cleared together
        /// to stay in step, and the old rows are disposed. Unsaved checkbox changes are lost.
        /// </summary>
        private void RefreshShares()
        {
            foreach (Control row in listBox1.Controls.Cast<Control>().ToArray())
            {
                row.Dispose();
            }
            listBox1.Controls.Clear();
            listBox1.Items.Clear();

            UIExposedShare[] shares = ShareManager.GetShares();

            foreach (UIExposedShare share in shares)
            {
                System.Console.WriteLine("Adding: " + share.Name);
                MediaConnectItem mci = new MediaConnectItem(share);
                mci.MediaConnectEnabledChanged += new EventHandler(mci_MediaConnectEnabledChanged);
                listBox1.Controls.Add(mci);
                listBox1.Items.Add(mci);
            }
        }

        private void mci_MediaConnectEnabledChanged(object sender, EventArgs e)
        {
            if (consoleServices != null)
            {
                consoleServices.EnableSettingsApply();
            }
        }

        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when the list box draws with no items.
            if (e.Index < 0 || e.Index >= listBox1.Items.Count)
            {
                return;
            }

            MediaConnectItem mci = listBox1.Items[e.Index] as MediaConnectItem;
            // Nothing is painted here. The item control is only moved over its 40-pixel row.
            mci.Bounds = e.Bounds;
        }		
        #endregion

        #region Save Tab Changes
        /// <summary>
        /// Only shares whose checkbox differs from the share's current value are written.
        /// </summary>
        public void SaveChanges()
        {
            foreach (MediaConnectItem mci in listBox1.Items)
            {
                if (mci.WMCEnabled != mci.Share.MediaConnect)
                {
                    mci.Share.MediaConnect = mci.WMCEnabled;
                }
            }
        }
        #endregion

        #region Refresh Button
        private void refreshButton_Click(object sender, EventArgs e)
        {
            RefreshShares();
        }
        #endregion

        #region BackColor Override
        /// <summary>
        /// Override the BackColor Property set method to
        /// propagate the color to all child controls.
        /// </summary>
        /// <remarks>
        /// By default, this UserControl has its BackgroundColor property hidden.
        /// To retrieve the BackColor from consumers of this control, always
        /// use the BackColor property on TabPage.
        /// </remarks>
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            // Reaches direct children only, not controls nested inside them.
            set
            {
                // do the normal thing
                base.BackColor = value;

                // but then update the BackColor of the child controls.
                foreach (Control control in this.Controls)
                {
                    control.BackColor = value;
                }
            }
        }
        #endregion
    }
}
