/*
 * Orders ListViewItems by the integer in their second column, so "9" sorts before "10" rather than
 * after it as text would.
 */
namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer {

    using System;
    using System.Collections;
    using System.Windows.Forms;

    public class IntComparer : IComparer {
        public int Compare (Object x, Object y) {
            ListViewItem lvi1 = x as ListViewItem;
            ListViewItem lvi2 = y as ListViewItem;
            try {
                int val1 = Convert.ToInt32(lvi1.SubItems[1].Text);
                int val2 = Convert.ToInt32(lvi2.SubItems[1].Text);
                if (val1 > val2) {
                    return 1;
                } else if (val1 < val2) {
                    return -1;
                } else {
                    return 0;
                } } catch (Exception e) {
                // When conversion fails or the column is missing, both item names and the
                // exception are shown and the pair is treated as equal.
                MessageBox.Show(lvi1.SubItems[0].Text + " " + lvi2.SubItems[0].Text + e.ToString());
                return 0;
            }
        }
    }
}
