using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.HomeServer.Controls;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    /// <summary>
    /// Gets the server's shares from the console's own Shared Folders tab, whose list keeps each
    /// share in its item's Tag.
    /// </summary>
    public static class ShareManager
    {
        /// <summary>
        /// Empty when there is no console form, no shares tab or no list on it.
        /// </summary>
        public static UIExposedShare[] GetShares()
        {
            List<UIExposedShare> shares = new List<UIExposedShare>();

            Form mainForm = FormFinder.FindMainForm();
            if (mainForm == null)
            {
                return shares.ToArray();
            }

            TabContainer tabContainer = FormFinder.FindTabContainer(mainForm);
            if (tabContainer == null)
            {
                return shares.ToArray();
            }

            List<TabButton> tabButtons = new List<TabButton>();
            foreach (Control c in tabContainer.Controls)
            {
                if (c is TabButton)
                {
                    tabButtons.Add((TabButton)c);
                }
            }

            TabButton sharesTabButton = Common.FindSharesTabButton(tabButtons);
            if (sharesTabButton == null)
            {
                return shares.ToArray();
            }

            FancyListView sharesList = Common.FindFancyListView(sharesTabButton.TabContentsPanel);
            if (sharesList == null)
            {
                return shares.ToArray();
            }

            foreach (ListViewItem li in sharesList.Items)
            {
                UIExposedShare share = li.Tag as UIExposedShare;
                if (share != null)
                {
                    shares.Add(share);
                }
            }

            return shares.ToArray();
        }
    }
}
