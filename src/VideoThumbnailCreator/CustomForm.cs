/*
 * A Form with nothing added; frmPurchase derives from it.
 */
using System.Windows.Forms;

namespace VideoThumbnailCreator
{
    public class CustomForm : Form
    {
    }
}
