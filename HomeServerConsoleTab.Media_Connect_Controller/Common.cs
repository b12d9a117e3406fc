using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.Extensibility;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    /// <summary>
    /// Helpers for locating console controls by type and for dumping an object's public members as
    /// text.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Loops through the control collection to find the desired FancyListView control
        /// </summary>
        /// <param name="parentControl">The control that contains the desired FancyListView control</param>
        /// <returns>the desired FancyListView control</returns>
        internal static FancyListView FindFancyListView(Control parentControl)
        {
            // Only direct children are searched, not nested controls, and the first FancyListView
            // found wins.
            foreach (Control c in parentControl.Controls)
                if (c is FancyListView)
                    return c as FancyListView;

            // Null when the parent has no FancyListView child; callers must check.
            return null;
        }

        internal static TabButton FindStorageTabButton(List<TabButton> tabButtons)
        {
            foreach (TabButton tb in tabButtons)
            {
                // Tab buttons without a contents panel cannot be matched by type and are skipped.
                if (tb.TabContentsPanel != null)
                {
                    Type t = tb.TabContentsPanel.GetType();
                    // The match is on the full type name string, so the storage tab is found
                    // without referencing its assembly at compile time.
                    if (t.ToString() == "Microsoft.HomeServer.HomeServerConsoleTab.Storage.StorageManagerControl")
                        return tb;
                }
            }

            return null;
        }

        internal static TabButton FindSharesTabButton(List<TabButton> tabButtons)
        {
            foreach (TabButton tb in tabButtons)
            {
                if (tb.TabContentsPanel != null)
                {
                    Type t = tb.TabContentsPanel.GetType();
                    // Any tab whose contents are a plain Panel matches, so the first such tab in
                    // list order is returned.
                    if (t.ToString() == "System.Windows.Forms.Panel")
                        return tb;
                }
            }

            return null;
        }

        /// <summary>
        /// Packs the object into it's string representation.
        /// 
        /// This is used mostly for debugging.
        /// </summary>
        /// <param name="o">Object to pack into string form.</param>
        /// <returns>The object packed into string form.</returns>
        public static string PrintObject(object o)
        {
            if (o == null)
            {
                return "<null>";
            }

            // The runtime type is used, so members of derived types are included.
            return PrintObject(o, o.GetType());
        }

        /// <summary>
        /// Packs the object into it's string representation.
        /// 
        /// This is used mostly for debugging.
        /// </summary>
        /// <param name="o">Object to pack into string form.</param>
        /// <param name="objectType">The type of the object.</param>
        /// <returns>The object packed into string form.</returns>
        public static string PrintObject(object o, Type objectType)
        {
            return PrintObject(o, objectType, 0);
        }

        /// <summary>
        /// Packs the object into it's string representation.
        /// 
        /// This is used mostly for debugging.
        /// </summary>
        /// <param name="o">Object to pack into string form.</param>
        /// <param name="objectType">The type of the object.</param>
        /// <param name="tabSpaces">The number of tabs to indent each property line with.</param>
        /// <returns>The object packed into string form.</returns>
        public static string PrintObject(object o, Type objectType, int tabSpaces)
        {
            StringBuilder sb = new StringBuilder();

            if (o == null)
            {
                return "<null>";
            }

            if (objectType == null)
            {
                return "<null>"; 
            }

            // The tab count sets the indent of each property line; array items get one extra tab.
            string tabs = new string('\t', tabSpaces);

            // Static members are excluded because only Instance is requested.
            foreach (PropertyInfo pi in objectType.GetProperties(
                BindingFlags.Instance |
                BindingFlags.Public |
                BindingFlags.FlattenHierarchy))
            {
                // A getter that throws, or an indexed property, is written as its exception type
                // instead of aborting the whole dump.
                try
                {
                    object val = pi.GetValue(o, null);
                    string valString = (val == null) ? "<null>" : val.ToString();

                    sb.AppendFormat("{2}{0}: {1}\r\n", pi.Name, valString, tabs);

                    if (val is Array)
                    {
                        Array arrayVal = val as Array;

                        // A null array element prints as <null>, like a null value.
                        foreach (object item in arrayVal)
                        {
                            sb.AppendFormat("{0}: {1}\r\n", tabs + "\t", (item == null) ? "<null>" : item.ToString());
                        
                        }
                    }

                }
                catch (Exception ex)
                {
                    // This line is not indented, unlike the successful property lines.
                    sb.AppendFormat("{0}: {1}\r\n", pi.Name, ex.GetType().ToString());
                }
            }

            // Only public instance fields are listed, and with no try/catch an exception here ends
            // the dump.
            foreach (FieldInfo fi in objectType.GetFields())
            {
                object val = fi.GetValue(o);
                string valString = (val == null) ? "<null>" : val.ToString();

                // Field lines are not indented by the tab count.
                sb.AppendFormat("{0}: {1}\r\n", fi.Name, valString);

                if (val is Array)
                {
                    Array arrayVal = val as Array;

                    foreach (object item in arrayVal)
                    {
                        sb.AppendFormat("{0}: {1}\r\n", tabs + "\t", (item == null) ? "<null>" : item.ToString());

                    }
                }
            }

            return sb.ToString();
        }
    }
}
