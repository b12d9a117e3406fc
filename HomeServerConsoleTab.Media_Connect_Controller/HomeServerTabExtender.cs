using System;

using Microsoft.HomeServer.Extensibility;
using System.Windows.Forms;
using System.Drawing;


namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    /// <summary>
    /// This is a class that allows the HomeServer Console to find and use the MainTabUserControl
    /// </summary>
    public class HomeServerTabExtender : IConsoleTab
    {
        private IConsoleServices consoleServices;
        private Control tabControl;

        public HomeServerTabExtender(int width, int height, IConsoleServices consoleServices)
        {
            this.consoleServices = consoleServices;
            // Held as a plain Control, since this tab has no Commit to call into its control.
            this.tabControl = new MainTabUserControl(width, height, consoleServices);
        }

        #region IConsoleTab Members

        /// <summary>
        /// Shared with the settings tab extender, so changing one without the other splits their
        /// identity.
        /// </summary>
        public Guid SettingsGuid
        {
            get
            {
                //unique key that identifies this tab
                return new Guid("02df45f0-74e3-4aaf-9df6-aaecfcf0056e");
            }
        }

        /// <summary>
        /// This is called when help is requested for this tab.
        /// </summary>
        public bool GetHelp()
        {
            //Not implemented
            return false;
        }

        /// <summary>
        /// This is the control that is displayed on the Console.
        /// </summary>
        public System.Windows.Forms.Control TabControl
        {
            get
            {
                //this is the control that will be shown
                return this.tabControl;
            }
        }

        public Bitmap TabImage
        {
            get
            {
                // Same image and text as the settings tab, so the two tabs look identical in the
                // console.
                return Properties.Resources.ShareSettings_32;
            }
        }

        public string TabText
        {
            get
            {
                //Name of the tab
                return "Media Connect Controller";
            }
        }

        #endregion
    }
}
