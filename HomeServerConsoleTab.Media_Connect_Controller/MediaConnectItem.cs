using System;
using System.Windows.Forms;

using Microsoft.HomeServer.Controls;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    /// <summary>
    /// One row of the settings page: the share's name with a checkbox that starts at the share's
    /// MediaConnect value.
    /// </summary>
    public class MediaConnectItem : UserControl
    {
        private CheckBox mediaConnectCheckBox;
        private UIExposedShare share;

        /// <summary>
        /// Fires when the checkbox changes.
        /// </summary>
        public event EventHandler MediaConnectEnabledChanged;

        public MediaConnectItem(UIExposedShare share)
        {
            this.share = share;

            this.mediaConnectCheckBox = new CheckBox();
            this.mediaConnectCheckBox.Dock = DockStyle.Fill;
            this.mediaConnectCheckBox.Text = share.Name;
            this.mediaConnectCheckBox.Checked = share.MediaConnect;
            this.mediaConnectCheckBox.CheckedChanged += new EventHandler(this.mediaConnectCheckBox_CheckedChanged);
            this.Controls.Add(this.mediaConnectCheckBox);
            this.Height = 40;
        }

        public UIExposedShare Share
        {
            get { return share; }
        }

        /// <summary>
        /// The checkbox's state, which SaveChanges writes to the share.
        /// </summary>
        public bool WMCEnabled
        {
            get { return mediaConnectCheckBox.Checked; }
        }

        private void mediaConnectCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (MediaConnectEnabledChanged != null)
            {
                MediaConnectEnabledChanged(this, e);
            }
        }
    }
}
