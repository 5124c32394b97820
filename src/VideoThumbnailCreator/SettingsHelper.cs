/*
 * Holds a process-wide flag that LicenseChecker.Validate sets just before ending the process on a
 * failed date check.
 */
using System;
using System.Windows.Forms;

namespace VideoThumbnailCreator
{
    public class SettingsHelper
    {
        public static Boolean RenMove = false;
    }
}
