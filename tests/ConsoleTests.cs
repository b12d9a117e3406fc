using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HomeServerConsole;
using Microsoft.HomeServer.Controls;
using Xunit;
using ScrollerTrace = Microsoft.HomeServer.HomeServerConsoleTab.Tab_Scroller.CustomTrace;
using WebFoldersTrace = Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS.CustomTrace;

/// <summary>The console's start with the four add-ins, and the Tab Scroller.</summary>
public class ConsoleTests
{
    public ConsoleTests()
    {
        Harness.NewServer();
    }

    internal static TabContainer Strip(Form console)
    {
        return console.Controls.OfType<TabContainer>().Single();
    }

    internal static string[] Headers(Form console)
    {
        return Strip(console).Controls.OfType<TabButton>().Select(tab => tab.TabHeaderText).ToArray();
    }

    /// <summary>
    /// The console's main form shown, with the Tab Scroller's tab gone as the add-in removes it
    /// (reported to tabRemoved).
    /// </summary>
    internal static MainForm OpenConsole(ControlEventHandler tabRemoved = null)
    {
        MainForm console = new MainForm();
        // Hooked before Show, since the add-in may remove its tab while the form is first shown.
        if (tabRemoved != null)
        {
            Strip(console).ControlRemoved += tabRemoved;
        }
        console.Show();
        Assert.True(Harness.WaitFor(() => !Headers(console).Contains("Tab Scroller")));
        return console;
    }

    [Fact]
    public void TheConsoleLoadsTheTabsAndSettingsPagesOfTheFourAddIns()
    {
        Harness.Ui(delegate
        {
            using (MainForm console = OpenConsole())
            {
                // Only two add-ins show tabs here: the Tab Scroller's tab is gone, and the Tab
                // Reorderer has only a settings page.
                Assert.Equal(new[] { "Computers\n&& Backup", "User\nAccounts", "Shared\nFolders", "Server\nStorage", "Media Connect Controller", "Web Folders" }, Headers(console));

                string[] pages = null;
                // Guid.Empty matches no page's SettingsGuid, so the dialog opens at its first
                // page.
                Harness.Answering(() => ConsoleServices.Instance.OpenSettings(Guid.Empty), delegate (Form dialog)
                {
                    pages = dialog.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                    dialog.DialogResult = DialogResult.Cancel;
                });
                Assert.Equal(new[] { "Media Connect Controller", "Tab Reorderer", "Web Folders" }, pages);
            }
        });
    }

    [Fact]
    public void TheTabScrollerLeavesTheStripAndTheWheelScrollsItBothWays()
    {
        Harness.Ui(delegate
        {
            int removedOn = 0;
            // The body runs on the UI thread, so matching ids show the tab was removed on that
            // thread.
            using (MainForm console = OpenConsole((sender, e) => removedOn = Thread.CurrentThread.ManagedThreadId))
            {
                Assert.Equal(Thread.CurrentThread.ManagedThreadId, removedOn);
                // At 400 pixels the tabs overflow the strip, which gives the wheel something to
                // scroll; DoEvents lets the layout run first.
                console.Width = 400;
                Application.DoEvents();
                TabContainer strip = Strip(console);
                // The scroller must clear the strip's private tabButtons list as well as its
                // Controls.
                Assert.DoesNotContain(Harness.Field<List<TabButton>>(strip, "tabButtons"), tab => tab.TabHeaderText == "Tab Scroller");

                TabButton first = strip.Controls.OfType<TabButton>().First();
                int left = first.Left;
                // A delta of -120 is one wheel notch down, and one notch back must restore the
                // exact position.
                Harness.Raise(strip, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                Assert.True(first.Left < left);
                Harness.Raise(strip, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.Equal(left, first.Left);
            }
        });
    }

    /// <summary>Writes to both add-ins' trace logs, in an application domain whose .config turns the switches on.</summary>
    public class TraceWriter : MarshalByRefObject
    {
        /// <summary>
        /// The object is marshalled by reference, so this runs in the second domain and the
        /// switches read that domain's config.
        /// </summary>
        public void Write()
        {
            ScrollerTrace.WriteLine("Failure: {0}", "scroller");
            WebFoldersTrace.WriteLine("Failure: {0}", "web folders");
        }
    }

    [Fact]
    public void WithTheTraceSwitchesOnEachLogGetsTheStampedMessageAndTheCallersStack()
    {
        string[] logs = { Path.Combine(Application.StartupPath, "TabScrollerLog.txt"), Path.Combine(Application.StartupPath, "WebFolders4WhsLog.txt") };
        string config = Path.Combine(Harness.Folder, "trace.config");
        // A switch value of 1 is TraceLevel.Error, the lowest level at which TraceError is true.
        File.WriteAllText(config, "<configuration><system.diagnostics><switches>"
            + "<add name=\"TabScrollerTraceSwitch\" value=\"1\" /><add name=\"WebFolders4WHSTraceSwitch\" value=\"1\" />"
            + "</switches></system.diagnostics></configuration>");
        // Old logs go first so the reads below see only this run's lines; File.Delete does not
        // throw for a missing file.
        foreach (string log in logs)
        {
            File.Delete(log);
        }

        AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
        AppDomain domain = AppDomain.CreateDomain("trace", null, setup);
        try
        {
            ((TraceWriter)domain.CreateInstanceAndUnwrap(typeof(TraceWriter).Assembly.FullName, typeof(TraceWriter).FullName)).Write();
        }
        finally
        {
            AppDomain.Unload(domain);
        }

        string[] messages = { "scroller", "web folders" };
        for (int i = 0; i < logs.Length; i++)
        {
            string text = File.ReadAllText(logs[i]);
            // Deleting it shows that the log lets go of its file.
            File.Delete(logs[i]);
            Assert.Matches(@"^\[\d\d/\d\d/\d{4} \d\d:\d\d:\d\d\] Failure: " + messages[i], text);
            Assert.Contains("TraceWriter.Write", text);
        }
    }

    [Fact]
    public void WithTheTraceSwitchesOffTheTracesSaySoAndWriteNothing()
    {
        // The file checks hold in any test order, as the test above deletes both logs after
        // reading them.
        Assert.Equal(TraceLevel.Off, ScrollerTrace.Level);
        Assert.False(ScrollerTrace.TraceError);
        Assert.Equal(TraceLevel.Off, WebFoldersTrace.Level);
        Assert.False(WebFoldersTrace.TraceError);
        Assert.False(File.Exists(Path.Combine(Application.StartupPath, "TabScrollerLog.txt")));
        Assert.False(File.Exists(Path.Combine(Application.StartupPath, "WebFolders4WhsLog.txt")));
    }
}
