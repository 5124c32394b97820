/*
 * Lists video files in a grid bound to a DataTable, lets the user choose a thumbnail frame for one
 * video or for all of them, and copies the chosen frames as .jpg files. Adding videos creates one
 * row per file, holding an FFMPEGInfo and a snapshot of the thumbnail settings. Double-clicking a
 * row opens frmVideoThumbnail; on OK, that row or every row takes its options back from the
 * application settings and gets a newly drawn 700x110 strip in its Thumbnail column.
 * btnCopyThumbnails_Click copies each row's DefaultThumbnailImageFilepath, so a row gets a .jpg
 * only after a dialog result has set that path to an existing file. Closing the form saves the
 * settings and deletes the files listed in Messages.c31fdeb64b80d0c92d011062951c5fd8b.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Licensing;

namespace VideoThumbnailCreator
{
    public partial class frmMain : CustomForm
    {
		/// <summary>
		/// Points at the most recently constructed frmMain, and stays null until one is built.
		/// </summary>
		public static frmMain Instance = null;
		public DataTable dt = new DataTable();
		/// <summary>
		/// Stays false until the constructor has bound the grid, and dgVideo_CellDoubleClick does
		/// nothing while it is false.
		/// </summary>
		private bool cdc15fcc010153095547a799d8644a0c4 = false;

		public frmMain()
		{
			InitializeComponent();
			Instance = this;

			// These names, including their spelling, are the keys that every row lookup in
			// AddVideos, dgVideo_CellDoubleClick and btnCopyThumbnails_Click uses, so renaming a
			// column means changing each of those lookups.
			dt.Columns.Add("Filepath", typeof(string));
			// Thumbnail holds the drawn 700x110 strip and DefaultThumbnailImage holds the chosen
			// frame itself; both stay DBNull until a frame is chosen for the row.
			dt.Columns.Add("Thumbnail", typeof(Bitmap));
			dt.Columns.Add("DefaultTimePosition", typeof(bool));
			dt.Columns.Add("DefaultTimePositiionMsecs", typeof(int));
			dt.Columns.Add("DefaultImageFilepath", typeof(string));
			dt.Columns.Add("DefaultThumbnailImage", typeof(Image));
			dt.Columns.Add("DefaultThumbnailImageFilepath", typeof(string));
			dt.Columns.Add("DurationMsecs", typeof(int));
			dt.Columns.Add("ReverseTimePosition", typeof(bool));
			dt.Columns.Add("ImageFromDurationPercentage", typeof(bool));
			dt.Columns.Add("DurationPercentageText", typeof(string));
			dt.Columns.Add("DurationPercentage", typeof(decimal));
			// Each row keeps its FFMPEGInfo so the duration and its display text are at hand when
			// the strip is redrawn.
			dt.Columns.Add("ffmpegInfo", typeof(FFMPEGInfo));

			// Only the designer's Filepath and Thumbnail columns are shown; the other columns carry
			// the row's settings.
			dgVideo.AutoGenerateColumns = false;
			// Binding the table means rows added later by AddVideos appear in the grid without any
			// further call.
			dgVideo.DataSource = dt;
			// Set only after the table is bound, which is what the double-click handler waits for.
			cdc15fcc010153095547a799d8644a0c4 = true;
		}

		/// <summary>
		/// The first row's video, or an empty string when no video is listed.
		/// </summary>
		public string CurrentFirstFilepath
		{
			get { return dt.Rows.Count > 0 ? dt.Rows[0]["Filepath"].ToString() : string.Empty; }
		}

		private void btnAddVideos_Click(object sender, EventArgs e)
		{
			// The dialog sets no filter, so any file can be chosen; on Cancel nothing is added.
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Multiselect = true;
			if (ofd.ShowDialog() == DialogResult.OK)
			{
				AddVideos(ofd.FileNames);
			}
		}

		/// <summary>
		/// Each video becomes a row with the current thumbnail settings and its duration, which
		/// dgVideo_CellDoubleClick hands on from DurationMsecs.
		/// </summary>
		public void AddVideos(string[] filepaths)
		{
			foreach (string filepath in filepaths)
			{
				// FFMPEGInfo is built before the row so its DurationMsecs can be stored; nothing
				// checks for a path already in the table, so adding the same file twice gives two
				// rows.
				FFMPEGInfo info = new FFMPEGInfo(filepath);
				DataRow row = dt.NewRow();
				row["Filepath"] = filepath;
				row["DefaultTimePosition"] = Properties.Settings.Default.DefaultTimePosition;
				row["DefaultTimePositiionMsecs"] = Properties.Settings.Default.DefaultTimePositiionMsecs;
				row["DefaultImageFilepath"] = Properties.Settings.Default.DefaultImageFilepath;
				// Thumbnail and DefaultThumbnailImage are left unset and hold DBNull; the empty
				// path makes btnCopyThumbnails_Click skip the row until a frame is chosen.
				row["DefaultThumbnailImageFilepath"] = String.Empty;
				row["DurationMsecs"] = info.DurationMsecs;
				row["ReverseTimePosition"] = Properties.Settings.Default.ReverseTimePosition;
				row["ImageFromDurationPercentage"] = Properties.Settings.Default.ImageFromDurationPercentage;
				row["DurationPercentageText"] = Properties.Settings.Default.DurationPercentageText;
				row["DurationPercentage"] = Properties.Settings.Default.DurationPercentage;
				row["ffmpegInfo"] = info;
				dt.Rows.Add(row);
			}
		}

		/// <summary>
		/// A row whose strip is not drawn yet shows an empty cell; Mono's image cell cannot
		/// format a database null itself.
		/// </summary>
		private void dgVideo_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.Value == System.DBNull.Value)
			{
				e.Value = null;
				// FormattingApplied tells the grid the value is final, so it does not format the
				// replaced null again.
				e.FormattingApplied = true;
			}
		}

		/// <summary>
		/// Keeps the settings for the next run and deletes the temporary frames.
		/// </summary>
		private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Saving comes first, so the settings are kept even if deleting one of the files below
			// throws.
			Properties.Settings.Default.Save();
			foreach (string file in Messages.c31fdeb64b80d0c92d011062951c5fd8b)
			{
				// Files already gone are skipped, so a list with removed or repeated entries does
				// not throw here.
				if (File.Exists(file))
				{
					File.Delete(file);
				}
			}
		}

		private void dgVideo_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if ( cdc15fcc010153095547a799d8644a0c4)
			{
				// The grid's current row, not the clicked cell's e.RowIndex, decides which video
				// is opened.
				if ( dgVideo.CurrentRow != null && dgVideo.CurrentRow.Index >= 0)
				{
					// The grid is bound to dt, so DataBoundItem is a DataRowView whose Row is the
					// table row itself, and writes to it below show in the grid.
					DataRow currentRow = ((DataRowView)dgVideo.CurrentRow.DataBoundItem).Row;


					// AddVideos fills each of these columns, so parsing their ToString text finds
					// values; DefaultThumbnailImage is the one that can still be DBNull, hence its
					// separate check.
					bool boDefaultTimePosition = bool.Parse(currentRow["DefaultTimePosition"].ToString());
					int intDefaultTimePositiionMsecs = int.Parse(currentRow["DefaultTimePositiionMsecs"].ToString());
					string stringDefaultImageFilepath = currentRow["DefaultImageFilepath"].ToString();
					
					Image defaultThumbnailImage = null;
					if ( currentRow["DefaultThumbnailImage"] != System.DBNull.Value)
					{
						defaultThumbnailImage = (Image)currentRow["DefaultThumbnailImage"];
					}

					string strDefaultThumbnailImageFilepath = currentRow["DefaultThumbnailImageFilepath"].ToString();
					
					int intDurationMsecs = int.Parse(currentRow["DurationMsecs"].ToString());

					string filepath = currentRow["Filepath"].ToString();

					bool boReverseTimePosition = bool.Parse(currentRow["ReverseTimePosition"].ToString());
					bool boImageFromDurationPercentage = bool.Parse(currentRow["ImageFromDurationPercentage"].ToString());
					string durationPercentageText = currentRow["DurationPercentageText"].ToString();
					decimal decDurationPercentage = decimal.Parse(currentRow["DurationPercentage"].ToString());
					
					// The wait cursor stays on while the dialog is open and while the rows are
					// updated, and is cleared after either result.
					this.Cursor = Cursors.WaitCursor;
					// The dialog gets the row's stored options rather than the current application
					// settings, so it opens with what was last applied to this video.
					frmVideoThumbnail frmThumbnail = new frmVideoThumbnail(filepath, intDurationMsecs, boDefaultTimePosition, intDefaultTimePositiionMsecs, stringDefaultImageFilepath, boReverseTimePosition, boImageFromDurationPercentage, decDurationPercentage, durationPercentageText);
					DialogResult result = frmThumbnail.ShowDialog();
					// Any other result leaves every row unchanged.
					if (result == DialogResult.OK)
					{
						this.Cursor = Cursors.WaitCursor;
						if ( !frmThumbnail.chkApplyToAllVideos.Checked)
						{
							//
							// Apply to current file only
							//
							currentRow["DefaultTimePosition"] = Properties.Settings.Default.DefaultTimePosition;
							currentRow["DefaultTimePositiionMsecs"] = Properties.Settings.Default.DefaultTimePositiionMsecs;
							currentRow["DefaultImageFilepath"] = Properties.Settings.Default.DefaultImageFilepath;
							// Only the frame comes from the dialog itself; the row's other options
							// are read back from the application settings after the dialog closes.
							currentRow["DefaultThumbnailImage"] = frmThumbnail.ThumbnailImage;
							currentRow["DefaultThumbnailImageFilepath"] = Properties.Settings.Default.DefaultThumbnailImageFilepath;
							currentRow["ReverseTimePosition"] = Properties.Settings.Default.ReverseTimePosition;
							currentRow["ImageFromDurationPercentage"] = Properties.Settings.Default.ImageFromDurationPercentage;
							currentRow["DurationPercentageText"] = Properties.Settings.Default.DurationPercentageText;
							currentRow["DurationPercentage"] = Properties.Settings.Default.DurationPercentage;

							// Strip layout: a 156x100 black frame box at (5,5) on a 700x110
							// bitmap, with three text lines starting at (170,10).
							Bitmap b = new Bitmap(700, 110);

							FFMPEGInfo info = (FFMPEGInfo)currentRow["ffmpegInfo"];

							using (Graphics g = Graphics.FromImage(b))
							{
								int x = 5;
								int y = 5;
								g.FillRectangle(Brushes.Black, new Rectangle(x, y, 156, 100));
								
								// Thumbnail image within area
								Bitmap thumbnailImageContainerBitmap = new Bitmap(156,100);

								// The frame is drawn only when the settings hold a thumbnail path;
								// otherwise the box stays plain black.
								if ( Properties.Settings.Default.DefaultThumbnailImageFilepath != String.Empty)
								{
									// Thumbnail image within area
									using (Graphics gg = Graphics.FromImage(thumbnailImageContainerBitmap))
									{
										gg.Clear(Color.Black);
										decimal decThumbnailImageWidth = frmThumbnail.ThumbnailImage.Width;
										decimal decThumbnailImageHeight = frmThumbnail.ThumbnailImage.Height;

										decimal decBoundWidth = new decimal(156);
										decimal decBoundHeight = new decimal(100);

										// Both fits are computed, and the one that stays inside
										// 156x100 is used. A 1920x1080 frame gives height
										// 156*1080/1920 = 87 and width 100*1920/1080 = 177. Since
										// 177 >= 156, the frame is drawn 156x87 at y = 50 - 43 =
										// 7, with black bands above and below.
										decimal decTryResizedHeight = (decBoundWidth * decThumbnailImageHeight) / decThumbnailImageWidth;
										int intTryResizedHeight = (int)decTryResizedHeight;

										decimal decTryResizedWidth = (decBoundHeight * decThumbnailImageWidth) / decThumbnailImageHeight;
										int intTryResizedWidth = (int)decTryResizedWidth;

										if ( intTryResizedWidth >= decBoundWidth)
										{
											gg.DrawImage(frmThumbnail.ThumbnailImage, new Rectangle(0, Math.Max(0, 50 - (intTryResizedHeight / 2)), 156, intTryResizedHeight), new Rectangle(0, 0, frmThumbnail.ThumbnailImage.Width, frmThumbnail.ThumbnailImage.Height), GraphicsUnit.Pixel);
										}
										else
										{
											// Taller frames fill the height instead: a 1080x1920
											// frame gives width 56 and is drawn at x = 78 - 28 =
											// 50, centred with black sides.
											gg.DrawImage(frmThumbnail.ThumbnailImage, new Rectangle(Math.Max(0, 78 - (intTryResizedWidth / 2)), 0, intTryResizedWidth, 100), new Rectangle(0, 0, frmThumbnail.ThumbnailImage.Width, frmThumbnail.ThumbnailImage.Height), GraphicsUnit.Pixel);
										}
									}
								}
								else
								{
									using (Graphics gg = Graphics.FromImage(thumbnailImageContainerBitmap))
									{
										gg.Clear(Color.Black);
									}
								}

								// The container bitmap is drawn onto the strip and then disposed,
								// since only the strip is kept.
								g.DrawImage(thumbnailImageContainerBitmap, new Rectangle(x, y, 156, 100));
								thumbnailImageContainerBitmap.Dispose();

								g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

								// Heading
								Font textFont = new Font(dgVideo.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
								x = 170;
								y = 10;
								g.DrawString(Path.GetFileName(filepath), textFont, Brushes.DarkBlue, new PointF(x, y));
								// Each text line moves down by the font height plus 4 pixels.
								y += textFont.Height + 4;

								string durationText = LocalizedText.Translate("Duration") + ": " + info.DurationStr;
								g.DrawString(durationText, textFont, Brushes.Black, new PointF(x, y));
								y += textFont.Height + 4;

								string pickedText = "";
								// The label checks time position first, then image, then duration
								// percentage; with none of them set, the third line is empty.
								if (Properties.Settings.Default.DefaultTimePosition)
								{
									pickedText = LocalizedText.Translate("Time position") + ": " + TimeFormatter.ConvertMsecsToHHMMSSmmm(Properties.Settings.Default.DefaultTimePositiionMsecs);
									if (Properties.Settings.Default.ReverseTimePosition)
									{
										pickedText += " " + LocalizedText.Translate("[reverse]");
									}
								}
								else if (Properties.Settings.Default.DefaultImage)
								{
									pickedText = LocalizedText.Translate("Image") + ": " + Path.GetFileName(Properties.Settings.Default.DefaultImageFilepath);
								}
								else if (Properties.Settings.Default.ImageFromDurationPercentage)
								{
									pickedText = LocalizedText.Translate("Image from duration percentage") + ": " + Properties.Settings.Default.DurationPercentageText;
								}

								g.DrawString(pickedText, textFont, Brushes.Black, new PointF(x, y));
								y += textFont.Height + 4;
								textFont.Dispose();
							}

							// Storing the bitmap in Thumbnail makes the bound grid show the new
							// strip.
							currentRow["Thumbnail"] = b;
						}
						else if ( frmThumbnail.chkApplyToAllVideos.Checked)
						{
							// Update all files
							for (int i = 0; i < dt.Rows.Count; i++)
							{
								// Each row has its own try block, so a row that throws is reported
								// through Messages.ReportException and the loop goes on with the
								// next row.
								try 
								{
									// currentRow is reused for each table row, replacing the row
									// that was double-clicked.
									currentRow = dt.Rows[i];
									
									//
									// Get values
									//
									boDefaultTimePosition = bool.Parse(currentRow["DefaultTimePosition"].ToString());
									intDefaultTimePositiionMsecs = int.Parse(currentRow["DefaultTimePositiionMsecs"].ToString());
									stringDefaultImageFilepath = currentRow["DefaultImageFilepath"].ToString();
									
									// defaultThumbnailImage starts as the row's stored frame, so
									// if none of the modes below sets a new one, the strip is
									// redrawn with the old frame.
									defaultThumbnailImage = null;
									if ( currentRow["DefaultThumbnailImage"] != System.DBNull.Value)
									{
										defaultThumbnailImage = (Image)currentRow["DefaultThumbnailImage"];
									}

									strDefaultThumbnailImageFilepath = currentRow["DefaultThumbnailImageFilepath"].ToString();
									
									intDurationMsecs = int.Parse(currentRow["DurationMsecs"].ToString());

									filepath = currentRow["Filepath"].ToString();

									//
									// Set values
									//
									currentRow["DefaultTimePosition"] = Properties.Settings.Default.DefaultTimePosition;
									currentRow["DefaultTimePositiionMsecs"] = Properties.Settings.Default.DefaultTimePositiionMsecs;
									currentRow["DefaultImageFilepath"] = Properties.Settings.Default.DefaultImageFilepath;
									currentRow["ReverseTimePosition"] = Properties.Settings.Default.ReverseTimePosition;
									currentRow["ImageFromDurationPercentage"] = Properties.Settings.Default.ImageFromDurationPercentage;
									currentRow["DurationPercentageText"] = Properties.Settings.Default.DurationPercentageText;
									currentRow["DurationPercentage"] = Properties.Settings.Default.DurationPercentage;

									FFMPEGInfo info = (FFMPEGInfo)currentRow["ffmpegInfo"];

									// Image mode is checked before time position here, and the
									// single image from the dialog is given to every row.
									if ( Properties.Settings.Default.DefaultImage)
									{
										currentRow["DefaultThumbnailImage"] = frmThumbnail.ThumbnailImage;
										currentRow["DefaultThumbnailImageFilepath"] = Properties.Settings.Default.DefaultThumbnailImageFilepath;

										defaultThumbnailImage = frmThumbnail.ThumbnailImage;
									}
									else if (Properties.Settings.Default.DefaultTimePosition)
									{
										//
										// Custom time
										//
										if ( Properties.Settings.Default.DefaultTimePosition && Properties.Settings.Default.DefaultTimePositiionMsecs > info.DurationMsecs)
										{
											// A position past the video's end is reported and the
											// row's frame is cleared; continue also skips the
											// redraw, so the row's Thumbnail strip stays as it
											// was.
											Messages.ReportOutput(Path.GetFileName(filepath) + ": " + LocalizedText.Translate("Time position exceeds duration"));
											currentRow["DefaultThumbnailImage"] = null;
											currentRow["DefaultThumbnailImageFilepath"] = String.Empty;
											defaultThumbnailImage = null;
											continue;
										}

										string outputTime = TimeFormatter.ConvertMsecsToHHMMSSmmm(Properties.Settings.Default.DefaultTimePositiionMsecs);
										if (Properties.Settings.Default.ReverseTimePosition)
										{
											// Reverse mode counts back from the end: a 90000 ms
											// video with position 10000 takes its frame at 80000
											// ms.
											outputTime = TimeFormatter.ConvertMsecsToHHMMSSmmm(info.DurationMsecs - Properties.Settings.Default.DefaultTimePositiionMsecs);
										}

										// The frame and the file path that ThumbnailGenerator
										// exposes are both stored, and OutputPath is the file
										// btnCopyThumbnails_Click later copies.
										ThumbnailGenerator ff = new ThumbnailGenerator(filepath, outputTime);
										
										currentRow["DefaultThumbnailImage"] = ff.Thumbnail;
										currentRow["DefaultThumbnailImageFilepath"] = ff.OutputPath;

										defaultThumbnailImage = ff.Thumbnail;
									}
									else if (Properties.Settings.Default.ImageFromDurationPercentage)
									{
										decimal decDurationMsecs = info.DurationMsecs;

										// The setting multiplies the duration directly and the
										// cast truncates: a 600000 ms video with 0.25 gives 150000
										// ms.
										decimal decDurationMsecsPercent = decDurationMsecs * Properties.Settings.Default.DurationPercentage;

										string outputTime = TimeFormatter.ConvertMsecsToHHMMSSmmm((int)decDurationMsecsPercent);

										ThumbnailGenerator ff = new ThumbnailGenerator(filepath, outputTime);

                                        // When no frame comes back, the row is cleared and its
                                        // redraw skipped, just as for a position past the end.
                                        if ( ff.Thumbnail == null)
                                        {
                                            currentRow["DefaultThumbnailImage"] = null;
										    currentRow["DefaultThumbnailImageFilepath"] = String.Empty;
                                            defaultThumbnailImage = null;
                                            continue;
                                        }

										currentRow["DefaultThumbnailImage"] = ff.Thumbnail;
										currentRow["DefaultThumbnailImageFilepath"] = ff.OutputPath;

										defaultThumbnailImage = ff.Thumbnail;
									}

									// The strip is drawn as in the single-row branch, but from
									// defaultThumbnailImage, so a row with no frame gets an empty
									// black box.
									Bitmap b = new Bitmap(700, 110);

									using (Graphics g = Graphics.FromImage(b))
									{
										int x = 5;
										int y = 5;
										g.FillRectangle(Brushes.Black, new Rectangle(x, y, 156, 100));
								
										// Thumbnail image within area
										Bitmap thumbnailImageContainerBitmap = new Bitmap(156,100);

										if ( defaultThumbnailImage != null)
										{
											// Thumbnail image within area
											using (Graphics gg = Graphics.FromImage(thumbnailImageContainerBitmap))
											{
												gg.Clear(Color.Black);
												decimal decThumbnailImageWidth = defaultThumbnailImage.Width;
												decimal decThumbnailImageHeight = defaultThumbnailImage.Height;

												decimal decBoundWidth = new decimal(156);
												decimal decBoundHeight = new decimal(100);

												decimal decTryResizedHeight = (decBoundWidth * decThumbnailImageHeight) / decThumbnailImageWidth;
												int intTryResizedHeight = (int)decTryResizedHeight;

												decimal decTryResizedWidth = (decBoundHeight * decThumbnailImageWidth) / decThumbnailImageHeight;
												int intTryResizedWidth = (int)decTryResizedWidth;

												// Same fit rule as the single-row branch: the
												// height-based fit wins when its width reaches the
												// 156 pixel box width.
												if ( intTryResizedWidth >= decBoundWidth)
												{
													gg.DrawImage(defaultThumbnailImage, new Rectangle(0, Math.Max(0, 50 - (intTryResizedHeight / 2)), 156, intTryResizedHeight), new Rectangle(0, 0, defaultThumbnailImage.Width, defaultThumbnailImage.Height), GraphicsUnit.Pixel);
												}
												else
												{
													gg.DrawImage(defaultThumbnailImage, new Rectangle(Math.Max(0, 78 - (intTryResizedWidth / 2)), 0, intTryResizedWidth, 100), new Rectangle(0, 0, defaultThumbnailImage.Width, defaultThumbnailImage.Height), GraphicsUnit.Pixel);
												}
											}
										}
										else
										{
											using (Graphics gg = Graphics.FromImage(thumbnailImageContainerBitmap))
											{
												gg.Clear(Color.Black);
											}
										}

										g.DrawImage(thumbnailImageContainerBitmap, new Rectangle(x, y, 156, 100));
										thumbnailImageContainerBitmap.Dispose();

										g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

										// Heading
										Font textFont = new Font(dgVideo.ColumnHeadersDefaultCellStyle.Font, FontStyle.Bold);
										x = 170;
										y = 10;
										g.DrawString(Path.GetFileName(filepath), textFont, Brushes.DarkBlue, new PointF(x, y));
										y += textFont.Height + 4;

										string durationText = LocalizedText.Translate("Duration") + ": " + info.DurationStr;
										g.DrawString(durationText, textFont, Brushes.Black, new PointF(x, y));
										y += textFont.Height + 4;

										string pickedText = "";
										if (Properties.Settings.Default.DefaultTimePosition)
										{
											pickedText = LocalizedText.Translate("Time position") + ": " + TimeFormatter.ConvertMsecsToHHMMSSmmm(Properties.Settings.Default.DefaultTimePositiionMsecs);
											if (Properties.Settings.Default.ReverseTimePosition)
											{
												pickedText += " " + LocalizedText.Translate("[reverse]");
											}
										}
										else if (Properties.Settings.Default.DefaultImage)
										{
											pickedText = LocalizedText.Translate("Image") + ": " + Path.GetFileName(Properties.Settings.Default.DefaultImageFilepath);
										}
										else if (Properties.Settings.Default.ImageFromDurationPercentage)
										{
											pickedText = LocalizedText.Translate("Image from duration percentage") + ": " + Properties.Settings.Default.DurationPercentageText;
										}

										g.DrawString(pickedText, textFont, Brushes.Black, new PointF(x, y));
										y += textFont.Height + 4;
										textFont.Dispose();
									}

									currentRow["Thumbnail"] = b;
								}
								catch(Exception exc)
								{
									Messages.ReportException(exc);
								}
							}
						}
					}
					// Disposed after either result, and the cursor is reset so the form leaves the
					// wait state.
					frmThumbnail.Dispose();

					this.Cursor = null;
				}
			}
		}

		private void btnOptions_Click(object sender, System.EventArgs e)
		{
			// Shown modally and disposed afterwards; rows already listed keep the options they
			// were given until they are applied again.
			frmOptions frm = new frmOptions();
			frm.ShowDialog(this);
			frm.Dispose();
		}

        private void btnCopyThumbnails_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string filepath = dt.Rows[i]["Filepath"].ToString();

                string thumbnailImageFilepath = dt.Rows[i]["DefaultThumbnailImageFilepath"].ToString();
                // Rows with no chosen frame hold an empty path or a file that no longer exists,
                // and are skipped.
                if (File.Exists(thumbnailImageFilepath))
                {
                    string outputFolder = Path.GetDirectoryName(filepath);
                    // OutputFolderIndex 0 keeps the .jpg next to its video; any other value uses
                    // the OutputFolder setting.
                    if (Properties.Settings.Default.OutputFolderIndex != 0)
                    {
                        outputFolder = Properties.Settings.Default.OutputFolder;
                    }

                    // The name is the video's name with .jpg, so videos\clip.mp4 becomes
                    // videos\clip.jpg; two videos with one base name in a shared output folder
                    // write the same file, and the later row's copy remains.
                    string outputImageFilepath = Path.Combine(outputFolder, Path.GetFileNameWithoutExtension(filepath) + ".jpg");
                    // A thumbnail that already is that file stays as it is.
                    if (string.Equals(Path.GetFullPath(thumbnailImageFilepath), Path.GetFullPath(outputImageFilepath), StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    if (File.Exists(outputImageFilepath))
                    {
                        // Delete if it exists
                        FileInfo fileInfo = new FileInfo(outputImageFilepath);
                        // Clearing the attributes first lets a read-only file be deleted;
                        // File.Copy below, called without overwrite, would throw if the target
                        // were still there.
                        fileInfo.Attributes = FileAttributes.Normal;
                        fileInfo.Delete();
                    }

                    File.Copy(thumbnailImageFilepath, outputImageFilepath);
                }
            }

            // Complete is reported even when no row had a frame to copy.
            Messages.ReportOutput("Complete");
        }

		protected override void Dispose( bool disposing )
		{
			// The disposing flag limits this to explicit disposal, while base.Dispose runs in both
			// cases.
			if( disposing && c7ddc5fa59e9f2b18b18fe61c766b98cd != null)
			{
				c7ddc5fa59e9f2b18b18fe61c766b98cd.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
