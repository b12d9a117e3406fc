using System.Windows.Forms;
using Microsoft.HomeServer.Extensibility;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Scroller
{
    /// <summary>
    /// The tab's control. The scroller removes the tab from the console's strip at once, so it
    /// shows nothing.
    /// </summary>
    public class MainTabUserControl : UserControl
    {
        public MainTabUserControl(int width, int height, IConsoleServices consoleServices)
        {
            this.Width = width;
            this.Height = height;
        }
    }
}
