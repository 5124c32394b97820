/*
 * Holds the text and image index for one ImageComboBox entry. An index of -1, the default from the
 * shorter constructors, means the entry is drawn as text only.
 */
using System;

namespace Licensing
{
    class ImageComboItem
    {
        private String text;
        private Int32 imageIndex;
        public ImageComboItem() : this("")
        { }
        public ImageComboItem(String text) : this(text, -1)
        { }

        public ImageComboItem(String text, Int32 imageIndex)
        {
            this.text = text;
            this.imageIndex = imageIndex;
        }
       public String Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }
       public Int32 ImageIndex
         {
             get
             {
                 return imageIndex;
             }
             set
             {
                 imageIndex = value;
             }
         }
        /// <summary>
        /// Lets the combo box, including its fallback drawing path, show the item as its text.
        /// </summary>
        public override String ToString()
        {
            return text;
        }
    }
}
