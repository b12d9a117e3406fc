/*
 * Checks the footer of the settings pages of two add-ins, each of which carries its own copy of
 * the footer code. Each page is hosted in a form, its version label is read, and its contact
 * link's click handler is raised while console output is captured. The captured text is a mailto
 * link, with the add-in's name and version percent-encoded into its subject.
 */
using System.Windows.Forms;
using HomeServerConsole;
using Microsoft.HomeServer.Controls;
using Xunit;
using ReordererPage = Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.HomeServerSettingsExtender;
using WebFoldersPage = Microsoft.HomeServer.HomeServerConsoleTab.WebFolders4WHS.HomeServerSettingsExtender;

/// <summary>The footer of the settings pages, in both copies of the class.</summary>
public class SettingsFooterTests
{
    public SettingsFooterTests()
    {
        Harness.NewServer();
    }

    private static string ClickContact(Control page)
    {
        using (Harness.Host(page))
        {
            Assert.Equal("1.0.0.0", Harness.Find<PropertyPageTitleLabel>(page, "assemblyVersionLabel").Text);
            LinkLabel contact = Harness.Find<LinkLabel>(page, "contactTheAuthorLinkLabel");
            // The click event needs a real link from the label's Links collection, and the first
            // one is the only link the test uses.
            return Harness.Output(() => Harness.Raise(contact, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(contact.Links[0]))).Trim();
        }
    }

    [Fact]
    public void TheFooterShowsTheVersionAndItsLinkMailsTheAuthorThroughTheConsole()
    {
        Harness.Ui(delegate
        {
            using (MainForm console = ConsoleTests.OpenConsole())
            {
                // The subject carries each add-in's own name, so both copies of the footer are
                // checked separately.
                Assert.Equal("mailto:feedback@reorderer.example?subject=Tab%20Reorderer%20(v1.0.0.0)%20Feedback",
                    ClickContact(new ReordererPage(390, 410, ConsoleServices.Instance).TabControl));
                Assert.Equal("mailto:feedback@sample-vendor.example?subject=Web%20Folders%20(v1.0.0.0)%20Feedback",
                    ClickContact(new WebFoldersPage(390, 410, ConsoleServices.Instance).TabControl));
            }
        });
    }
}
