using System;

using Microsoft.HomeServer.Extensibility;
using System.Windows.Forms;
using System.Drawing;


namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    /// <summary>
    /// This is a class that allows the HomeServer Console to find and use the SettingsTabUserControl
    /// </summary>
    public class HomeServerSettingsExtender : ISettingsTab, IConsoleTab
    {
        private IConsoleServices consoleServices;
        private SettingsTabUserControl tabControl;

        public HomeServerSettingsExtender(int width, int height, IConsoleServices consoleServices)
        {
            this.consoleServices = consoleServices;
            // The settings control is created once, here, and the same instance is shown and saved
            // on every Apply.
            this.tabControl = new SettingsTabUserControl(width, height, consoleServices);
        }

        #region Implementation of ISettingsTab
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

        /// <summary>
        /// This gets called if the user hits the Apply button while your settings tab is showing.
        /// </summary>
        public bool Commit()
        {
            // Changes are saved before returning, whatever the return value means to the console.
            this.tabControl.SaveChanges();
            // Always false, even after a successful save.
            return false;
        }
        #endregion

        #region IConsoleTab Members

        /// <summary>
        /// Same GUID as the main tab extender, so both tabs are identified by one key.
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

        #endregion
    }
}
