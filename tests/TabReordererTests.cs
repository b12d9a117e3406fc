/*
 * Exercises the Tab Reorderer settings page against the console's tab strip and its stored
 * settings. Each test opens the console, builds and hosts the page, then selects rows, clicks
 * buttons and calls Commit. Commit stores each visible tab's position under its header text, with
 * the line break and doubled ampersand as the console holds them. It also stores ignored tabs
 * under one setting, and it raises a restart prompt. A reopened console then shows the saved
 * order.
 */
using System.Linq;
using System.Windows.Forms;
using HomeServerConsole;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer;
using Xunit;

/// <summary>The Tab Reorderer's settings page, in a form beside the open console.</summary>
public class TabReordererTests
{
    public TabReordererTests()
    {
        Harness.NewServer();
    }

    private static string[] Names(Control page, string list)
    {
        return Harness.Find<FancyListView>(page, list).Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
    }

    private static void Select(Control page, int index)
    {
        // Selecting a row and pumping messages lets the page enable or disable its move buttons
        // for that row.
        Harness.Find<FancyListView>(page, "visibleTabsFancyListView").Items[index].Selected = true;
        Application.DoEvents();
    }

    private static void Select(Control page, string name)
    {
        // IndexOf gives -1 for an unknown name, which makes the indexer throw, so a wrong name
        // fails here.
        Select(page, System.Array.IndexOf(Names(page, "visibleTabsFancyListView"), name));
    }

    private static void Click(Control page, string button)
    {
        // Raising OnClick skips the button's Enabled check, so even a disabled button reaches its
        // handler, and one test relies on this to show that disabled moves do nothing.
        Harness.Raise(Harness.Find<QButton>(page, button), "OnClick", System.EventArgs.Empty);
    }

    /// <summary>Runs the test with the console open and the page, built as the console builds it, shown.</summary>
    private static void WithPage(System.Action<HomeServerSettingsExtender, Control> test)
    {
        Harness.Ui(delegate
        {
            using (MainForm console = ConsoleTests.OpenConsole())
            {
                HomeServerSettingsExtender extender = new HomeServerSettingsExtender(390, 410, ConsoleServices.Instance);
                // Hosting gives the page a window so its handlers run as they would on screen, and
                // disposing the host closes it before the console.
                using (Harness.Host(extender.TabControl))
                {
                    test(extender, extender.TabControl);
                }
            }
        });
    }

    [Fact]
    public void AMovedTabIsSavedInTheConsolesConfigAndTheConsoleShowsTheNewOrder()
    {
        WithPage(delegate (HomeServerSettingsExtender extender, Control page)
        {
            Assert.Equal(new[] { "Computers & Backup", "User Accounts", "Shared Folders", "Server Storage", "Media Connect Controller", "Web Folders" },
                Names(page, "visibleTabsFancyListView"));
            Select(page, 0);
            Harness.Find<QButton>(page, "moveDownButton").PerformClick();
            // Moving the first tab down swaps it with the second.
            Assert.Equal(new[] { "User Accounts", "Computers & Backup" }, Names(page, "visibleTabsFancyListView").Take(2));

            // Commit shows a single restart dialog, answered No, and Answering returns the shown
            // dialog's title.
            Assert.Equal(new[] { "Console Restart Required" }, Harness.Answering(() => extender.Commit(), Harness.Answer(DialogResult.No)));

            // Visible tabs are numbered from 33 in list order, so the swapped pair get 33 and 34
            // and the sixth tab, Web Folders, gets 38.
            Assert.Equal("33", Harness.Setting("User\nAccounts"));
            Assert.Equal("34", Harness.Setting("Computers\n&& Backup"));
            Assert.Equal("38", Harness.Setting("Web Folders"));
            // The ignored-tabs setting is written even when nothing is ignored.
            Assert.Equal("", Harness.Setting("Tab Reorderer Ignored Tabs"));
        });
        Harness.Ui(delegate
        {
            using (MainForm console = ConsoleTests.OpenConsole())
            {
                // A second console reads the saved positions, so the swapped pair now lead the
                // strip.
                Assert.Equal(new[] { "User\nAccounts", "Computers\n&& Backup", "Shared\nFolders" }, ConsoleTests.Headers(console).Take(3));
            }
        });
    }

    [Fact]
    public void ThePageListsConfiguredTabsThatAreNotRunningButNotIgnoredOnesOrOnesStoredAsOne()
    {
        // A configured tab with no running add-in, a tab stored at position 1 and one ignored tab
        // are all set before the page loads.
        Harness.SetSetting("Old\nTab", "40");
        Harness.SetSetting("Shared\nFolders", "1");
        Harness.SetSetting("Tab Reorderer Ignored Tabs", "User\nAccounts");
        WithPage(delegate (HomeServerSettingsExtender extender, Control page)
        {
            // Old Tab is listed last, with its line break shown as a space, while Shared Folders,
            // stored as 1, and the ignored User Accounts are left out.
            Assert.Equal(new[] { "Computers & Backup", "Server Storage", "Media Connect Controller", "Web Folders", "Old Tab" },
                Names(page, "visibleTabsFancyListView"));
            // Index 1 of the page's tab control is the ignored-tabs page.
            Harness.Find<CustomTabControl>(page, "customTabControl1").SelectedIndex = 1;
            Assert.Equal(new[] { "User Accounts" }, Names(page, "hiddenTabsFancyListView"));
        });
    }

    [Fact]
    public void IgnoreRestoreAndDeleteTakeEffectOnApply()
    {
        Harness.SetSetting("Server\nStorage", "36");
        WithPage(delegate (HomeServerSettingsExtender extender, Control page)
        {
            // Server Storage's stored position puts it last in the console and on the page.
            Assert.Equal("Server Storage", Names(page, "visibleTabsFancyListView").Last());
            Select(page, "Server Storage");
            // Delete drops the row, and its stored position on Commit, while notATab moves a row
            // onto the ignored page.
            Click(page, "deleteButton");
            Select(page, "Web Folders");
            Click(page, "notATab");
            Select(page, "Computers & Backup");
            Click(page, "notATab");
            Assert.Equal(new[] { "User Accounts", "Shared Folders", "Media Connect Controller" }, Names(page, "visibleTabsFancyListView"));

            // Computers & Backup comes back from the Ignored page to the end of the list.
            Harness.Find<CustomTabControl>(page, "customTabControl1").SelectedIndex = 1;
            Assert.Equal(new[] { "Web Folders", "Computers & Backup" }, Names(page, "hiddenTabsFancyListView"));
            Harness.Find<FancyListView>(page, "hiddenTabsFancyListView").Items[1].Selected = true;
            Click(page, "restoreButton");
            Assert.Equal("Computers & Backup", Names(page, "visibleTabsFancyListView").Last());

            Harness.Answering(() => extender.Commit(), Harness.Answer(DialogResult.No));
            // Deleted and ignored tabs both lose their stored positions.
            Assert.Null(Harness.Setting("Server\nStorage"));
            Assert.Null(Harness.Setting("Web Folders"));
            Assert.Equal("Web Folders", Harness.Setting("Tab Reorderer Ignored Tabs"));
            // The four visible tabs are numbered from 33, so the last one, Computers & Backup,
            // gets 36.
            Assert.Equal("36", Harness.Setting("Computers\n&& Backup"));
        });
    }

    [Fact]
    public void TheEndTabsDoNotMovePastTheEndsAndASecondApplyWritesNothing()
    {
        WithPage(delegate (HomeServerSettingsExtender extender, Control page)
        {
            string[] order = Names(page, "visibleTabsFancyListView");
            Select(page, 0);
            // The first row cannot move up and the last cannot move down, and the raised clicks
            // below must leave the order unchanged.
            Assert.False(Harness.Find<QButton>(page, "moveUpButton").Enabled);
            Click(page, "moveUpButton");
            Select(page, order.Length - 1);
            Assert.False(Harness.Find<QButton>(page, "moveDownButton").Enabled);
            Click(page, "moveDownButton");
            Assert.Equal(order, Names(page, "visibleTabsFancyListView"));

            Harness.Answering(() => extender.Commit(), Harness.Answer(DialogResult.No));
            // The value is changed behind the page after the first Commit, so a second Commit with
            // no changes must ask nothing and keep the 99.
            Harness.SetSetting("Web Folders", "99");
            Harness.Answering(() => extender.Commit());
            Assert.Equal("99", Harness.Setting("Web Folders"));
        });
    }
}
