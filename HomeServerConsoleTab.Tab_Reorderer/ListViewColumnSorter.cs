namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer {

    using System.Collections;
    using System.Windows.Forms;

    /// <summary>
    /// Compares ListView items on the text of one column. The order starts at SortOrder.None, as
    /// ListView.Sorting does, and then every item compares equal, so the list keeps the order in
    /// which its items were added.
    /// </summary>
    public class ListViewColumnSorter : IComparer {

        private int sortColumn;
        private SortOrder order = SortOrder.None;
        private CaseInsensitiveComparer comparer = new CaseInsensitiveComparer();

        public ListViewColumnSorter (int sortColumn) {
            this.sortColumn = sortColumn;
        }

        public SortOrder Order {
            get {
                return this.order;
            }
            set {
                this.order = value;
            }
        }

        public int Compare (object x, object y) {
            if (order == SortOrder.None) {
                return 0;
            }
            int result = comparer.Compare(((ListViewItem)x).SubItems[sortColumn].Text, ((ListViewItem)y).SubItems[sortColumn].Text);
            return order == SortOrder.Ascending ? result : -result;
        }
    }
}
