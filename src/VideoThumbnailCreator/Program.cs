using System;
using System.Windows.Forms;
using Licensing;

namespace VideoThumbnailCreator
{
    static class Program
    {
        /// <summary>
        /// The licence check runs the main window when the licence holds.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                LicenseManager.ValidateLicense();
            }
            catch (Exception exception)
            {
                Messages.ShowError(exception.Message);
            }
        }
    }
}
