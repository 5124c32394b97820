/*
 * Runs ffmpeg with only an input file and takes the video's length from the first "Duration:" line
 * it writes to standard error. The constructor does all of the work. It picks the x64 or x86
 * executable by the FFMPEG64Bit setting, then stores the time both as milliseconds and as the
 * matched text.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Licensing {
    /// <summary>
    /// A video's duration, read from the "Duration: HH:MM:SS.cc" line that ffmpeg prints for it.
    /// </summary>
    internal class FFMPEGInfo {
        public int DurationMsecs = 0;
        public string DurationStr = "";

        /// <summary>
        /// Like ThumbnailGenerator, it still returns when ffmpeg fails, with the duration left at 0.
        /// </summary>
        public FFMPEGInfo(string videoFile) {
            try {
                Process process = new Process();
                if (VideoThumbnailCreator.Properties.Settings.Default.FFMPEG64Bit == 1) {
                    process.StartInfo.FileName = @"x64\ffmpeg.exe";
                } else {
                    process.StartInfo.FileName = @"x86\ffmpeg.exe";
                }
                process.StartInfo.WorkingDirectory = Application.StartupPath;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.Arguments = "-i \"" + videoFile + "\"";
                process.Start();
                // Standard error is read to its end before waiting, so ffmpeg never stalls on a
                // full pipe while this waits for it to exit.
                string errorOutput = process.StandardError.ReadToEnd();
                process.WaitForExit();
                process.Close();

                Match duration = Regex.Match(errorOutput, @"Duration: ((\d+):(\d\d):(\d\d)\.(\d\d))");
                // 00:01:23.45 gives ((0*60+1)*60+23)*1000+45*10 = 83450. With no match the groups
                // are empty, so int.Parse throws and both fields keep their defaults.
                DurationMsecs = ((int.Parse(duration.Groups[2].Value) * 60 + int.Parse(duration.Groups[3].Value)) * 60 + int.Parse(duration.Groups[4].Value)) * 1000 + int.Parse(duration.Groups[5].Value) * 10;
                DurationStr = duration.Groups[1].Value;
            } catch {

            }
        }
    }
}
