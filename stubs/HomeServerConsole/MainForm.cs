// Stand-in for the Home Server Console: its main form, which loads the add-ins beside it, shows
// their tabs in the order of its .config and opens the settings dialog.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.HomeServer.Common.Client;
using Microsoft.HomeServer.Controls;
using Microsoft.HomeServer.Extensibility;

namespace HomeServerConsole
{
    public class MainForm : Form
    {
        internal static readonly Size TabSize = new Size(750, 422);
        internal static readonly Size SettingsPageSize = new Size(390, 410);

        /// <summary>
        /// Measures 6x13 on Mono with Debian's fonts, as the add-ins' designers assume, so that
        /// their layouts are not scaled.
        /// </summary>
        internal static readonly Font DesignFont = new Font("Microsoft Sans Serif", 7.5F);

        private StatusBarStrip statusBar = new StatusBarStrip();
        private TabContainer tabContainer = new TabContainer();
        private TabHealthButton healthButton = new TabHealthButton();
        private QButton settingsButton = new QButton();
        private QButton helpButton = new QButton();
        private BorderedPanel contentsPanel = new BorderedPanel();
        private List<IConsoleTab> settingsPages = new List<IConsoleTab>();
        private SettingsForm settingsForm;

        public MainForm()
        {
            ConsoleServices.Instance = new ConsoleServices(this);
            Text = "Home Server Console";
            Font = DesignFont;
            ClientSize = new Size(TabSize.Width + 10, TabSize.Height + 110);

            healthButton.Text = "Network healthy";
            healthButton.SetBounds(4, 4, 130, 24);
            settingsButton.Text = "Settings";
            settingsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            settingsButton.SetBounds(ClientSize.Width - 160, 4, 75, 24);
            settingsButton.Click += delegate { OpenSettings(Guid.Empty); };
            helpButton.Text = "Help";
            helpButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            helpButton.SetBounds(ClientSize.Width - 80, 4, 75, 24);
            tabContainer.SetBounds(0, 32, ClientSize.Width, TabContainer.StripHeight);
            tabContainer.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            contentsPanel.SetBounds(0, 32 + TabContainer.StripHeight, ClientSize.Width, TabSize.Height + 4);
            contentsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            statusBar.Items.Add("Home Server Console stand-in");
            Controls.AddRange(new Control[] { contentsPanel, tabContainer, healthButton, settingsButton, helpButton, statusBar });

            List<TabButton> tabs = new List<TabButton>();
            tabs.Add(new TabButton("Computers\n&& Backup", new Bitmap(32, 32), new UserControl()));
            tabs.Add(new TabButton("User\nAccounts", new Bitmap(32, 32), new UserControl()));
            tabs.Add(new TabButton("Shared\nFolders", CommonImages.SharedFolderIcon32x32, SharedFoldersPanel()));
            tabs.Add(new TabButton("Server\nStorage", new Bitmap(32, 32), new UserControl()));
            LoadAddIns(tabs);

            KeyValueConfigurationCollection order = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
            for (int i = 0; i < tabs.Count; i++)
            {
                tabs[i].TabIndex = Position(order, tabs[i].TabHeaderText, i) + 1;
            }
            foreach (TabButton tab in tabs.OrderBy(tab => tab.TabIndex))
            {
                tabContainer.AddTab(tab);
            }
            tabContainer.SelectedTabChanged += delegate { ShowTab(tabContainer.SelectedTab); };
            tabContainer.SelectTab(tabContainer.Controls.OfType<TabButton>().First());
        }

        private static int Position(KeyValueConfigurationCollection order, string headerText, int loadIndex)
        {
            int position;
            return order[headerText] != null && int.TryParse(order[headerText].Value, out position) ? position : loadIndex;
        }

        private static Panel SharedFoldersPanel()
        {
            FancyListView list = new FancyListView();
            list.View = View.Details;
            list.FullRowSelect = true;
            list.OwnerDraw = true;
            list.Dock = DockStyle.Fill;
            list.Columns.Add("Name", 200);
            list.Columns.Add("Description", 400);
            foreach (string[] fields in ServerState.ReadShares())
            {
                ListViewItem item = new ListViewItem(new string[] { fields[0], fields[1] });
                item.Tag = new UIExposedShare(fields[0], fields[1], fields[3], bool.Parse(fields[4]));
                list.Items.Add(item);
            }
            Panel panel = new Panel();
            panel.Controls.Add(list);
            return panel;
        }

        /// <summary>Creates the extenders of every HomeServerConsoleTab.*.dll beside the console.</summary>
        private void LoadAddIns(List<TabButton> tabs)
        {
            string folder = Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
            foreach (string file in Directory.GetFiles(folder, "HomeServerConsoleTab.*.dll").OrderBy(file => file))
            {
                try
                {
                    string name = Path.GetFileNameWithoutExtension(file);
                    Assembly assembly = Assembly.Load(name);
                    Type tabType = assembly.GetType("Microsoft.HomeServer." + name + ".HomeServerTabExtender");
                    Type settingsType = assembly.GetType("Microsoft.HomeServer." + name + ".HomeServerSettingsExtender");
                    if (tabType != null)
                    {
                        IConsoleTab tab = (IConsoleTab)Activator.CreateInstance(tabType, TabSize.Width, TabSize.Height, ConsoleServices.Instance);
                        tabs.Add(new TabButton(tab.TabText, tab.TabImage, tab.TabControl));
                    }
                    if (settingsType != null)
                    {
                        settingsPages.Add((IConsoleTab)Activator.CreateInstance(settingsType, SettingsPageSize.Width, SettingsPageSize.Height, ConsoleServices.Instance));
                    }
                }
                catch (Exception error)
                {
                    Console.Error.WriteLine("Add-in {0} not loaded: {1}", file, error);
                }
            }
        }

        private void ShowTab(TabButton tab)
        {
            contentsPanel.Controls.Clear();
            tab.TabContentsPanel.Dock = DockStyle.Fill;
            contentsPanel.Controls.Add(tab.TabContentsPanel);
        }

        /// <summary>Shows the settings dialog, at the page of the given SettingsGuid where there is one.</summary>
        internal void OpenSettings(Guid settingsGuid)
        {
            using (settingsForm = new SettingsForm(settingsPages, settingsGuid))
            {
                settingsForm.ShowDialog(this);
            }
            settingsForm = null;

            // A page that called Application.Exit has closed the console; Mono then leaves the
            // console's own message loop running, so the console ends here.
            if (IsDisposed)
            {
                Environment.Exit(0);
            }
        }

        internal void EnableSettingsApply()
        {
            if (settingsForm != null)
            {
                settingsForm.EnableApply();
            }
        }
    }
}
