/*
 * Drives the Media Connect Controller add-in through a real console on the UI thread and checks
 * both what the rows show and what lands in the shares.txt data file. Each test opens the console
 * and selects the add-in's tab by raising its click handler. It then selects rows and presses
 * toolbar buttons, or opens the settings page through ConsoleServices.OpenSettings with a dialog
 * answerer. The last two tests call ShareManager and Common.PrintObject directly. The helpers find
 * controls by designer names such as fancyListView1 and consoleToolBar1, so renaming one of those
 * controls breaks every test that uses it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HomeServerConsole;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller;
using Xunit;

/// <summary>The Media Connect Controller's tab and settings page, and its helpers.</summary>
public class MediaConnectControllerTests
{
    public MediaConnectControllerTests()
    {
        // xUnit builds a new instance for each test, so every test starts from a freshly built
        // server and its data files instead of another test's changes.
        Harness.NewServer();
    }

    /// <summary>The add-in's tab, selected in the console as a click selects it.</summary>
    private static MainTabUserControl OpenTab(MainForm console)
    {
        TabButton tab = ConsoleTests.Strip(console).Controls.OfType<TabButton>().Single(t => t.TabHeaderText == "Media Connect Controller");
        // Raising the protected OnClick by reflection runs the handler a mouse click would run,
        // and DoEvents then lets the tab build its contents before TabContentsPanel is read.
        Harness.Raise(tab, "OnClick", EventArgs.Empty);
        Application.DoEvents();
        return (MainTabUserControl)tab.TabContentsPanel;
    }

    private static ListViewItem Select(MainTabUserControl tab, string share)
    {
        // Single throws unless exactly one row has that text, so a missing or duplicated share
        // fails the test here.
        ListViewItem row = Harness.Find<FancyListView>(tab, "fancyListView1").Items.Cast<ListViewItem>().Single(item => item.Text == share);
        row.Selected = true;
        // Pumping messages lets the list's selection handling update the toolbar and menu before
        // the caller checks them.
        Application.DoEvents();
        return row;
    }

    private static ToolStripItem ToolBarButton(MainTabUserControl tab, string name)
    {
        return Harness.Find<ConsoleToolBar>(tab, "consoleToolBar1").Items[name];
    }

    [Fact]
    public void EnableOnTheSelectedShareSwitchesTheShareAndItsRowAtOnce()
    {
        Harness.Ui(delegate
        {
            using (MainForm console = ConsoleTests.OpenConsole())
            {
                MainTabUserControl tab = OpenTab(console);
                Assert.Equal(new[] { "Alice", "Music", "Photos", "Public", "Software", "Videos" },
                    Harness.Find<FancyListView>(tab, "fancyListView1").Items.Cast<ListViewItem>().Select(item => item.Text));
                ListViewItem alice = Select(tab, "Alice");
                // The third column holds the share's status, and the first share starts disabled.
                Assert.Equal("Disabled", alice.SubItems[2].Text);

                ToolBarButton(tab, "enableToolBarButton").PerformClick();

                // The trailing True is the share's enabled field, checked in the file before the
                // row, to show that one click changes both.
                Assert.Contains("Alice|Personal folder for Alice|D:\\shares\\Alice||True", Harness.DataFile("shares.txt"));
                Assert.Equal("Enabled", alice.SubItems[2].Text);
            }
        });
    }

    [Fact]
    public void OnlyTheActionThatAppliesToTheSelectedShareIsOffered()
    {
        Harness.Ui(delegate
        {
            using (MainForm console = ConsoleTests.OpenConsole())
            {
                MainTabUserControl tab = OpenTab(console);
                ToolStripItem enable = ToolBarButton(tab, "enableToolBarButton");
                ToolStripItem disable = ToolBarButton(tab, "disableToolBarButton");
                RightClickMenu menu = Harness.Field<RightClickMenu>(tab, "rightClickMenu1");

                Select(tab, "Music");
                // The order is enable button, disable button, then the context menu's first and
                // second items, so an already enabled share offers only disable.
                Assert.Equal(new[] { false, true, false, true }, new[] { enable.Enabled, disable.Enabled, menu.Items[0].Enabled, menu.Items[1].Enabled });
                ListViewItem videos = Select(tab, "Videos");
                Assert.Equal(new[] { true, false, true, false }, new[] { enable.Enabled, disable.Enabled, menu.Items[0].Enabled, menu.Items[1].Enabled });

                // Clearing the selection must turn every action off and detach the context menu
                // from the list.
                videos.Selected = false;
                Application.DoEvents();
                Assert.Equal(new[] { false, false, false, false }, new[] { enable.Enabled, disable.Enabled, menu.Items[0].Enabled, menu.Items[1].Enabled });
                Assert.Null(Harness.Find<FancyListView>(tab, "fancyListView1").ContextMenuStrip);
            }
        });
    }

    [Fact]
    public void ATickedShareIsWrittenOnApplyAndAnUnchangedOneIsNot()
    {
        Harness.Ui(delegate
        {
            using (MainForm console = ConsoleTests.OpenConsole())
            {
                // Answering opens the settings dialog and hands the shown form to the delegate,
                // which closes it with Cancel after pressing Apply.
                Harness.Answering(() => ConsoleServices.Instance.OpenSettings(new Guid("02df45f0-74e3-4aaf-9df6-aaecfcf0056e")), delegate (Form dialog)
                {
                    SettingsTabUserControl page = Harness.Find<SettingsTabUserControl>(dialog, "SettingsTabUserControl");
                    MediaConnectItem[] rows = Harness.Find<ListBox>(page, "listBox1").Items.Cast<MediaConnectItem>().ToArray();
                    // Only the first two shares start with the Media Center flag set.
                    Assert.Equal(new[] { true, true, false, false, false, false }, rows.Select(row => row.WMCEnabled));
                    Button apply = dialog.Controls.OfType<Button>().Single(button => button.Text == "Apply");
                    Assert.False(apply.Enabled);

                    // Music changes behind the page's back: an unchanged row must not write it back.
                    string shares = Path.Combine(Harness.DataFolder, "shares.txt");
                    // Rewriting the file directly leaves the page holding a stale copy of the
                    // Music row.
                    File.WriteAllText(shares, File.ReadAllText(shares).Replace("Music|music|True", "Music|music|False"));
                    // Ticking the Videos checkbox marks only that row as changed, which is what
                    // enables Apply.
                    rows.Single(row => row.Share.Name == "Videos").Controls.OfType<CheckBox>().Single().Checked = true;
                    Assert.True(apply.Enabled);
                    apply.PerformClick();
                    dialog.DialogResult = DialogResult.Cancel;
                });

                string written = Harness.DataFile("shares.txt");
                Assert.Contains("D:\\shares\\Videos|videos|True", written);
                // Videos gains True while Music keeps False, so Apply rewrote the ticked row
                // alone.
                Assert.Contains("D:\\shares\\Music|music|False", written);
            }
        });
    }

    [Fact]
    public void WithNoConsoleFormThereAreNoShares()
    {
        // Outside OpenConsole there is no main form, and GetShares then gives an empty list
        // instead of throwing.
        Harness.Ui(() => Assert.Empty(ShareManager.GetShares()));
    }

    /// <summary>
    /// Gives PrintObject a null field, an array property and a getter that throws, so one object
    /// covers each kind of member it prints.
    /// </summary>
    private class Sample
    {
        public string Missing = null;

        public int[] Numbers
        {
            get { return new[] { 4, 2 }; }
        }

        public string Broken
        {
            get { throw new InvalidOperationException(); }
        }
    }

    [Fact]
    public void PrintObjectListsPropertiesArrayItemsAndFieldsAndNamesAThrowingGetter()
    {
        Assert.Equal("<null>", Common.PrintObject(null));
        // A null type argument also prints <null>, even when the object itself is real.
        Assert.Equal("<null>", Common.PrintObject(new Sample(), null));

        // With a depth of 1, the property line starts with one tab and each array item with two,
        // as the asserted text shows.
        string text = Common.PrintObject(new Sample(), typeof(Sample), 1);
        Assert.Contains("\tNumbers: System.Int32[]\r\n\t\t: 4\r\n\t\t: 2\r\n", text);
        // A throwing getter is reported by the reflection wrapper type rather than its
        // InvalidOperationException, and the listing still goes on to the remaining members.
        Assert.Contains("Broken: System.Reflection.TargetInvocationException\r\n", text);
        Assert.Contains("Missing: <null>\r\n", text);
    }
}
