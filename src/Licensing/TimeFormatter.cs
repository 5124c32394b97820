/*
 * Formats a millisecond count as hours, minutes, seconds and milliseconds.
 */
using System;

namespace Licensing
{
    internal static class TimeFormatter
    {
        /// <summary>
        /// Milliseconds as HH:MM:SS.mmm, so 83400 gives 00:01:23.400.
        /// </summary>
        public static string ConvertMsecsToHHMMSSmmm(int msecs)
        {
            TimeSpan t = TimeSpan.FromMilliseconds(msecs);
            // Whole TotalHours, not Hours, so days add on: 90000001 gives 25:00:00.001.
            return string.Format("{0:00}:{1:00}:{2:00}.{3:000}", (int)t.TotalHours, t.Minutes, t.Seconds, t.Milliseconds);
        }
    }
}
