/*
 * Shared helpers for the user interface. They read the product name and build number from the
 * assembly's metadata, show message boxes titled with that name, and hold a process-wide list of
 * temporary image paths.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Licensing
{
    internal static class Messages
    {
        /// <summary>
        /// Temporary images written by ThumbnailGenerator, deleted when the main window closes.
        /// </summary>
        public static List<string> c31fdeb64b80d0c92d011062951c5fd8b = new List<string>();

        public static string ApplicationName
        {
            get { return typeof(Messages).Assembly.GetCustomAttribute<AssemblyProductAttribute>().Product; }
        }

        public static string BuildNumber
        {
            get { return typeof(Messages).Assembly.GetName().Version.Build.ToString(); }
        }

        public static void ShowError(string text)
        {
            MessageBox.Show(text, ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ReportOutput(string text)
        {
            MessageBox.Show(text, ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ReportException(Exception exception)
        {
            // Only the message is shown, not the exception's type or stack trace.
            ShowError(exception.Message);
        }
    }
}
