// Stand-in for the Home Server Console's control library: plain subclasses of the Windows Forms
// controls, with the properties that the add-ins' designers set.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.HomeServer.Controls
{
    public class QButton : Button
    {
        public Color DisabledForeColor { get; set; }
        public bool IsHovered { get; set; }
        public bool IsPressed { get; set; }
        public int Margins { get; set; }
    }

    /// <summary>A tool bar in the console's dark blue, under its white button texts.</summary>
    public class ConsoleToolBar : ToolStrip
    {
        public ConsoleToolBar()
        {
            BackColor = Color.FromArgb(40, 80, 130);
        }
    }

    public class ConsoleToolBarButton : ToolStripButton { }

    public class RightClickMenu : ContextMenuStrip { }

    public class RightClickMenuItem : ToolStripMenuItem { }

    public class WizardPageFieldLabel : Label { }

    public class PropertyPageTitleLabel : Label { }

    public class WizardPageTextBox : TextBox { }

    public class ConsoleSubForm : Form { }

    public static class CommonSettings
    {
        public static Color PropertyPageStdBackColor
        {
            get { return Color.White; }
        }
    }

    /// <summary>A panel with a header line at its top.</summary>
    public class LineBox : Panel
    {
        private Label header = new Label();

        public LineBox()
        {
            header.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            header.Location = new Point(0, 0);
            header.AutoSize = true;
            Controls.Add(header);
        }

        public Label Header
        {
            get { return header; }
        }
    }

    /// <summary>A tab control that draws its own tab headers in the given colours.</summary>
    public class CustomTabControl : TabControl
    {
        public Color HeaderColor { get; set; }
        public Font HeaderFont { get; set; }
        public Color HeaderForeColor { get; set; }
        public Color TabHeaderColor { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            bool selected = e.Index == SelectedIndex;
            using (Brush back = new SolidBrush(selected ? HeaderColor : TabHeaderColor))
            using (Brush fore = new SolidBrush(HeaderForeColor))
            {
                e.Graphics.FillRectangle(back, e.Bounds);
                e.Graphics.DrawString(TabPages[e.Index].Text, HeaderFont ?? Font, fore, e.Bounds.X + 4, e.Bounds.Y + 4);
            }
            base.OnDrawItem(e);
        }
    }

    /// <summary>A balloon tip shown beside a control.</summary>
    public class MessageBubble
    {
        private ToolTip toolTip;
        private Control control;

        public void Show(Control control, ToolTipIcon icon, string title, string text, int initialDelay, int duration)
        {
            this.control = control;
            toolTip = new ToolTip();
            toolTip.IsBalloon = true;
            toolTip.ToolTipIcon = icon;
            toolTip.ToolTipTitle = title;
            toolTip.InitialDelay = initialDelay;
            toolTip.Show(text, control, 0, control.Height, duration);
        }

        public void Hide()
        {
            if (toolTip != null)
            {
                toolTip.Hide(control);
                toolTip.Dispose();
                toolTip = null;
            }
        }
    }

    public static class QMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
