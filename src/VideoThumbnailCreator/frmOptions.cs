/*
 * Loads the saved output options into this dialog, lets the user edit them and writes them back
 * into Settings.Default when OK is pressed. frmOptions_Load fills the folder combo box with two
 * fixed entries at index 0 and 1, then the saved recent folders, and sets every control from the
 * settings. btnOk_Click relies on those two fixed positions to decide whether a folder joins the
 * recent list and which OutputFolderIndex to store. The filename preview and the same-as-source
 * folder both come from frmMain.Instance.CurrentFirstFilepath.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Licensing;
using VideoThumbnailCreator.Properties;

namespace VideoThumbnailCreator
{
    public partial class frmOptions : CustomForm
    {
        /// <summary>
        /// Upper bound on how many recent-folder entries btnOk_Click writes back. With 13 entries
        /// after insertion, only the first 11 are joined and saved.
        /// </summary>
        private const int MaxRecentOutputFolders = 11;

        public frmOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Marker text for the first combo entry. Handlers find it by comparing text, so it must
        /// come out the same in Load and in the click handlers.
        /// </summary>
        private static string SameAsSourceFolderText
        {
            get { return LocalizedText.Translate(StringLookup.GetString(17385)); }
        }

        /// <summary>
        /// Used both to split the stored recent list and to join it again. Each saved entry is
        /// followed by it, so splitting yields a trailing empty piece.
        /// </summary>
        private static string RecentFoldersSeparator
        {
            get { return StringLookup.GetString(17639); }
        }

        // Opens the chosen output folder in the shell, creating it if needed.
        private void btnSelectOutputFolder_Click(object sender, EventArgs e)
        {
            string folder;
            // The marker resolves to the directory of the first input file. An empty path means no
            // input is loaded, so an error is shown and nothing is opened.
            if (cmbOutputFolder.Text == SameAsSourceFolderText)
            {
                if (frmMain.Instance.CurrentFirstFilepath == string.Empty)
                {
                    Messages.ShowError(StringLookup.GetString(17426));
                    return;
                }
                folder = Path.GetDirectoryName(frmMain.Instance.CurrentFirstFilepath);
            }
            else
            {
                // Text made only of whitespace is rejected here rather than passed to
                // Directory.Exists.
                if (cmbOutputFolder.Text.Trim() == string.Empty)
                {
                    Messages.ShowError(StringLookup.GetString(17489));
                    return;
                }
                folder = cmbOutputFolder.Text;
            }

            // Any exception while creating the folder (bad path, no access) shows one error and
            // stops before a process is started.
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
            catch
            {
                Messages.ShowError(StringLookup.GetString(17566));
                return;
            }

            // The looked-up program is started through the shell, with the folder formatted into
            // its looked-up argument string.
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = StringLookup.GetString(11409);
            startInfo.UseShellExecute = true;
            startInfo.Arguments = string.Format(StringLookup.GetString(17613), folder);
            Process.Start(startInfo);
        }

        private void frmOptions_Load(object sender, EventArgs e)
        {
            // Order matters: Items[0] and Items[1] are the fixed entries that btnOk_Click compares
            // the chosen text against.
            cmbOutputFolder.Items.Add(SameAsSourceFolderText);
            cmbOutputFolder.Items.Add(Environment.GetFolderPath(Environment.SpecialFolder.Personal)
                + StringLookup.GetString(8436) + Messages.ApplicationName + StringLookup.GetString(17624));
            cmbOutputFolder.SelectedIndex = 0;

            // StringSplitOptions.None keeps empty pieces, such as the one after the trailing
            // separator. The Trim check below skips them.
            string[] recentFolders = Settings.Default.RecentOutputFolders.Split(new string[] { RecentFoldersSeparator }, StringSplitOptions.None);
            foreach (string recentFolder in recentFolders)
            {
                if (recentFolder.Trim() != string.Empty)
                {
                    cmbOutputFolder.Items.Add(recentFolder);
                }
            }

            txtOutputFilenamePattern.Text = Settings.Default.OutputFilenamePattern;
            // A stored value outside 0–4 leaves the designer default in place, which is
            // rbOverwriteExisting checked.
            switch (Settings.Default.OutputWhenExists)
            {
                case 0: rbOverwriteExisting.Checked = true; break;
                case 1: rbAppendSuffixToExistingFiles.Checked = true; break;
                case 2: rbAppendPrefixToExistingFiles.Checked = true; break;
                case 3: rbReturnError.Checked = true; break;
                case 4: rbSkip.Checked = true; break;
            }
            txtOutputFilenamePrefix.Text = Settings.Default.OutputPrefix;
            txtOutputFilenameSuffix.Text = Settings.Default.OutputSuffix;
            // This shows the saved folder text and overrides the index-0 selection made above. The
            // check below re-selects a fixed entry only when the saved index is 0 or 1, so -1
            // keeps this text.
            cmbOutputFolder.Text = Settings.Default.OutputFolder;
            // Called directly because setting the pattern text raises TextChanged only when the
            // text actually changes.
            OnPatternChanged(null, null);
            cbShowMsgOnSuccess.Checked = Settings.Default.ShowMsgOnSuccess;
            if (Settings.Default.OutputFolderIndex == 0 || Settings.Default.OutputFolderIndex == 1)
            {
                cmbOutputFolder.SelectedIndex = Settings.Default.OutputFolderIndex;
            }
            cbExploreOutputFolderWhenDone.Checked = Settings.Default.ExploreOutputFolderWhenDone;
        }

        // Lets the user pick an output folder and selects it in the list.
        private void btnOpenOutputFolder_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current folder only if that folder exists. The marker text
            // and empty text are not valid starting paths.
            if (cmbOutputFolder.Text.Trim() != string.Empty && Directory.Exists(cmbOutputFolder.Text))
            {
                folderBrowserDialog1.SelectedPath = cmbOutputFolder.Text;
            }

            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Comparison is exact and case-sensitive. A match is selected instead of being added
            // again.
            for (int i = 0; i < cmbOutputFolder.Items.Count; i++)
            {
                if (cmbOutputFolder.Items[i].ToString() == folderBrowserDialog1.SelectedPath)
                {
                    cmbOutputFolder.SelectedIndex = i;
                    return;
                }
            }

            // A new path is added only for this session. It reaches the stored recent list when OK
            // is pressed.
            cmbOutputFolder.Items.Add(folderBrowserDialog1.SelectedPath);
            cmbOutputFolder.SelectedIndex = cmbOutputFolder.Items.Count - 1;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // For the marker no folder is needed. Empty or invalid text makes CreateDirectory
            // throw, so the error is shown and nothing is saved.
            if (cmbOutputFolder.Text != SameAsSourceFolderText)
            {
                try
                {
                    if (!Directory.Exists(cmbOutputFolder.Text))
                    {
                        Directory.CreateDirectory(cmbOutputFolder.Text);
                    }
                }
                catch
                {
                    Messages.ShowError(StringLookup.GetString(17566));
                    return;
                }
            }

            // Only folders other than the two fixed entries are remembered as recent.
            if (cmbOutputFolder.Text != cmbOutputFolder.Items[0].ToString() && cmbOutputFolder.Text != cmbOutputFolder.Items[1].ToString())
            {
                string selectedFolder = cmbOutputFolder.Text;
                List<string> recentFolders = new List<string>(Settings.Default.RecentOutputFolders.Split(new string[] { RecentFoldersSeparator }, StringSplitOptions.None));
                recentFolders.Insert(0, selectedFolder);
                // Walks backward from the end down to index 1 so that removals don't shift
                // unvisited indices. Example: stored pieces [A, B, ""] and choice B give [B, A, B,
                // ""]; index 2 is removed, leaving [B, A, ""].
                for (int i = recentFolders.Count - 1; i >= 1; i--)
                {
                    if (recentFolders[i] == selectedFolder)
                    {
                        recentFolders.RemoveAt(i);
                    }
                }

                string joined = "";
                // Each entry is written followed by the separator, so the stored string ends with
                // one.
                for (int i = 0; i < recentFolders.Count && i < MaxRecentOutputFolders; i++)
                {
                    joined = joined + recentFolders[i] + RecentFoldersSeparator;
                }
                Settings.Default.RecentOutputFolders = joined;
            }

            Settings.Default.OutputFilenamePattern = txtOutputFilenamePattern.Text;
            // Maps the checked radio button to the 0–4 codes that frmOptions_Load reads back. If
            // none is checked, the stored value is left unchanged.
            if (rbOverwriteExisting.Checked)
            {
                Settings.Default.OutputWhenExists = 0;
            }
            else if (rbAppendSuffixToExistingFiles.Checked)
            {
                Settings.Default.OutputWhenExists = 1;
            }
            else if (rbAppendPrefixToExistingFiles.Checked)
            {
                Settings.Default.OutputWhenExists = 2;
            }
            else if (rbReturnError.Checked)
            {
                Settings.Default.OutputWhenExists = 3;
            }
            else if (rbSkip.Checked)
            {
                Settings.Default.OutputWhenExists = 4;
            }
            Settings.Default.OutputPrefix = txtOutputFilenamePrefix.Text;
            Settings.Default.OutputSuffix = txtOutputFilenameSuffix.Text;
            // Records which fixed entry was chosen so that Load can reselect it; -1 marks a custom
            // folder.
            if (cmbOutputFolder.Text == cmbOutputFolder.Items[0].ToString())
            {
                Settings.Default.OutputFolderIndex = 0;
            }
            else if (cmbOutputFolder.Text == cmbOutputFolder.Items[1].ToString())
            {
                Settings.Default.OutputFolderIndex = 1;
            }
            else
            {
                Settings.Default.OutputFolderIndex = -1;
            }
            Settings.Default.OutputFolder = cmbOutputFolder.Text;
            Settings.Default.ShowMsgOnSuccess = cbShowMsgOnSuccess.Checked;
            Settings.Default.ExploreOutputFolderWhenDone = cbExploreOutputFolderWhenDone.Checked;
            // Assigning DialogResult closes a modally shown form and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        // Shows the filename pattern applied to the first input file.
        private void OnPatternChanged(object sender, EventArgs e)
        {
            // With no input loaded, the file name stays empty, so the token simply disappears from
            // the preview.
            string firstFileName = "";
            if (frmMain.Instance.CurrentFirstFilepath != string.Empty)
            {
                firstFileName = Path.GetFileNameWithoutExtension(frmMain.Instance.CurrentFirstFilepath);
            }
            // Replace substitutes every occurrence of the looked-up token; for an input of
            // C:\v\clip.mp4, each occurrence becomes clip.
            txtOutputFilenamePttrnApplyed.Text = txtOutputFilenamePattern.Text.Replace(StringLookup.GetString(17646), firstFileName);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog without touching any setting.
            DialogResult = DialogResult.Cancel;
        }
    }
}
