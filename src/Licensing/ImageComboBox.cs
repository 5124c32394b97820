/*
 * A drop-down-list combo box that owner-draws each entry as an optional image from an assigned
 * ImageList, followed by text. Items are expected to be ImageComboItem objects; anything else
 * falls back to its ToString text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Licensing
{
    class ImageComboBox : ComboBox
    {        
        ImageList imageList;

        public ImageComboBox()
        {
            // Fixed-height owner drawing makes the control call OnDrawItem for each entry it
            // paints.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public ImageList ImageList
        {
            get
            {
                return imageList;
            }
            set
            {
                imageList = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs ea)
        {
            ea.DrawBackground();
            ea.DrawFocusRectangle();

            ImageComboItem item;
            // This is read outside the try, so an ImageList must be assigned before any entry is
            // drawn.
            Size size = imageList.ImageSize;
            Rectangle rect = ea.Bounds;
            SolidBrush brush = new SolidBrush(ea.ForeColor);

            try
            {
                // A failed cast for other item types, or Items[-1] when there is no entry to draw,
                // lands in the catch below.
                item = (ImageComboItem)Items[ea.Index];

                if (item.ImageIndex != -1)
                {
                    imageList.Draw ( ea.Graphics, rect.Left, rect.Top, item.ImageIndex);
                    // The text starts one image width to the right so it does not overlap the
                    // image.
                    ea.Graphics.DrawString( item.Text, ea.Font, brush, rect.Left + size.Width, rect.Top);
                }
                else
                {
                    ea.Graphics.DrawString(item.Text, ea.Font, brush, rect.Left, rect.Top);
                }
            }
            catch
            {
                if (ea.Index != -1)
                {
                    ea.Graphics.DrawString(Items[ea.Index].ToString(), ea.Font, brush, rect.Left, rect.Top);
                }
                else
                {
                    // Index -1 means the control is drawing with no item, so its own Text is shown
                    // instead.
                    ea.Graphics.DrawString(this.Text, ea.Font, brush, rect.Left, rect.Top);

                }
            }
            brush.Dispose();
            base.OnDrawItem(ea);
        }
    }
}
