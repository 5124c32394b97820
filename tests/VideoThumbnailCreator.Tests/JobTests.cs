/*
 * Drives the main window and the thumbnail dialog end to end, using ffmpeg-made clips and images
 * in each test's folder. Each test then checks the rows of frmMain's DataTable and the files
 * written to disk. A call that blocks on a modal dialog or message box gets its answer from a
 * WhenShown timer registered just before it. ChooseImage and PressOkForRow form the common path:
 * add the videos, double-click a row, set the apply-to-all box and press OK.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Licensing;
using VideoThumbnailCreator.Properties;
using Xunit;

namespace VideoThumbnailCreator.Tests
{
    public class JobTests : TestSupport
    {
        [Fact]
        public void StartRefusesWithoutALicence()
        {
            // With no licence the check throws before any window exists. Instance therefore stays
            // as the base constructor reset it, and no form is open.
            Assert.ThrowsAny<Exception>(() => LicenseManager.ValidateLicense());
            Assert.Null(frmMain.Instance);
            Assert.Empty(Application.OpenForms);
        }

        [Fact]
        public void AddedVideoBecomesARowWithItsDuration()
        {
            frmMain main = new frmMain();
            main.AddVideos(new[] { MakeClip("clip.mp4", 2) });

            Assert.Equal(1, main.dt.Rows.Count);
            DataRow row = main.dt.Rows[0];
            // The 2-second clip reads as 00:00:02.00, so ((0*60+0)*60+2)*1000+0*10 = 2000.
            Assert.Equal(2000, row["DurationMsecs"]);
            Assert.Equal("00:00:02.00", ((FFMPEGInfo)row["ffmpegInfo"]).DurationStr);
            Assert.Equal(row["Filepath"], main.CurrentFirstFilepath);
        }

        /// <summary>
        /// Adds the videos with an image file as the default thumbnail, then double-clicks the
        /// first row and answers the dialog with OK.
        /// </summary>
        private frmMain ChooseImage(string image, bool applyToAllVideos, params string[] videos)
        {
            Settings.Default.DefaultImageFilepath = image;
            frmMain main = new frmMain();
            main.Show();
            main.AddVideos(videos);
            PressOkForRow(main, 0, applyToAllVideos);
            return main;
        }

        private void PressOkForRow(frmMain main, int row, bool applyToAllVideos)
        {
            // The answer is set up first because the double-click opens the dialog and does not
            // return until it closes.
            WhenShown(f => f is frmVideoThumbnail, f =>
            {
                ((frmVideoThumbnail)f).chkApplyToAllVideos.Checked = applyToAllVideos;
                Click(f, "btnOK");
            });
            DoubleClickRow(main, row);
        }

        [Fact]
        public void ImageChosenForARowDrawsItsStrip()
        {
            string image = MakeImage("picture.png");
            frmMain main = ChooseImage(image, false, MakeClip("a.mp4", 1), MakeClip("b.mp4", 1));

            Assert.IsType<System.Drawing.Bitmap>(main.dt.Rows[0]["Thumbnail"]);
            Assert.Equal(image, main.dt.Rows[0]["DefaultThumbnailImageFilepath"]);
            // Without apply-to-all only the double-clicked row gets a strip.
            Assert.Equal(DBNull.Value, main.dt.Rows[1]["Thumbnail"]);

            // Sorted by name from the last, the grid shows b.mp4 first.
            DataGridView grid = (DataGridView)main.Controls["dgVideo"];
            // After sorting, grid row 0 is b.mp4, which is table row 1. The next check therefore
            // shows that the dialog's result lands on the row behind the grid row, not on the
            // table row with the same index.
            grid.Sort(grid.Columns["Filepath"], System.ComponentModel.ListSortDirection.Descending);
            PressOkForRow(main, 0, false);
            Assert.IsType<System.Drawing.Bitmap>(main.dt.Rows[1]["Thumbnail"]);
        }

        [Fact]
        public void TimePositionWithoutAFrameDrawsAStripWithAnEmptyBox()
        {
            Settings.Default.DefaultTimePosition = true;
            // An empty image path with the time-position setting on still yields a strip.
            frmMain main = ChooseImage("", false, MakeClip("clip.mp4", 1));

            Assert.IsType<System.Drawing.Bitmap>(main.dt.Rows[0]["Thumbnail"]);
            Assert.Equal("", main.dt.Rows[0]["DefaultThumbnailImageFilepath"]);
        }

        [Fact]
        public void ImageAppliedToAllVideosDrawsEveryStrip()
        {
            string image = MakeImage("picture.png");
            // One OK with apply-to-all fills both rows.
            frmMain main = ChooseImage(image, true, MakeClip("a.mp4", 1), MakeClip("b.mp4", 1));

            foreach (DataRow row in main.dt.Rows)
            {
                Assert.IsType<System.Drawing.Bitmap>(row["Thumbnail"]);
                Assert.Equal(image, row["DefaultThumbnailImageFilepath"]);
            }
        }

        [Fact]
        public void SavingThePreviewWritesAJpeg()
        {
            string video = MakeClip("clip.mp4", 1);
            // The image stands apart: Mono's file dialog can hang closing while it makes
            // thumbnails of the images in its folder.
            Directory.CreateDirectory(Path.Combine(folder, "images"));
            frmVideoThumbnail dialog = new frmVideoThumbnail(video, 1000, false, 0, MakeImage(Path.Combine("images", "picture.png")), false, false, 0, "");
            dialog.Show();
            // Any other modal form that opens, here the one btnQuickSave blocks on, is accepted
            // with its default button.
            WhenShown(f => f is not frmVideoThumbnail && f.Modal, f => f.AcceptButton.PerformClick());
            Click(dialog, "btnQuickSave");

            // The saved file sits beside the video, named after it with no extension; 0xFF 0xD8
            // begins every JPEG.
            byte[] saved = File.ReadAllBytes(Path.Combine(folder, "clip"));
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new[] { saved[0], saved[1] });
        }

        [Fact]
        public void CopyThumbnailsBesideTheVideosOrIntoTheOutputFolder()
        {
            string image = MakeImage("picture.png");
            string video = MakeClip("clip.mp4", 1);
            frmMain main = ChooseImage(image, false, video);

            // Closes any message box the copy shows, which the click would otherwise wait on.
            WhenMessageShown();
            Click(main, "btnCopyThumbnails");
            // With the default settings the copy goes beside the video as clip.jpg, byte for byte
            // the chosen image.
            Assert.Equal(File.ReadAllBytes(image), File.ReadAllBytes(Path.Combine(folder, "clip.jpg")));

            string output = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
            // With the index at -1 the copy goes into OutputFolder instead.
            Settings.Default.OutputFolderIndex = -1;
            Settings.Default.OutputFolder = output;
            WhenMessageShown();
            Click(main, "btnCopyThumbnails");
            Assert.True(File.Exists(Path.Combine(output, "clip.jpg")));

            // The copy beside the video, chosen as its image, stays where it is.
            Settings.Default.OutputFolderIndex = 0;
            main = ChooseImage(Path.Combine(folder, "clip.jpg"), false, video);
            WhenMessageShown();
            Click(main, "btnCopyThumbnails");
            Assert.Equal(File.ReadAllBytes(image), File.ReadAllBytes(Path.Combine(folder, "clip.jpg")));
        }

        [Fact]
        public void ClosingTheWindowKeepsTheSettingsAndDeletesTemporaryImages()
        {
            string temporary = MakeImage("frame.jpg");
            // Any path in this shared list is expected to be gone after the window closes.
            Messages.c31fdeb64b80d0c92d011062951c5fd8b.Add(temporary);
            frmMain main = new frmMain();
            main.Show();
            Settings.Default.OutputFolder = folder;

            main.Close();
            // Reload drops values that were never saved, so OutputFolder still equals folder only
            // if closing saved the settings.
            Settings.Default.Reload();

            Assert.Equal(folder, Settings.Default.OutputFolder);
            Assert.False(File.Exists(temporary));
        }
    }
}
