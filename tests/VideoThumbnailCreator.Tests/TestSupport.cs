using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VideoThumbnailCreator.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VideoThumbnailCreator.Tests
{
    /// <summary>
    /// Each test starts from the default settings, in a temporary folder of its own.
    /// </summary>
    public abstract class TestSupport : IDisposable
    {
        protected readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly List<Timer> timers = new List<Timer>();

        protected TestSupport()
        {
            Directory.CreateDirectory(folder);
            Settings.Default.Reset();
            frmMain.Instance = null;
        }

        public void Dispose()
        {
            timers.ForEach(timer => timer.Dispose());
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A test video made by ffmpeg from its test source.
        /// </summary>
        protected string MakeClip(string name, int seconds)
        {
            string path = Path.Combine(folder, name);
            Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -f lavfi -i testsrc=duration=" + seconds + ":size=160x120:rate=10 \"" + path + "\"") { UseShellExecute = false });
            ffmpeg.WaitForExit();
            return path;
        }

        protected string MakeImage(string name)
        {
            string path = Path.Combine(folder, name);
            using (Bitmap bitmap = new Bitmap(320, 180))
            {
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// Runs the action, from a timer, on a shown form that matches until no such form is
        /// left, so that a modal dialog or a message box that blocks the test is answered even
        /// when it is not ready for the first try.
        /// </summary>
        protected void WhenShown(Func<Form, bool> match, Action<Form> action)
        {
            Timer timer = new Timer { Interval = 200 };
            timers.Add(timer);
            bool shown = false;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    shown = true;
                    action(form);
                }
                else if (shown)
                {
                    timer.Stop();
                }
            };
            timer.Start();
        }

        protected void WhenMessageShown()
        {
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f => f.Close());
        }

        protected static void Click(Form form, string buttonName)
        {
            ((Button)form.Controls[buttonName]).PerformClick();
        }

        /// <summary>
        /// Double-clicks a row of the main window's grid.
        /// </summary>
        protected static void DoubleClickRow(frmMain main, int row)
        {
            DataGridView grid = (DataGridView)main.Controls["dgVideo"];
            grid.CurrentCell = grid.Rows[row].Cells[0];
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
        }
    }
}
