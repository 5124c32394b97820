/*
 * Checks single rules with small inputs. The percentage parser, the time formatter and the
 * Levenshtein percentage are tested as plain calls. Three thumbnail-dialog rules are tested by
 * building the dialog, showing it and pressing its buttons or keys.
 */
using System.Reflection;
using System.Windows.Forms;
using Licensing;
using VideoThumbnailCreator.Properties;
using Xunit;

namespace VideoThumbnailCreator.Tests
{
    public class RuleTests : TestSupport
    {
        [Theory]
        [InlineData("25%", 0.25)]
        [InlineData("25", -1)]
        [InlineData("150%", -1)]
        [InlineData("-5%", -1)]
        [InlineData("half%", -1)]
        public void DurationPercentageIsAFractionOrMinusOne(string text, double expected)
        {
            // InlineData cannot hold decimals, so the doubles are cast. 0.25 and -1 are exact
            // binary values, so the cast gives exactly 0.25m and -1m.
            Assert.Equal((decimal)expected, frmVideoThumbnail.GetDurationPercentage(text));
        }

        [Theory]
        [InlineData(83400, "00:01:23.400")]
        [InlineData(90000001, "25:00:00.001")]
        public void TimeFormatterGivesHoursMinutesSecondsAndMilliseconds(int msecs, string expected)
        {
            Assert.Equal(expected, TimeFormatter.ConvertMsecsToHHMMSSmmm(msecs));
        }

        [Theory]
        [InlineData("kitten", "sitting", 42)]
        [InlineData("same", "same", 0)]
        [InlineData("", "", 0)]
        [InlineData("", "text", 100)]
        [InlineData("text", "", 100)]
        public void LevenshteinDistanceIsAPercentageOfTheLongerString(string a, string b, int expected)
        {
            // Kitten to sitting takes 3 edits over the longer length 7, which is 42.86 percent,
            // cut to 42. One empty side gives 100 and two empty sides give 0.
            Assert.Equal(expected, new Levenshtein().ComputeDistance(a, b));
        }

        [Fact]
        public void SavedPositionPastTheDurationIsResetToTheStart()
        {
            WhenMessageShown();
            // The saved 5000 ms lies past the 1000 ms duration, and the timer closes any message
            // box that OK shows.
            frmVideoThumbnail dialog = new frmVideoThumbnail(MakeClip("clip.mp4", 1), 1000, true, 5000, "", false, false, 0, "");
            dialog.Show();
            Click(dialog, "btnOK");

            Assert.Equal(DialogResult.OK, dialog.DialogResult);
            Assert.True(Settings.Default.DefaultTimePosition);
            Assert.Equal(0, Settings.Default.DefaultTimePositiionMsecs);
        }

        [Fact]
        public void SliderMovedByKeysLeavesLaterPreviewsOn()
        {
            frmVideoThumbnail dialog = new frmVideoThumbnail(MakeClip("clip.mp4", 1), 1000, true, 0, "", false, false, 0, "");
            dialog.Show();
            // OnKeyDown is protected, so reflection sends the Right key as a real key press would.
            // The count of temporary images taken next sets the baseline.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog.Controls["tbTimePosition"], new object[] { new KeyEventArgs(Keys.Right) });
            int frames = Messages.c31fdeb64b80d0c92d011062951c5fd8b.Count;

            ((NumericUpDown)dialog.Controls["numSeconds"]).Value = 1;
            // Changing the seconds must record exactly one more preview image.
            Assert.Equal(frames + 1, Messages.c31fdeb64b80d0c92d011062951c5fd8b.Count);
        }

        [Fact]
        public void OkRefusesABadPercentageAndKeepsTheDialogOpen()
        {
            frmVideoThumbnail dialog = new frmVideoThumbnail(MakeClip("clip.mp4", 1), 1000, false, 0, "", false, true, 0, "half");
            dialog.Show();
            WhenMessageShown();
            // "half" is no valid percentage, so OK must refuse it, keep the dialog open and save
            // nothing.
            Click(dialog, "btnOK");

            Assert.Equal(DialogResult.None, dialog.DialogResult);
            Assert.True(dialog.Visible);
            Assert.False(Settings.Default.ImageFromDurationPercentage);
        }
    }
}
