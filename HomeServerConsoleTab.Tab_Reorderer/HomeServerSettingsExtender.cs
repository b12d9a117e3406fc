/*
 * Supplies a settings tab for the Home Server console. It builds one SettingsTabUserControl at
 * construction and hands that same instance back through TabControl, and Commit forwards to its
 * Save method. The tab's identity, icon and title are fixed values.
 */
namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer {

    using Microsoft.HomeServer.Extensibility;
    using System;

    using HomeServerConsoleTab.Tab_Reorderer.Properties;
    using System.Drawing;
    using System.Windows.Forms;

    public class HomeServerSettingsExtender : ISettingsTab, IConsoleTab {

        private IConsoleServices consoleServices;
        private SettingsTabUserControl tabControl;

        public HomeServerSettingsExtender (
            int width, int height,
            IConsoleServices consoleServices)
        {
            this.consoleServices = consoleServices;
            this.tabControl = new SettingsTabUserControl(width, height, consoleServices);
        }

        /// <summary>
        /// A new Guid is parsed from the same constant on every read, so callers always see an
        /// equal value.
        /// </summary>
        public Guid SettingsGuid {
            get {
                return new Guid("bf441b8c-2b80-4704-a75d-cd68b20315fd");
            }
        }

        public Control TabControl {
            get {
                return tabControl;
            }
        }

        public Bitmap TabImage {
            get {
                return Resources.refresh_32_hot;
            }
        }

        public string TabText {
            get {
                return "Tab Reorderer";
            }
        }

        /// <summary>
        /// Returns false whatever Save does.
        /// </summary>
        public bool Commit () {
            tabControl.Save();
            return false;
        }

        public bool GetHelp () {
            return false;
        }
    }
}
