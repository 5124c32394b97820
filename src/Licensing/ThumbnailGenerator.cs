/*
 * Runs a bundled ffmpeg executable as a hidden child process to grab one frame from a video at a
 * given position. The static ExtractFrame writes the frame straight to a caller-chosen file. The
 * constructors write it to a uniquely named file in a shared temp folder and load it into a
 * Bitmap. The 32-bit or 64-bit ffmpeg build is chosen from an application setting, and both paths
 * block until ffmpeg exits. Standard error is collected line by line into static fields for
 * ExtractFrame and into instance fields for the constructors, while standard output is read and
 * discarded.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Licensing {
    internal class ThumbnailGenerator {

        /// <summary>
        /// Shared by every instance and created on demand by the constructor; it is built by plain
        /// concatenation, so it relies on the temp path ending in a separator, as GetTempPath
        /// normally does.
        /// </summary>
        public static string TempDirectory = string.Concat(Path.GetTempPath(), "2e7002115e9d8b710a8bd743ed715e17");
        /// <summary>
        /// Stays null when any step of the constructor fails, because the constructor swallows all
        /// exceptions.
        /// </summary>
        public System.Drawing.Bitmap Thumbnail = null;
        /// <summary>
        /// Set before ffmpeg runs, so it holds the intended path even when extraction fails and no
        /// file exists.
        /// </summary>
        public string OutputPath = "";


        private static string extractErrorOutput = "";
        private static string extractLastErrorLine = "";
        /// <summary>
        /// Raised once per stderr line; at end of stream e.Data is null, which leaves the last line
        /// unchanged but still appends a bare newline.
        /// </summary>
        static void OnExtractErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e) {
            string outLine = e.Data;
            if (outLine != null) {
                extractLastErrorLine = outLine;
            }
            extractErrorOutput = extractErrorOutput + outLine + Environment.NewLine;
        }
        /// <summary>
        /// Subscribed so stdout is drained asynchronously; an unread redirected pipe can fill up
        /// and stall the child.
        /// </summary>
        static void OnExtractOutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e) {
        }

        /// <summary>
        /// ffmpeg failures do not throw here; their messages are left in the static error fields,
        /// and position and videoFile are inserted into the arguments as given.
        /// </summary>
        public static void ExtractFrame(string videoFile, bool originalSize, int width, int height, string position, string outputFile) {
            string extension = Path.GetExtension(outputFile).ToLower();
            string sizeArguments = "";
            // When originalSize is true, width and height are ignored and no size argument is
            // passed.
            if (originalSize == false) {
                sizeArguments = StringLookup.c249858cd3e8625189e31b8f54d8cf976(35452) + width.ToString() + StringLookup.c249858cd3e8625189e31b8f54d8cf976(809) + height.ToString();
            }
            System.Diagnostics.Process process = new System.Diagnostics.Process();

            // Only the value 1 selects the x64 build; any other value falls back to x86.
            if (VideoThumbnailCreator.Properties.Settings.Default.FFMPEG64Bit == 1) {
                process.StartInfo.FileName = @"x64\ffmpeg.exe";
            } else {
                process.StartInfo.FileName = @"x86\ffmpeg.exe";
            }
            process.StartInfo.WorkingDirectory = Application.StartupPath;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.RedirectStandardOutput = true;
            process.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(OnExtractOutputDataReceived);
            process.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(OnExtractErrorDataReceived);
            process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;


            // Cleared before Start so text from an earlier call does not mix into this run.
            extractErrorOutput = "";
            extractLastErrorLine = "";
            // The extension was lower-cased above, so upper-case extensions match too; these two
            // extensions get one argument set and every other extension gets the other.
            if (extension == StringLookup.c249858cd3e8625189e31b8f54d8cf976(35475) || extension == StringLookup.c249858cd3e8625189e31b8f54d8cf976(35484)) {
                process.StartInfo.Arguments = StringLookup.c249858cd3e8625189e31b8f54d8cf976(35495) + position + StringLookup.c249858cd3e8625189e31b8f54d8cf976(4337) + videoFile + StringLookup.c249858cd3e8625189e31b8f54d8cf976(35506) + sizeArguments + StringLookup.c249858cd3e8625189e31b8f54d8cf976(35587) + outputFile + StringLookup.c249858cd3e8625189e31b8f54d8cf976(803);
            } else {
                process.StartInfo.Arguments = StringLookup.c249858cd3e8625189e31b8f54d8cf976(35495) + position + StringLookup.c249858cd3e8625189e31b8f54d8cf976(4337) + videoFile + StringLookup.c249858cd3e8625189e31b8f54d8cf976(35592) + sizeArguments + StringLookup.c249858cd3e8625189e31b8f54d8cf976(35587) + outputFile + StringLookup.c249858cd3e8625189e31b8f54d8cf976(803);
            }
            process.Start();
            // Both asynchronous reads must begin after Start, and no data events fire until they
            // are called.
            process.BeginErrorReadLine();
            process.BeginOutputReadLine();
            // The parameterless WaitForExit also waits for the redirected streams to reach end of
            // file, so the error fields are complete once it returns.
            process.WaitForExit();
            process.Close();
            process.Dispose();
            process = null;
        }


        /// <summary>
        /// Per-instance counterparts of the static error fields, filled while the constructor runs
        /// ffmpeg.
        /// </summary>
        private string errorOutput = "";
        private string lastErrorLine = "";
        void OnErrorDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e) {
            string outLine = e.Data;
            if (outLine != null) {
                lastErrorLine = outLine;
            }
            errorOutput = errorOutput + outLine + Environment.NewLine;
        }
        void OnOutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e) {

        }
        /// <summary>
        /// Passes an empty size string, so the frame keeps the video's own size.
        /// </summary>
        public ThumbnailGenerator(string videoFile, string position) : this(videoFile, position, "") {
        }
        /// <summary>
        /// Builds the size argument from width and height, using the same separator lookup as
        /// ExtractFrame but a different prefix.
        /// </summary>
        public ThumbnailGenerator(string videoFile, string position, int width, int height) : this(videoFile, position, StringLookup.c249858cd3e8625189e31b8f54d8cf976(35625) + width.ToString() + StringLookup.c249858cd3e8625189e31b8f54d8cf976(809) + height.ToString()) {

        }
        public ThumbnailGenerator(string videoFile, string position, string sizeArguments) {
            try {

                if (Directory.Exists(TempDirectory) == false) {
                    Directory.CreateDirectory(TempDirectory);
                }

                // A fresh GUID for each call keeps repeated or concurrent thumbnails from
                // overwriting one another.
                string imageFile = Path.Combine(TempDirectory, Guid.NewGuid().ToString() + StringLookup.c249858cd3e8625189e31b8f54d8cf976(35475));
                OutputPath = imageFile;
                // The path is added to Messages.c31fdeb64b80d0c92d011062951c5fd8b before
                // extraction, so it is added even if ffmpeg later fails.
                Messages.c31fdeb64b80d0c92d011062951c5fd8b.Add(imageFile);
                System.Diagnostics.Process process = new System.Diagnostics.Process();

                if (VideoThumbnailCreator.Properties.Settings.Default.FFMPEG64Bit == 1) {
                    process.StartInfo.FileName = @"x64\ffmpeg.exe";
                } else {
                    process.StartInfo.FileName = @"x86\ffmpeg.exe";
                }
                process.StartInfo.WorkingDirectory = Application.StartupPath;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.OutputDataReceived += new System.Diagnostics.DataReceivedEventHandler(OnOutputDataReceived);
                process.ErrorDataReceived += new System.Diagnostics.DataReceivedEventHandler(OnErrorDataReceived);
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;

                errorOutput = "";
                lastErrorLine = "";
                process.StartInfo.Arguments = StringLookup.c249858cd3e8625189e31b8f54d8cf976(35495) + position + StringLookup.c249858cd3e8625189e31b8f54d8cf976(4337) + videoFile + StringLookup.c249858cd3e8625189e31b8f54d8cf976(35646) + sizeArguments + StringLookup.c249858cd3e8625189e31b8f54d8cf976(35657) + imageFile + StringLookup.c249858cd3e8625189e31b8f54d8cf976(803);
                process.Start();
                process.BeginErrorReadLine();
                process.BeginOutputReadLine();
                process.WaitForExit();
                process.Close();
                process.Dispose();
                process = null;

                // Image.FromFile keeps the file locked while that image lives; copying it into a
                // new Bitmap and disposing both originals releases the lock while Thumbnail keeps
                // the pixels.
                System.Drawing.Image loadedImage = System.Drawing.Image.FromFile(imageFile);
                System.Drawing.Image clonedImage = (System.Drawing.Image)loadedImage.Clone();
                System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(clonedImage);
                loadedImage.Dispose();
                clonedImage.Dispose();
                this.Thumbnail = bitmap;

                GC.Collect();
                System.Threading.Thread.Sleep(100);

            } catch {

            }
        }
    }
}
