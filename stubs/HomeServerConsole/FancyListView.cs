// Stand-in for the Home Server Console's list view: it draws its own headers, rows and image
// sub-items, since the add-ins set OwnerDraw.
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.HomeServer.Controls
{
    public class FancyListView : ListView
    {
        /// <summary>A sub-item that shows an image of the list's SmallImageList before its text.</summary>
        public class ImageSubItem : ListViewItem.ListViewSubItem
        {
            public int ImageIndex { get; set; }
        }

        public ImageList BitmapList { get; set; }

        public static ListViewItem.ListViewSubItem AddSubItem(string text, int imageIndex)
        {
            ImageSubItem subItem = new ImageSubItem();
            subItem.Text = text;
            subItem.ImageIndex = imageIndex;
            return subItem;
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.Control, e.Bounds);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, e.Bounds.X, e.Bounds.Y, e.Bounds.Width - 1, e.Bounds.Height - 1);
            TextRenderer.DrawText(e.Graphics, e.Header.Text, SystemFonts.DefaultFont, e.Bounds, SystemColors.ControlText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In the details view each cell is drawn by OnDrawSubItem.
            if (View != View.Details)
            {
                e.DrawDefault = true;
            }
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            bool selected = e.Item.Selected;
            e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : SystemBrushes.Window, e.Bounds);

            int imageIndex = -1;
            if (e.ColumnIndex == 0)
            {
                imageIndex = e.Item.ImageIndex >= 0 || SmallImageList == null ? e.Item.ImageIndex : SmallImageList.Images.IndexOfKey(e.Item.ImageKey);
            }
            else if (e.SubItem is ImageSubItem)
            {
                imageIndex = ((ImageSubItem)e.SubItem).ImageIndex;
            }

            Rectangle textBounds = e.Bounds;
            if (SmallImageList != null && imageIndex >= 0 && imageIndex < SmallImageList.Images.Count)
            {
                Size size = SmallImageList.ImageSize;
                e.Graphics.DrawImage(SmallImageList.Images[imageIndex], e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - size.Height) / 2, size.Width, size.Height);
                textBounds = new Rectangle(e.Bounds.X + size.Width + 4, e.Bounds.Y, e.Bounds.Width - size.Width - 4, e.Bounds.Height);
            }

            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, textBounds, selected ? SystemColors.HighlightText : SystemColors.WindowText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            base.OnDrawSubItem(e);
        }
    }
}
