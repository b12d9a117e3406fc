/*
 * Holds one console tab's description: the full name, the name shown to the user, a position and
 * an optional header icon. All four values are plain settable properties, and each can be
 * reassigned after construction.
 */
namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer {

    using System;
    using System.Drawing;

    public class TabInfo {

        private string fullName;
        /// <summary>
        /// -1 when no position was given to the constructor.
        /// </summary>
        private int index;
        private string displayName;
        private Image tabHeaderIcon;

        public string FullName {
            get {
                return this.fullName;
            }
            set {
                this.fullName = value;
            }
        }

        public int Index {
            get {
                return this.index;
            }
            set {
                this.index = value;
            }
        }

        public string DisplayName {
            get {
                return this.displayName;
            }
            set {
                this.displayName = value;
            }
        }

        public Image TabHeaderIcon {
            get {
                return tabHeaderIcon;
            }
            set {
                tabHeaderIcon = value;
            }
        }

        /// <summary>
        /// Leaves Index at -1 and TabHeaderIcon null.
        /// </summary>
        public TabInfo (string name, string displayName) {
            this.fullName = name;
            this.displayName = displayName;
            this.index = -1;
        }

        public TabInfo (string name, string displayName, int index) {
            this.fullName = name;
            this.displayName = displayName;
            this.index = index;
        }

        /// <summary>
        /// Only this constructor sets the icon; the others leave it null.
        /// </summary>
        public TabInfo (string name, string displayName, int index, Image tabHeaderIcon) {
            this.fullName = name;
            this.displayName = displayName;
            this.index = index;
            this.tabHeaderIcon = tabHeaderIcon;
        }
    }
}
