/*
 * Finds the console's main window by counting the kinds of child controls it carries, then gets
 * its tab container. FindMainForm tests a given candidate first and then scans
 * Application.OpenForms with IsMainForm. FindTabContainer expects the form that search returns.
 */
namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    using System;
    using System.Windows.Forms;
    using Microsoft.HomeServer.Controls;

    public static class FormFinder
    {
        public static Form FindMainForm()
        {
            return FindMainForm(null);
        }

        public static Form FindMainForm(Form prospectiveForm)
        {
            // Any exception during the check or the scan is swallowed, so the caller gets null
            // instead.
            try
            {
                if (IsMainForm(prospectiveForm))
                {
                    return prospectiveForm;
                }

                foreach (Form f in Application.OpenForms)
                {
                    if (IsMainForm(f))
                    {
                        return f;
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Searches only direct children of f and returns the first match; f must not be null.
        /// </summary>
        public static TabContainer FindTabContainer(Form f)
        {
            // Get the tab container from the main form
            foreach (Control c in f.Controls)
            {
                if (c is TabContainer)
                {
                    return (TabContainer) c;
                }
            }

            return null;
        }

        public static bool IsMainForm(Form f)
        {
            if (f == null)
            {
                return false;
            }

            // Each direct child of any of the five listed types adds one; deeper descendants are
            // not counted.
            int controlCount = 0;
            foreach (Control c in f.Controls)
            {
                if (c is StatusBarStrip)
                {
                    ++controlCount;
                }
                else if (c is TabContainer)
                {
                    ++controlCount;
                }
                else if (c is TabHealthButton)
                {
                    ++controlCount;
                }
                else if (c is QButton)
                {
                    ++controlCount;
                }
                else if (c is BorderedPanel)
                {
                    ++controlCount;
                }
            }

            // Six needs repeats: one status bar, one tab container, two health buttons and two
            // QButtons give 6 and pass, but one of each gives 5 and fails.
            if (controlCount >= 6)
            {
                return true;
            }

            return false;
        }
    }
}
