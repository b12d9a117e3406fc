/*
 * Adds mouse-wheel scrolling to the console's tab strip and hides this plugin's own tab header.
 * Start queues DoWork on a thread-pool thread, which retries every 100 ms. Each try runs
 * FindMainForm, which scores open forms with IsMainForm, then FindTabContainer, which takes that
 * form's first TabContainer, then FindButtons, which picks the previous and next QButtons. Once
 * attached, the wheel handler clicks those buttons, and RemoveTabButton is run on the UI thread to
 * drop the TabButton whose header equals tabName.
 */
using System;
using System.Collections.Generic;
using Microsoft.HomeServer.Controls;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;

namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Scroller
{
    public class Scroller
    {
        /// <summary>
        /// With the 100 ms sleep in DoWork this allows about 30 seconds of retries.
        /// </summary>
        private const int MAX_ATTEMPTS = 300;
        
        private TabContainer tabContainer;
        private QButton previousButton;
        private QButton nextButton;
        private string tabName;
        /// <summary>
        /// Set by DoWork near the end of the retry window, so FindMainForm and IsMainForm log only
        /// the final tries instead of every pass.
        /// </summary>
        private bool logAttempts;

        public Scroller(string tabName)
        {
            this.tabName = tabName;
        }
        public void Start()
        {
            ThreadPool.QueueUserWorkItem(DoWork);
        }

        private void DoWork(object o)
        {
            // looking for the main form can be problematic.
            // try for 30 seconds
            int iteration = 0;
            bool attached;
            // SetupEventHandlers runs once before any sleep and once after each sleep, so up to
            // 301 tries happen.
            while (!(attached = SetupEventHandlers()) && iteration < MAX_ATTEMPTS)
            {
                Thread.Sleep(100);
                iteration++;
                // Example: after the 296th sleep iteration is 296, which is above 295, so the last
                // five tries log.
                if (iteration > (MAX_ATTEMPTS - 5))
                {
                    logAttempts = true;
                }
            }

            // The last attempt comes after MAX_ATTEMPTS sleeps, so its result decides, not the
            // count.
            if (attached)
            {
                // The strip's controls belong to the UI thread, so the tab button is removed there.
                tabContainer.Invoke(new MethodInvoker(RemoveTabButton));
            }
            else if (CustomTrace.TraceError)
            {
                CustomTrace.WriteLine("Failure: Scroller.DoWork(): {0}", "Cannot attach");
            }
        }

        private bool SetupEventHandlers()
        {
            tabContainer = FindTabContainer();
            if (tabContainer == null)
            {
                return false;
            }

            FindButtons();
            
            // Only reached on the try that ends the loop, so the handler is attached once.
            tabContainer.MouseWheel += new MouseEventHandler(tabContainer_MouseWheel);
            return true;
        }

        private void RemoveTabButton()
        {
            // Each control is checked inside its own try, so an exception on one is logged and the
            // scan goes on.
            foreach (Control control in tabContainer.Controls)
            {
                try
                {
                    TabButton tabButton = control as TabButton;
                    if (tabButton != null)
                    {
                        if (tabButton.TabHeaderText == tabName)
                        {
                            // Removing the control hides it, but the container also keeps a
                            // private tabButtons collection. The reflection below calls that field
                            // type's Remove with the same button.
                            tabContainer.Controls.Remove(tabButton);
                            Type tabContainerType = tabContainer.GetType();
                            FieldInfo fiTabButtons = tabContainerType.GetField("tabButtons", BindingFlags.NonPublic | BindingFlags.Instance);
                            if (fiTabButtons != null)
                            {
                                object tabButtons = fiTabButtons.GetValue(tabContainer);
                                MethodInfo miRemove = fiTabButtons.FieldType.GetMethod("Remove");
                                miRemove.Invoke(tabButtons, new object[] { tabButton });
                            }
                            else if (CustomTrace.TraceError)
                            {
                                CustomTrace.WriteLine("Failure: Scroller.RemoveTabButton( ): {0}", "fiTabButtons == null");
                            }
                            // Stops the foreach right after the collection it enumerates was
                            // changed; only the first matching header is removed.
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (CustomTrace.TraceError)
                    {
                        CustomTrace.WriteLine("Failure: Scroller.RemoveTabButton( ): {0}", ex.ToString());
                    }
                }
            }
        }

        private TabContainer FindTabContainer()
        {
            Form mainForm = FindMainForm();
            if (mainForm == null)
            {
                return null;
            }

            TabContainer container = null;
            //Find the main TabContainer on the form.
            //There should be only one.
            foreach (Control control in mainForm.Controls)
            {
                // Only the form's direct children are searched, and the first TabContainer wins.
                if (control is TabContainer)
                {
                    container = (TabContainer)control;
                    break;
                }
            }

            return container;
        }

        private void FindButtons()
        {
            QButton rightButton = null;
            foreach (Control c in tabContainer.Controls)
            {
                if (c is QButton)
                {
                    QButton button = (QButton)c;
                    // A QButton with TabIndex 1 becomes previousButton, and the first other
                    // QButton found becomes nextButton. Example: QButtons with TabIndex 1 and 2
                    // give previous 1 and next 2. With no other QButton, nextButton ends up null.
                    if (button.TabIndex == 1)
                    {
                        previousButton = button;
                    }
                    else if (rightButton == null)
                    {
                        rightButton = button;
                    }
                    else if (button.TabIndex > rightButton.TabIndex)
                    {
                        nextButton = rightButton;
                    }
                }

            }
            nextButton = rightButton;
        }

        private void tabContainer_MouseWheel(object sender, MouseEventArgs e)
        {
            // A positive Delta clicks the previous button, and zero or negative clicks next. A
            // missing button makes that direction do nothing.
            if (e.Delta > 0)
            {
                if (previousButton != null)
                {
                    previousButton.PerformClick();
                }
            }
            else
            {
                if (nextButton != null)
                {
                    nextButton.PerformClick();
                }
            }
        }

        private Form FindMainForm()
        {
            foreach (Form form in Application.OpenForms)
            {
                if (IsMainForm(form))
                {
                    return form;
                }
            }

            //Could not find the right form this pass.
            //Could be because the startup delay setting
            //We'll try again shortly, lets log it.
            if (logAttempts && CustomTrace.TraceError)
            {
                CustomTrace.WriteLine("Failure: Scroller.FindMainForm(): {0}", "Could not find main form");
            }
            return null;
        }

        private bool IsMainForm(Form f)
        {
            //The form we are looking for has certain controls on it (of certain types).
            //In particular 
            // StatusBarStrip, 
            // TabContainer, 
            // TabHealthButton, 
            // QButton, 
            // BorderedPanel
            int matchPoints = 0;
            // Only direct children count, and each matching control adds one point, so several
            // QButtons can each add one.
            foreach (Control c in f.Controls)
            {
                if (c is StatusBarStrip)
                {
                    matchPoints++;
                }
                else if (c is TabContainer)
                {
                    matchPoints++;
                }
                else if (c is TabHealthButton)
                {
                    matchPoints++;
                }
                else if (c is QButton)
                {
                    matchPoints++;
                }
                else if (c is BorderedPanel)
                {
                    matchPoints++;
                }
            }

            // Six points are needed although five types are listed, so some type must appear more
            // than once. Example: one of each type scores 5 and fails, and a second QButton makes
            // 6.
            if (matchPoints >= 6)
            {
                return true;
            }
            else
            {
                // Logs the score for a rejected form only during the last tries, and only at Info
                // level.
                if (logAttempts && CustomTrace.TraceInfo)
                {
                    CustomTrace.WriteLine("Failure: Scroller.IsMainForm( {0} ): matchPoints: {1}", f.Text, matchPoints);
                }
                return false;
            }
        }
    }
}
