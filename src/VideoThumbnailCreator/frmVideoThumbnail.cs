/*
 * Shows a dialog that picks a thumbnail source for one video: an image file on disk, a frame at a
 * typed or slider-chosen time (optionally counted back from the end), or a frame at a percentage
 * of the duration. Most input changes route into TimePositionScreenshot, which rebuilds the
 * preview and sets the public ThumbnailImage and ThumbnailImageFilepath that the caller reads
 * afterwards. Starting values come from application settings through the short constructor, and OK
 * writes the current choices back to those settings. A drag flag shared by the slider handlers and
 * TimePositionScreenshot keeps a slider drag from grabbing a frame at every step.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Licensing;
using VideoThumbnailCreator.Properties;

namespace VideoThumbnailCreator {
    public partial class frmVideoThumbnail : CustomForm {
        // vars
        private string _videoFilepath = "";
        /// <summary>
        /// Current preview image, read by the caller after the dialog closes;
        /// TimePositionScreenshot disposes the previous one whenever it is replaced, so a reference
        /// kept from an earlier value must not be used.
        /// </summary>
        public Image ThumbnailImage = null;
        /// <summary>
        /// Path of the chosen image file in image mode, the generator's output path in frame modes,
        /// and empty whenever there is no preview.
        /// </summary>
        public string ThumbnailImageFilepath = "";
        /// <summary>
        /// Time string used for the last frame grab; it is cleared whenever a grab fails or the
        /// percentage is invalid.
        /// </summary>
        private string _videoScreenshotTimespan = "";
        /// <summary>
        /// Video length in milliseconds; it sets the slider range and is the base for reverse and
        /// percentage positions.
        /// </summary>
        private int _videoDurationMsecs = 0;
        /// <summary>
        /// True from the first slider Scroll until the drag ends; while set, TimePositionScreenshot
        /// returns at once.
        /// </summary>
        private bool _userIsDraggingTbValueChanged = false;

        /// <summary>
        /// Builds the dialog with every starting value read from application settings.
        /// </summary>
        public frmVideoThumbnail(string filepath, int durationMsecs) : this(filepath, durationMsecs,
                                                                            Properties.Settings.Default.DefaultTimePosition,
                                                                            Properties.Settings.Default.
                                                                                DefaultTimePositiionMsecs,
                                                                            Properties.Settings.Default.
                                                                                DefaultImageFilepath,
                                                                            Properties.Settings.Default.
                                                                                ReverseTimePosition,
                                                                            Properties.Settings.Default.
                                                                                ImageFromDurationPercentage,
                                                                            Properties.Settings.Default.
                                                                                DurationPercentage,
                                                                            Properties.Settings.Default.
                                                                                DurationPercentageText) {}

        /// <summary>
        /// InitializeComponent must run first because every later line writes to designer controls;
        /// filepath and durationMsecs are kept for all later frame grabs.
        /// </summary>
        public frmVideoThumbnail(string filepath, int durationMsecs,
                                 bool timePosition, int timePositionMsecs,
                                 string imageFilepath, bool reverseTimePosition,
                                 bool durationPercentage, decimal durationPercentageValue, string durationPercentageText) {
            InitializeComponent();

            // set global vars
            _videoFilepath = filepath;
            _videoDurationMsecs = durationMsecs;

            // CHECK FOR A RESET TO DURATION
            if (timePosition && (timePositionMsecs > durationMsecs)) {
                // let user know this is the first occurrance they are opening this window too after...
                // ...saving a new video file. hopefully we can prevent them from getting confused 
                // about anomalies
                Messages.ShowError(StringLookup.Get(11437));
            }

            // check for a saved timespan that is not within the bounds of the video duration.
            // this would indicate a new video clip was found. use the default time position first point.
            if (timePositionMsecs > durationMsecs) {
                // reset
                timePositionMsecs = 0;
            }

            tbTimePosition.Minimum = 0;
            // The slider works directly in milliseconds, so its Value must lie in
            // 0..durationMsecs; the reset above keeps the assignment below within that range.
            tbTimePosition.Maximum = durationMsecs;

            txtImageFilepath.Text = imageFilepath;
            // Example: 3723400 ms gives 1 h, 2 min, 3 s and 400 ms, so the boxes read 1, 2, 3 and
            // 4.
            TimeSpan t = new TimeSpan(0, 0, 0, 0, timePositionMsecs);
            numHours.Value = t.Hours;
            numMinutes.Value = t.Minutes;
            numSeconds.Value = t.Seconds;
            // The fourth box holds tenths of a second, so 450 ms becomes 4 and up to 99 ms are
            // dropped.
            numMsecs.Value = t.Milliseconds / 100;
            // set the track bar
            tbTimePosition.Value = timePositionMsecs;
            // set the duration percentage
            cmbDurationPercentage.Text = durationPercentageText;

            // set the reverse time position
            chkReverseTimePosition.Checked = reverseTimePosition;

            // Time position wins over percentage, which wins over image; image mode is inferred
            // from a non-empty path rather than a stored flag, and with none of these no option is
            // checked and no preview is made.
            if (timePosition) {
                rbTimeDuration.Checked = true;
                TimePositionScreenshot();
            } else if (durationPercentage) {
                rbDurationPercentage.Checked = true;
                TimePositionScreenshot();
            } else if (imageFilepath != String.Empty) {
                rbImage.Checked = true;
                TimePositionScreenshot();
            }
            // Restores the apply-to-all choice from settings; OK writes it back.
            chkApplyToAllVideos.Checked = Settings.Default.ApplyToAllVideos;
        }

        /// <summary>
        /// CheckedChanged also fires on the button being unchecked, so only the newly checked one
        /// does any work; image mode enables just the path box and browse button.
        /// </summary>
        private void rbImage_CheckedChanged(object sender, EventArgs e) {
            if (rbImage.Checked) {
                // Image input
                numHours.Enabled = false;
                numMinutes.Enabled = false;
                numSeconds.Enabled = false;
                numMsecs.Enabled = false;
                lblHours.Enabled = false;
                lblMinutes.Enabled = false;
                lblSecs.Enabled = false;
                lblMillisecs.Enabled = false;
                txtImageFilepath.Enabled = true;
                btnBrowseImage.Enabled = true;
                chkReverseTimePosition.Enabled = false;
                tbTimePosition.Enabled = false;
                cmbDurationPercentage.Enabled = false;
                TimePositionScreenshot();
            }
        }

        /// <summary>
        /// Rebuilds the preview for whichever source option is checked; every failure clears the
        /// preview and both public results instead of throwing.
        /// </summary>
        private void TimePositionScreenshot() {
            // Skip regenerating while the slider is being dragged. tbTimePosition_Scroll sets the
            // numeric boxes, and each box fires ValueChanged, which calls back here. Without this
            // guard, a single drag would grab a frame for every step. The flag is cleared in
            // tbTimePosition_MouseUp, or at the end of tbTimePosition_Scroll when no mouse button
            // is down, which then makes one final call.
            if (_userIsDraggingTbValueChanged) {
                // do not update...user is not finished dragging slider yet
                return;
            }

            this.Cursor = Cursors.WaitCursor;
            // Kept so the finally block can dispose the image this call replaces.
            Image previousImage = ThumbnailImage;
            try {
                if (rbImage.Checked) {
                    try {
                        // A missing file or one Image.FromFile cannot read both leave no preview
                        // and an empty path.
                        if (File.Exists(txtImageFilepath.Text)) {
                            Image img = Image.FromFile(txtImageFilepath.Text);
                            pictureBox.Image = img;
                            ThumbnailImage = img;
                            ThumbnailImageFilepath = txtImageFilepath.Text;
                        } else {
                            pictureBox.Image = null;
                            ThumbnailImage = null;
                            ThumbnailImageFilepath = "";
                        }
                    } catch {
                        pictureBox.Image = null;
                        ThumbnailImage = null;
                        ThumbnailImageFilepath = "";
                    }
                } else if (rbTimeDuration.Checked) {
                    try {
                        // The fourth box is tenths, so it is scaled by 100: hours 0, minutes 1,
                        // seconds 30, tenths 5 gives 90500 ms.
                        TimeSpan t = new TimeSpan(
                            0, (int) numHours.Value, (int)
                                          numMinutes.Value,
                            (int) numSeconds.Value,
                            (int) numMsecs.Value*100);
                        string timeSpan = TimeFormatter.ConvertMsecsToHHMMSSmmm((int)t.TotalMilliseconds);

                        // Counts back from the end: with a 600000 ms video and 10000 ms entered,
                        // the frame is taken at 590000 ms.
                        if (chkReverseTimePosition.Checked) {
                            timeSpan = TimeFormatter.ConvertMsecsToHHMMSSmmm(_videoDurationMsecs - (int)t.TotalMilliseconds);
                        }

                        // The generator takes the video path and the formatted time; its Thumbnail
                        // can be null, which the path assignment below handles.
                        ThumbnailGenerator vss = new ThumbnailGenerator(_videoFilepath, timeSpan);
                        pictureBox.Image = vss.Thumbnail;
                        ThumbnailImage = vss.Thumbnail;
                        _videoScreenshotTimespan = timeSpan;
                        // Without a frame there is no file to hand on.
                        ThumbnailImageFilepath = vss.Thumbnail == null ? "" : vss.OutputPath;
                    } catch {
                        pictureBox.Image = null;
                        ThumbnailImage = null;
                        _videoScreenshotTimespan = "";
                        ThumbnailImageFilepath = "";
                    }
                } else if(rbDurationPercentage.Checked) {
                    try {
                        // update video
                        decimal durationPercentageValue = GetDurationPercentageComboBoxValue();

                        // GetDurationPercentage returns -1 for any unusable text; the preview is
                        // cleared and the return still runs the finally block.
                        if (durationPercentageValue < 0) {
                            pictureBox.Image = null;
                            ThumbnailImage = null;
                            _videoScreenshotTimespan = "";
                            ThumbnailImageFilepath = "";
                            return;
                        }

                        decimal milliseconds = _videoDurationMsecs;
                        // The percentage is a fraction: 600000 ms times 0.25 gives 150000 ms, and
                        // 100% gives exactly the video length.
                        decimal newPosition = milliseconds * durationPercentageValue;
                        // The cast drops any fractional milliseconds.
                        string timeSpan = TimeFormatter.ConvertMsecsToHHMMSSmmm((int)newPosition);

                        ThumbnailGenerator vss = new ThumbnailGenerator(_videoFilepath, timeSpan);
                        pictureBox.Image = vss.Thumbnail;
                        ThumbnailImage = vss.Thumbnail;
                        _videoScreenshotTimespan = timeSpan;
                        // Without a frame there is no file to hand on.
                        ThumbnailImageFilepath = vss.Thumbnail == null ? "" : vss.OutputPath;
                    } catch {
                        pictureBox.Image = null;
                        ThumbnailImage = null;
                        _videoScreenshotTimespan = "";
                        ThumbnailImageFilepath = "";
                    }
                }
            } finally {
                // The replaced preview is released, so that it keeps no image file open.
                if (previousImage != null && previousImage != ThumbnailImage) {
                    // When no option is checked nothing is replaced, so ThumbnailImage still
                    // equals previousImage and is kept alive.
                    previousImage.Dispose();
                }
                // Null restores the default cursor set before the work began.
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Time mode enables the numeric boxes, slider and reverse option, and disables the path
        /// and percentage inputs.
        /// </summary>
        private void rbTimeDuration_CheckedChanged(object sender, EventArgs e) {
            if (rbTimeDuration.Checked) {
                // time duration input
                numHours.Enabled = true;
                numMinutes.Enabled = true;
                numSeconds.Enabled = true;
                numMsecs.Enabled = true;
                lblHours.Enabled = true;
                lblMinutes.Enabled = true;
                lblSecs.Enabled = true;
                lblMillisecs.Enabled = true;
                txtImageFilepath.Enabled = false;
                btnBrowseImage.Enabled = false;
                tbTimePosition.Enabled = true;
                chkReverseTimePosition.Enabled = true;
                cmbDurationPercentage.Enabled = false;
                TimePositionScreenshot();
            }
        }

        /// <summary>
        /// Shared by all four numeric boxes; during a slider drag these calls return early through
        /// the drag flag.
        /// </summary>
        private void txtTimeDurationInput_ValueChanged(object sender, EventArgs e) {
            TimePositionScreenshot();
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog without touching any settings.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// An invalid percentage shows an error and leaves the dialog open; otherwise the choices
        /// go into settings and the dialog closes with OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e) {
            if (rbDurationPercentage.Checked) {
                // make sure percentage is good
                decimal value = GetDurationPercentageComboBoxValue();
                if (value < 0) {
                    Messages.ShowError(StringLookup.Get(24005));
                    return;
                }
            }

            // save screenshot options to application settings
            Properties.Settings.Default.DefaultTimePosition = rbTimeDuration.Checked;
            Properties.Settings.Default.DefaultImage = rbImage.Checked;
            Properties.Settings.Default.ImageFromDurationPercentage = rbDurationPercentage.Checked;
            // Percentage values are stored only in percentage mode, so the previously saved ones
            // survive otherwise.
            if (rbDurationPercentage.Checked) {
                Properties.Settings.Default.DurationPercentage = GetDurationPercentageComboBoxValue();
                Properties.Settings.Default.DurationPercentageText = cmbDurationPercentage.Text;
            }
            Properties.Settings.Default.ReverseTimePosition = chkReverseTimePosition.Checked;
            // The forward offset from the boxes is stored even outside time mode, and reverse is
            // not applied here; the constructor reapplies the separately stored reverse flag.
            TimeSpan t = new TimeSpan(0, (int)numHours.Value, (int)numMinutes.Value, (int)numSeconds.Value, (int)numMsecs.Value * 100);
            Properties.Settings.Default.DefaultTimePositiionMsecs = (int) t.TotalMilliseconds;
            Properties.Settings.Default.DefaultImageFilepath = txtImageFilepath.Text;
            // Stores the result of the last preview, which is empty when no image was produced.
            Properties.Settings.Default.DefaultThumbnailImageFilepath = ThumbnailImageFilepath;
            Properties.Settings.Default.ApplyToAllVideos = chkApplyToAllVideos.Checked;

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The flag is set before the four boxes change, so their ValueChanged calls skip the frame
        /// grab.
        /// </summary>
        private void tbTimePosition_Scroll(object sender, EventArgs e) {
            _userIsDraggingTbValueChanged = true;
            // change time spans in numeric boxes
            TimeSpan t = new TimeSpan(0, 0, 0, 0, tbTimePosition.Value);
            // Same millisecond split as the constructor, with the fourth box in tenths.
            numHours.Value = t.Hours;
            numMinutes.Value = t.Minutes;
            numSeconds.Value = t.Seconds;
            numMsecs.Value = t.Milliseconds / 100;
            // Keys and the mouse wheel move the slider with no mouse-up to follow.
            if (Control.MouseButtons == MouseButtons.None) {
                _userIsDraggingTbValueChanged = false;
                TimePositionScreenshot();
            }
        }

        /// <summary>
        /// Ends the drag and grabs a single frame at the final slider position.
        /// </summary>
        private void tbTimePosition_MouseUp(object sender, MouseEventArgs e) {
            _userIsDraggingTbValueChanged = false;
            // when user finishes selecting track bar spot...update screenshot
            TimePositionScreenshot();
        }

        /// <summary>
        /// Cancelling the dialog leaves the path and preview as they were.
        /// </summary>
        private void btnBrowseImage_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = StringLookup.Get(24098);
            if (ofd.ShowDialog() == DialogResult.OK) {
                txtImageFilepath.Text = ofd.FileName;
                TimePositionScreenshot();
            }
        }

        private void frmVideoThumbnail_Load(object sender, EventArgs e) {
            // Eleven preset entries; each is parsed by GetDurationPercentage when chosen, so one
            // without a percent sign clears the preview.
            cmbDurationPercentage.Items.Add(StringLookup.Get(24225));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24230));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24237));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24244));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24251));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24258));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24265));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24272));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24279));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24286));
            cmbDurationPercentage.Items.Add(StringLookup.Get(24293));
        }

        /// <summary>
        /// Get the decimal value of the duration percentage string. 1.0 means 100%. 0.1 means 10% etc.
        /// </summary>
        private decimal GetDurationPercentageComboBoxValue() {
            // Uses Text rather than the selected item, so typed and picked entries go through the
            // same parse.
            string txt = cmbDurationPercentage.Text;
            return GetDurationPercentage(txt);
        }

        /// <summary>
        /// Turns text such as "25%" into 0.25; returns -1 when there is no percent sign, the number
        /// is outside 0..100, or parsing fails, including null text.
        /// </summary>
        public static decimal GetDurationPercentage(string txt) {
            try {
                if (txt.IndexOf("%") < 0) {
                    // must use percent sign
                    return -1;
                }

                // strip off the percent sign
                txt = txt.Replace("%", "");

                // get a decimal from it
                decimal d = decimal.Parse(txt);
                // Divisor that turns a percentage into a fraction: 50 becomes 0.5.
                decimal r = 100;

                // Both ends are allowed: "0%" gives 0 and "100%" gives 1.
                if (d < 0 || d > 100) {
                    // can not be 200%. right?
                    return -1;
                }

                decimal total = d/r;

                return total;
            } catch {
                // we do not have good input...
                return -1;
            }
        }

        /// <summary>
        /// Picking a preset regenerates the preview.
        /// </summary>
        private void cmbDurationPercentage_SelectedIndexChanged(object sender, EventArgs e) {
            TimePositionScreenshot();
        }

        /// <summary>
        /// Percentage mode enables only the percentage box; the reverse option is disabled because
        /// this branch ignores it.
        /// </summary>
        private void rbDurationPercentage_CheckedChanged(object sender, EventArgs e) {
            if (rbDurationPercentage.Checked) {
                // Duration Percentage input
                numHours.Enabled = false;
                numMinutes.Enabled = false;
                numSeconds.Enabled = false;
                numMsecs.Enabled = false;
                lblHours.Enabled = false;
                lblMinutes.Enabled = false;
                lblSecs.Enabled = false;
                lblMillisecs.Enabled = false;
                txtImageFilepath.Enabled = false;
                btnBrowseImage.Enabled = false;
                chkReverseTimePosition.Enabled = false;
                tbTimePosition.Enabled = false;
                cmbDurationPercentage.Enabled = true;
                TimePositionScreenshot();
            }
        }

        /// <summary>
        /// Reverse only affects time mode, but the preview is rebuilt in any mode.
        /// </summary>
        private void chkReverseTimePosition_CheckedChanged(object sender, EventArgs e) {
            TimePositionScreenshot();
        }

        /// <summary>
        /// Runs on each keystroke, so partial text without a percent sign briefly clears the
        /// preview.
        /// </summary>
        private void cmbDurationPercentage_TextChanged(object sender, EventArgs e) {
            TimePositionScreenshot();
        }

        /// <summary>
        /// Only regenerates the preview from the current inputs; no file is written here.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e) {
            TimePositionScreenshot();
        }

        /// <summary>
        /// Writes the shown preview to a user-chosen file; nothing happens when there is no
        /// preview.
        /// </summary>
        private void btnQuickSave_Click(object sender, EventArgs e) {
            if (pictureBox.Image == null) {
                // no image
                return;
            }

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = StringLookup.Get(24300);

            // The suggested location is the video's own folder unless OutputFolderIndex selects
            // the configured output folder.
            string folder = Path.GetDirectoryName(_videoFilepath);
            if (Properties.Settings.Default.OutputFolderIndex != 0) {
                // specified output folder
                folder = Settings.Default.OutputFolder;
            }

            // The suggested name is the video's name without extension plus a suffix from the
            // string table.
            string file = Path.Combine(folder, Path.GetFileNameWithoutExtension(_videoFilepath) + StringLookup.Get(13027));
            sfd.FileName = file;
            if (sfd.ShowDialog() == DialogResult.OK) {
                // save
                file = sfd.FileName;

                // Attributes are reset to Normal first so that a read-only file can still be
                // deleted before the new one is written.
                if (File.Exists(file)) {
                    FileInfo fi = new FileInfo(file);
                    fi.Attributes = FileAttributes.Normal;
                    fi.Delete();
                }

                // Always saved as JPEG, whatever extension the chosen name has.
                pictureBox.Image.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }
    }
}
