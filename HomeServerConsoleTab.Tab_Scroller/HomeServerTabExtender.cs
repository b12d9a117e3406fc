/*
 * Plugs into the Home Server console as a tab whose real work is done by a Scroller. The
 * constructor builds the tab's user control, then passes the tab's own caption to a new Scroller
 * and starts it. The Scroller later compares that caption with each TabButton's header to find and
 * remove this tab's button.
 */
using System;
using Microsoft.HomeServer.Extensibility;
using System.Drawing;
using Microsoft.HomeServer.HomeServerConsoleTab.Tab_Scroller.Properties;
using System.Windows.Forms;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Scroller
{
    public class HomeServerTabExtender : IConsoleTab
    {
        private IConsoleServices consoleServices;
        private MainTabUserControl tabControl;
        private Scroller scroller;

        public HomeServerTabExtender
            (int width,
            int height,
            IConsoleServices consoleServices)
        {
            this.consoleServices = consoleServices;
            tabControl = new MainTabUserControl(width, height, consoleServices);
            scroller = new Scroller(TabText);
            scroller.Start();
        }

        #region IConsoleTab Members

        public Guid SettingsGuid
        {
            get { return Guid.Empty; }
        }

        public Control TabControl
        {
            get { return tabControl; }
        }

        public Bitmap TabImage
        {
            get { return Resources.DefaultToolBarIcon; }
        }

        public string TabText
        {
            get { return "Tab Scroller"; }
        }

        public bool GetHelp()
        {
            return false;
        }

        #endregion
    }
}
