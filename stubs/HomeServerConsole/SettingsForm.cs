// Stand-in for the Home Server Console: its settings dialog, a list of the add-ins' pages with
// Apply, OK and Cancel.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.HomeServer.Extensibility;

namespace HomeServerConsole
{
    internal class SettingsForm : Form
    {
        private List<IConsoleTab> pages;
        private ListView pageList = new ListView();
        private Panel pagePanel = new Panel();
        private Button applyButton = new Button();

        internal SettingsForm(List<IConsoleTab> pages, Guid settingsGuid)
        {
            this.pages = pages;
            Text = "Settings";
            Font = MainForm.DesignFont;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(180 + MainForm.SettingsPageSize.Width + 20, MainForm.SettingsPageSize.Height + 50);

            ImageList images = new ImageList();
            images.ImageSize = new Size(32, 32);
            images.ColorDepth = ColorDepth.Depth32Bit;
            pageList.SmallImageList = images;
            pageList.View = View.Details;
            pageList.HeaderStyle = ColumnHeaderStyle.None;
            pageList.Columns.Add("", 170);
            pageList.FullRowSelect = true;
            pageList.MultiSelect = false;
            pageList.HideSelection = false;
            pageList.SetBounds(5, 5, 170, MainForm.SettingsPageSize.Height);
            foreach (IConsoleTab page in pages)
            {
                images.Images.Add(page.TabImage);
                pageList.Items.Add(new ListViewItem(page.TabText, images.Images.Count - 1));
            }
            pageList.SelectedIndexChanged += delegate { if (pageList.SelectedIndices.Count == 1) ShowPage(pages[pageList.SelectedIndices[0]]); };
            pagePanel.SetBounds(185, 5, MainForm.SettingsPageSize.Width, MainForm.SettingsPageSize.Height);

            Button okButton = new Button();
            Button cancelButton = new Button();
            okButton.Text = "OK";
            cancelButton.Text = "Cancel";
            applyButton.Text = "Apply";
            applyButton.Enabled = false;
            int y = MainForm.SettingsPageSize.Height + 15;
            okButton.SetBounds(ClientSize.Width - 255, y, 75, 25);
            cancelButton.SetBounds(ClientSize.Width - 170, y, 75, 25);
            applyButton.SetBounds(ClientSize.Width - 85, y, 75, 25);
            okButton.Click += delegate { Commit(); DialogResult = DialogResult.OK; };
            cancelButton.Click += delegate { DialogResult = DialogResult.Cancel; };
            applyButton.Click += delegate { Commit(); applyButton.Enabled = false; };
            CancelButton = cancelButton;
            Controls.AddRange(new Control[] { pageList, pagePanel, okButton, cancelButton, applyButton });

            int selected = Math.Max(0, pages.FindIndex(page => page.SettingsGuid == settingsGuid));
            if (pages.Count > 0)
            {
                pageList.Items[selected].Selected = true;
                ShowPage(pages[selected]);
            }
        }

        internal void EnableApply()
        {
            applyButton.Enabled = true;
        }

        private void ShowPage(IConsoleTab page)
        {
            pagePanel.Controls.Clear();
            page.TabControl.Dock = DockStyle.Fill;
            pagePanel.Controls.Add(page.TabControl);
        }

        private void Commit()
        {
            foreach (IConsoleTab page in pages)
            {
                ((ISettingsTab)page).Commit();
            }
        }

        /// <summary>The pages live as long as the console: they leave the dialog before it is disposed.</summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            pagePanel.Controls.Clear();
            base.OnFormClosed(e);
        }
    }
}
