/*
 * Tests the Web Folders add-in's console tab, which lists shares with their web status and adds or
 * removes links under a DFS root. It also tests the setup page, which creates or removes the root
 * share and folder, and the helpers for links, URLs, error names, name validation and object
 * printing. Tab tests open the console at the add-in's tab and press Refresh while answering any
 * dialog it raises. They then read rows through their status column and image key. DFS state is
 * checked through a Dfs instance, and the links the add-in made are tracked in the shared
 * MainSettings.Instance, which setup and the link actions update.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrendanGrant.WebFolders4WHS;
using HomeServerConsole;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS;
using WebFolders4WHS;
using Xunit;
using Win32IOErrors = Microsoft.HomeServer.Controls.ConsoleServices.Win32IOErrors;

/// <summary>The Web Folders tab and setup page, over the network API stand-in.</summary>
public class WebFoldersTests
{
    /// <summary>
    /// This is the UNC prefix of this machine, used to build the full link paths that Dfs returns.
    /// </summary>
    private static readonly string Server = @"\\" + Environment.MachineName + @"\";
    /// <summary>
    /// Tests create roots and links on this Dfs before opening the console, then read the results
    /// back from it.
    /// </summary>
    private Dfs dfs = new Dfs();

    public WebFoldersTests()
    {
        Harness.NewServer();
    }

    /// <summary>The console open at the add-in's tab, listed again by its Refresh button.</summary>
    private static void WithTab(Action<MainTabControl, ToolStrip, FancyListView> test, params Action<Form>[] answers)
    {
        Harness.Ui(delegate
        {
            using (MainForm console = ConsoleTests.OpenConsole())
            {
                TabButton tab = ConsoleTests.Strip(console).Controls.OfType<TabButton>().Single(t => t.TabHeaderText == "Web Folders");
                Harness.Raise(tab, "OnClick", EventArgs.Empty);
                Application.DoEvents();
                MainTabControl control = (MainTabControl)tab.TabContentsPanel;
                ToolStrip toolBar = Harness.Find<ConsoleToolBar>(control, "consoleToolBar");
                // Refresh lists the rows again after the test's setup, and the answers handle any
                // dialog it raises, such as the not-configured notice.
                Harness.Answering(() => toolBar.Items["refreshConsoleToolBarButton"].PerformClick(), answers);
                test(control, toolBar, Harness.Find<FancyListView>(control, "fancyListView1"));
            }
        });
    }

    private static ListViewItem Row(FancyListView list, string name)
    {
        // SingleOrDefault returns null for a share with no row, and one test relies on that to
        // show a dropped link.
        return list.Items.Cast<ListViewItem>().SingleOrDefault(item => item.Text == name);
    }

    [Fact]
    public void AddLinksTheSelectedShareUnderTheRootOpenOpensItAndRemoveDeletesIt()
    {
        Assert.True(dfs.CreateRoot("Public"));
        // HasBeenSetup is set here, whereas the next test leaves it unset and so must answer the
        // Add-in not configured notice on Refresh.
        MainSettings.Instance.HasBeenSetup = true;
        MainSettings.Instance.WebFolder = "remote";
        WithTab(delegate (MainTabControl control, ToolStrip toolBar, FancyListView list)
        {
            ListViewItem music = Row(list, "Music");
            music.Selected = true;
            Application.DoEvents();
            toolBar.Items["enableConsoleToolBarButton"].PerformClick();
            // Enabling creates one link, named after the share, under the Public root and records
            // the share's name as a link the add-in made.
            Assert.Equal(new[] { Server + @"Public\Music" }, dfs.GetLinks("Public"));
            Assert.Equal(new[] { "Music" }, MainSettings.Instance.CreatedLinks);
            Assert.Equal("Web Enabled", music.SubItems[2].Text);

            string output = Harness.Output(() => Harness.Field<ToolStripMenuItem>(control, "launchToolStripMenuItem").PerformClick());
            // Launch prints the URL it opens, made of the https host, the web folder name and the
            // share name.
            Assert.Equal("https://" + Environment.MachineName + "/remote/Music", output.Trim());

            toolBar.Items["disableConsoleToolBarButton"].PerformClick();
            // Disabling removes both the DFS link and its record.
            Assert.Empty(dfs.GetLinks("Public"));
            Assert.Empty(MainSettings.Instance.CreatedLinks);
            Assert.Equal("Local Only", music.SubItems[2].Text);
        });
    }

    [Fact]
    public void TheListShowsOwnExternalAndLocalRowsWithTheirIconsAndDropsOwnLinksWhoseShareIsGone()
    {
        Assert.True(dfs.CreateRoot("Public"));
        foreach (string link in new[] { "Music", "Gone", "Elsewhere" })
        {
            // Three links exist, but only two of them are recorded as the add-in's own.
            Assert.True(dfs.CreateLink("Public", link, link));
        }
        MainSettings.Instance.AddLink("Music");
        MainSettings.Instance.AddLink("Gone");

        WithTab(delegate (MainTabControl control, ToolStrip toolBar, FancyListView list)
        {
            Assert.Equal("Web Enabled", Row(list, "Music").SubItems[2].Text);
            Assert.Equal("music", Row(list, "Music").ImageKey);
            Assert.Equal("Local Only", Row(list, "Alice").SubItems[2].Text);
            // A share without a link shows Local Only with the none image key, while a linked
            // share uses its own key.
            Assert.Equal("none", Row(list, "Alice").ImageKey);
            Assert.Equal("Web Enabled (External)", Row(list, "Elsewhere").SubItems[2].Text);
            // Gone is a recorded link whose share is gone, so Refresh deletes its link and record
            // and shows no row. Elsewhere has no record, so it is shown as external and left in
            // place.
            Assert.Null(Row(list, "Gone"));
            Assert.Equal(new[] { Server + @"Public\Music", Server + @"Public\Elsewhere" }, dfs.GetLinks("Public"));
            Assert.Equal(new[] { "Music" }, MainSettings.Instance.CreatedLinks);
        }, delegate (Form notice)
        {
            Assert.Equal("Add-in not configured", notice.Text);
            notice.DialogResult = DialogResult.OK;
        });
    }

    private static void WithSetupPage(Action<Control> test)
    {
        Harness.Ui(delegate
        {
            using (MainForm console = ConsoleTests.OpenConsole())
            {
                HomeServerSettingsExtender extender = new HomeServerSettingsExtender(390, 410, ConsoleServices.Instance);
                using (Harness.Host(extender.TabControl))
                {
                    test(extender.TabControl);
                }
            }
        });
    }

    /// <summary>
    /// Answers the web-name dialog by typing remote and accepting it.
    /// </summary>
    private static readonly Action<Form> NameRemote = delegate (Form dialog)
    {
        ((WebNameDialog)dialog).DirectoryName = "remote";
        dialog.DialogResult = DialogResult.OK;
    };

    [Fact]
    public void SetupMakesTheRootShareAndWebFolderAndRemoveUndoesIt()
    {
        string folder = Path.Combine(Application.StartupPath, "WebFolders");
        WithSetupPage(delegate (Control page)
        {
            // Setup first asks for agreement, answered Yes, then for the web folder name.
            Harness.Answering(() => Harness.Find<QButton>(page, "setupButton").PerformClick(), Harness.Answer(DialogResult.Yes), NameRemote);
            Assert.Equal("WebFolders", dfs.FindRoot());
            Assert.True(WindowsShare.ShareExists("WebFolders"));
            // CreateShare returns false for another share name over the root's folder.
            Assert.False(WindowsShare.CreateShare(null, folder, "WebFolders2"));
            Assert.True(Directory.Exists(folder));
            Assert.True(MainSettings.Instance.HasBeenSetup);
            Assert.True(MainSettings.Instance.WarningAgreedTo);
            Assert.Equal("remote", MainSettings.Instance.WebFolder);
            // OriginalSettings remembers the name of the root that setup created.
            Assert.Equal("WebFolders", OriginalSettings.Instance.DfsRoot);
            Assert.False(OriginalSettings.Instance.LeaveDfsRoot);

            Harness.Answering(() => Harness.Find<QButton>(page, "removeButton").PerformClick(), Harness.Answer(DialogResult.Yes));
            // Remove, confirmed with Yes, deletes the root and share and clears the setup state,
            // but the folder stays, so the test deletes it afterwards.
            Assert.Equal("", dfs.FindRoot());
            Assert.False(WindowsShare.ShareExists("WebFolders"));
            Assert.False(MainSettings.Instance.HasBeenSetup);
            Assert.Equal("", MainSettings.Instance.WebFolder);
        });
        Directory.Delete(folder);
    }

    [Fact]
    public void SetupEndsWhenNoRootCanBeMade()
    {
        // A file where the root's folder would go leaves no folder to share.
        string blocker = Path.Combine(Application.StartupPath, "WebFolders");
        File.WriteAllText(blocker, "");
        try
        {
            WithSetupPage(delegate (Control page)
            {
                // After agreement and the name, setup reports its failure in a dialog answered OK
                // and leaves nothing set up.
                Harness.Answering(() => Harness.Find<QButton>(page, "setupButton").PerformClick(),
                    Harness.Answer(DialogResult.Yes), NameRemote, Harness.Answer(DialogResult.OK));
                Assert.Equal("", dfs.FindRoot());
                Assert.False(MainSettings.Instance.HasBeenSetup);
                Assert.Equal("", MainSettings.Instance.WebFolder);
            });
        }
        finally
        {
            // The finally block removes the blocking file even when an assertion fails, so later
            // tests can still make the folder.
            File.Delete(blocker);
        }
    }

    [Fact]
    public void CreatedLinksAreKeptOnceEachAndRemovingAMissingOneChangesNothing()
    {
        Assert.Empty(MainSettings.Instance.CreatedLinks);
        MainSettings.Instance.AddLink("Music");
        // A repeated add is ignored, and names keep the order in which they were first added.
        MainSettings.Instance.AddLink("Music");
        MainSettings.Instance.AddLink("Photos");
        Assert.Equal(new[] { "Music", "Photos" }, MainSettings.Instance.CreatedLinks);
        // Removing a name that was never recorded changes nothing.
        MainSettings.Instance.RemoveLink("Videos");
        MainSettings.Instance.RemoveLink("Music");
        Assert.Equal(new[] { "Photos" }, MainSettings.Instance.CreatedLinks);
        MainSettings.Instance.RemoveLink("Photos");
        Assert.Empty(MainSettings.Instance.CreatedLinks);
    }

    [Fact]
    public void TheUrlTakesTheConsolesDomainElseTheServersName()
    {
        // With no DomainName setting, the machine name becomes the host.
        Assert.Equal("https://" + Environment.MachineName + "/", Common.GetUrl());
        Harness.SetSetting("DomainName", "home.example");
        Assert.Equal("https://home.example/", Common.GetUrl());
        // A domain given as a full URL is not prefixed again, and in each case shown the result
        // ends in one slash.
        Harness.SetSetting("DomainName", "https://home.example/");
        Assert.Equal("https://home.example/", Common.GetUrl());
    }

    [Fact]
    public void ErrorNamesComeFromTheWin32CodesThenTheNetworkCodes()
    {
        Assert.Equal("ERROR_FILE_EXISTS", Common.GetError(Win32IOErrors.ERROR_FILE_EXISTS));
        // A code missing from the Win32 names is looked up among the network names, and one found
        // in neither gives <Unknown Error>.
        Assert.Equal("NERR_DuplicateShare", Common.GetError((Win32IOErrors)2118));
        Assert.Equal("<Unknown Error>", Common.GetError((Win32IOErrors)9999));
    }

    [Fact]
    public void LinksLeaveOutTheRootThatIsListedWithThem()
    {
        Assert.True(dfs.CreateRoot("Public"));
        Assert.True(dfs.CreateLink("Public", "Music", "Music"));
        // GetLinksAndRoot lists the root path first and GetLinks leaves it out, while a link's
        // name is not taken as a root and FindRoot finds Public.
        Assert.Equal(new[] { Server + "Public", Server + @"Public\Music" }, dfs.GetLinksAndRoot("Public"));
        Assert.Equal(new[] { Server + @"Public\Music" }, dfs.GetLinks("Public"));
        Assert.False(dfs.IsShareRoot("Music"));
        Assert.Equal("Public", dfs.FindRoot());
    }

    [Fact]
    public void TheWebNameTakesLettersDigitsSpacesAndHyphensOnly()
    {
        Harness.Ui(delegate
        {
            using (WebNameDialog dialog = new WebNameDialog())
            {
                dialog.Show();
                dialog.DirectoryName = "my/files";
                // A slash fails validation.
                Assert.False(dialog.ValidateChildren());
                dialog.DirectoryName = " My files-2 ";
                Assert.True(dialog.ValidateChildren());
                // Validation trims surrounding spaces but keeps the inner space and the hyphen.
                Assert.Equal("My files-2", dialog.DirectoryName);
            }
        });
    }

    [Fact]
    public void PrintObjectListsPropertiesThenFields()
    {
        Assert.Equal("<null>", BrendanGrant.WebFolders4WHS.Common.PrintObject(null));
        // This PrintObject puts properties before fields with one member per line, ending each
        // line with a bare newline rather than the other copy's tabs and \r\n.
        Assert.Equal("LinkName: l\nComment: c\nShareName: s\nOnline: True\nNone: <none>\n",
            BrendanGrant.WebFolders4WHS.Common.PrintObject(new LinkInfo("l", "c", "s", true)));
        // For a string it lists the Length property and then the static Empty field, which prints
        // as nothing.
        Assert.Equal("Length: 2\nEmpty: \n", BrendanGrant.WebFolders4WHS.Common.PrintObject("ab"));
    }
}
