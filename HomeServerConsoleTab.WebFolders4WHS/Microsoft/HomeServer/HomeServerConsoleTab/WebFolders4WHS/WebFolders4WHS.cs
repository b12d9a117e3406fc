using System;
using Microsoft.HomeServer.Extensibility;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS.Properties;

namespace Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS
{
    public class HomeServerTabExtender : IConsoleTab
    {
        public static Guid mainTabGuid = new Guid(0xbff59e7c, 0xfab4, 0x445f, 0x9e, 0xb1, 0xdf, 0x81, 0x01, 0x0b, 0x32, 0x15);

        int width;
        int height;
        IConsoleServices services;
        /// <summary>
        /// The control is created with the extender object, before the size is known; the
        /// constructor sizes it afterwards.
        /// </summary>
        Control tabControl = new global::WebFolders4WHS.MainTabControl();
        /// <summary>
        /// Creates a new Instance of HomeServerTabExtender
        /// </summary>
        public HomeServerTabExtender(int width, int height, IConsoleServices consoleServices)
        {
            this.width = width;
            this.height = height;
            this.services = consoleServices;
            tabControl.Width = width;
            tabControl.Height = height;
        }

        /// <summary>
        /// The text shown when the tab is hovered over.
        /// </summary>
        /// <returns>A string containing the name of the tab</returns>
        public string TabText
        {
            // Both extenders return the same text and image, so the main tab and the settings page
            // look alike in the console.
            get { return "Web Folders"; }
        }

        /// <summary>
        /// The image to use for the tab.
        /// </summary>
        public Bitmap TabImage
        {
            // A new bitmap is made from the icon on every call.
            get { return Resources.netfol.ToBitmap(); }
        }

        /// <summary>
        /// The user control to show when the tab is clicked.
        /// </summary>
        public Control TabControl
        {
            get { return tabControl;  }
        }

        /// <summary>
        /// Generates your help file.
        /// </summary>
        /// <returns>true if the help file sucessfully opened; otherwise false</returns>
        public bool GetHelp()
        {
            // Returning false means no help is offered for this tab.
            return false;
        }

        public Guid SettingsGuid
        {
            get
            {
                // Links the main tab to its settings page; both must return the same Guid.
                return HomeServerSettingsExtender.settingsGuid;
            }
        }
    }

    public class HomeServerSettingsExtender : ISettingsTab, IConsoleTab
    {
        /// <summary>
        /// Must match the value the main tab's SettingsGuid returns.
        /// </summary>
        public static Guid settingsGuid = new Guid(0xbfc1bb27, 0xb0e4, 0x4587, 0xbe, 0x84, 0x29, 0xc0, 0x15, 0x1b, 0xf1, 0xaa);

        global::WebFolders4WHS.SettingsUserControl tabControl;
        IConsoleServices services;
        /// <summary>
        /// Creates a new Instance of HomeServerSettingsExtender
        /// </summary>
        public HomeServerSettingsExtender(int width, int height, IConsoleServices consoleServices)
        {
            tabControl = new global::WebFolders4WHS.SettingsUserControl();
            tabControl.Width = width;
            tabControl.Height = height;
            this.services = consoleServices;
        }

        /// <summary>
        /// Called when the user hits the commit/save button on the console.
        /// </summary>
        /// <returns>true if the save is successful, false otherwise</returns>
        public bool Commit()
        {
            // Nothing is saved here; always reports success.
            return true;
        }

        /// <summary>
        /// Generates your help file.
        /// </summary>
        /// <returns>true if the help file sucessfully opened; otherwise false</returns>
        public bool GetHelp()
        {
            return false;
        }

        /// <summary>
        /// Guid you generated, should be the same as in your TabExtender
        /// </summary>
        public Guid SettingsGuid
        {
            get
            {
                return settingsGuid;
            }
        }

        /// <summary>
        /// The user control to show when the tab is clicked.
        /// </summary>
        public System.Windows.Forms.Control TabControl
        {
            get { return tabControl; }
        }

        /// <summary>
        /// The image to use for the tab.
        /// </summary>
        public Bitmap TabImage
        {
            get { return Resources.netfol.ToBitmap(); }
        }

        /// <summary>
        /// The text shown when the tab is hovered over.
        /// </summary>
        /// <returns>A string containing the name of the tab</returns>
        public string TabText
        {
            get { return "Web Folders"; }
        }
    }

}
