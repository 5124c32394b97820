namespace VideoThumbnailCreator
{
    public partial class frmOptions : CustomForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOutputFilenamePattern;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtOutputFilenamePttrnApplyed;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton rbOverwriteExisting;
        private System.Windows.Forms.RadioButton rbAppendSuffixToExistingFiles;
        private System.Windows.Forms.RadioButton rbAppendPrefixToExistingFiles;
        private System.Windows.Forms.RadioButton rbReturnError;
        private System.Windows.Forms.TextBox txtOutputFilenamePrefix;
        private System.Windows.Forms.TextBox txtOutputFilenameSuffix;
        private System.Windows.Forms.RadioButton rbSkip;
        private System.Windows.Forms.Label lblOutputFilenamePatternDescr;
        private System.Windows.Forms.Label lblAdvancedOutputOptionsDescr;
        private System.Windows.Forms.Button btnSelectOutputFolder;
        private System.Windows.Forms.Button btnOpenOutputFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.ToolTip toolTips;
        private System.Windows.Forms.CheckBox cbShowMsgOnSuccess;
        private System.Windows.Forms.CheckBox cbExploreOutputFolderWhenDone;
        public System.Windows.Forms.ComboBox cmbOutputFolder;
        private System.Windows.Forms.Label makeOutputFolderLbl;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
            this.label1 = new System.Windows.Forms.Label();
            this.txtOutputFilenamePattern = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOutputFilenamePttrnApplyed = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.rbOverwriteExisting = new System.Windows.Forms.RadioButton();
            this.rbAppendSuffixToExistingFiles = new System.Windows.Forms.RadioButton();
            this.rbAppendPrefixToExistingFiles = new System.Windows.Forms.RadioButton();
            this.rbReturnError = new System.Windows.Forms.RadioButton();
            this.txtOutputFilenameSuffix = new System.Windows.Forms.TextBox();
            this.txtOutputFilenamePrefix = new System.Windows.Forms.TextBox();
            this.rbSkip = new System.Windows.Forms.RadioButton();
            this.lblOutputFilenamePatternDescr = new System.Windows.Forms.Label();
            this.lblAdvancedOutputOptionsDescr = new System.Windows.Forms.Label();
            this.btnSelectOutputFolder = new System.Windows.Forms.Button();
            this.btnOpenOutputFolder = new System.Windows.Forms.Button();
            this.cmbOutputFolder = new System.Windows.Forms.ComboBox();
            this.makeOutputFolderLbl = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTips = new System.Windows.Forms.ToolTip(this.components);
            this.cbShowMsgOnSuccess = new System.Windows.Forms.CheckBox();
            this.cbExploreOutputFolderWhenDone = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkBlue;
            this.label1.Name = "label1";
            // 
            // txtOutputFilenamePattern
            // 
            resources.ApplyResources(this.txtOutputFilenamePattern, "txtOutputFilenamePattern");
            this.txtOutputFilenamePattern.Name = "txtOutputFilenamePattern";
            this.txtOutputFilenamePattern.TextChanged += new System.EventHandler(this.OnPatternChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // txtOutputFilenamePttrnApplyed
            // 
            resources.ApplyResources(this.txtOutputFilenamePttrnApplyed, "txtOutputFilenamePttrnApplyed");
            this.txtOutputFilenamePttrnApplyed.Name = "txtOutputFilenamePttrnApplyed";
            this.txtOutputFilenamePttrnApplyed.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.DarkBlue;
            this.label6.Name = "label6";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.DarkBlue;
            this.label8.Name = "label8";
            // 
            // rbOverwriteExisting
            // 
            resources.ApplyResources(this.rbOverwriteExisting, "rbOverwriteExisting");
            this.rbOverwriteExisting.BackColor = System.Drawing.Color.Transparent;
            this.rbOverwriteExisting.Checked = true;
            this.rbOverwriteExisting.Name = "rbOverwriteExisting";
            this.rbOverwriteExisting.TabStop = true;
            this.rbOverwriteExisting.UseVisualStyleBackColor = false;
            // 
            // rbAppendSuffixToExistingFiles
            // 
            resources.ApplyResources(this.rbAppendSuffixToExistingFiles, "rbAppendSuffixToExistingFiles");
            this.rbAppendSuffixToExistingFiles.BackColor = System.Drawing.Color.Transparent;
            this.rbAppendSuffixToExistingFiles.Name = "rbAppendSuffixToExistingFiles";
            this.rbAppendSuffixToExistingFiles.UseVisualStyleBackColor = false;
            // 
            // rbAppendPrefixToExistingFiles
            // 
            resources.ApplyResources(this.rbAppendPrefixToExistingFiles, "rbAppendPrefixToExistingFiles");
            this.rbAppendPrefixToExistingFiles.BackColor = System.Drawing.Color.Transparent;
            this.rbAppendPrefixToExistingFiles.Name = "rbAppendPrefixToExistingFiles";
            this.rbAppendPrefixToExistingFiles.UseVisualStyleBackColor = false;
            // 
            // rbReturnError
            // 
            resources.ApplyResources(this.rbReturnError, "rbReturnError");
            this.rbReturnError.BackColor = System.Drawing.Color.Transparent;
            this.rbReturnError.Name = "rbReturnError";
            this.rbReturnError.UseVisualStyleBackColor = false;
            // 
            // txtOutputFilenameSuffix
            // 
            resources.ApplyResources(this.txtOutputFilenameSuffix, "txtOutputFilenameSuffix");
            this.txtOutputFilenameSuffix.Name = "txtOutputFilenameSuffix";
            // 
            // txtOutputFilenamePrefix
            // 
            resources.ApplyResources(this.txtOutputFilenamePrefix, "txtOutputFilenamePrefix");
            this.txtOutputFilenamePrefix.Name = "txtOutputFilenamePrefix";
            // 
            // rbSkip
            // 
            resources.ApplyResources(this.rbSkip, "rbSkip");
            this.rbSkip.BackColor = System.Drawing.Color.Transparent;
            this.rbSkip.Name = "rbSkip";
            this.rbSkip.UseVisualStyleBackColor = false;
            // 
            // lblOutputFilenamePatternDescr
            // 
            resources.ApplyResources(this.lblOutputFilenamePatternDescr, "lblOutputFilenamePatternDescr");
            this.lblOutputFilenamePatternDescr.BackColor = System.Drawing.Color.Transparent;
            this.lblOutputFilenamePatternDescr.Name = "lblOutputFilenamePatternDescr";
            // 
            // lblAdvancedOutputOptionsDescr
            // 
            resources.ApplyResources(this.lblAdvancedOutputOptionsDescr, "lblAdvancedOutputOptionsDescr");
            this.lblAdvancedOutputOptionsDescr.BackColor = System.Drawing.Color.Transparent;
            this.lblAdvancedOutputOptionsDescr.Name = "lblAdvancedOutputOptionsDescr";
            // 
            // btnSelectOutputFolder
            // 
            resources.ApplyResources(this.btnSelectOutputFolder, "btnSelectOutputFolder");
            this.btnSelectOutputFolder.Image = global::Licensing.Icons.folder;
            this.btnSelectOutputFolder.Name = "btnSelectOutputFolder";
            this.toolTips.SetToolTip(this.btnSelectOutputFolder, resources.GetString("btnSelectOutputFolder.ToolTip"));
            this.btnSelectOutputFolder.UseVisualStyleBackColor = true;
            this.btnSelectOutputFolder.Click += new System.EventHandler(this.btnSelectOutputFolder_Click);
            // 
            // btnOpenOutputFolder
            // 
            resources.ApplyResources(this.btnOpenOutputFolder, "btnOpenOutputFolder");
            this.btnOpenOutputFolder.Name = "btnOpenOutputFolder";
            this.toolTips.SetToolTip(this.btnOpenOutputFolder, resources.GetString("btnOpenOutputFolder.ToolTip"));
            this.btnOpenOutputFolder.UseVisualStyleBackColor = true;
            this.btnOpenOutputFolder.Click += new System.EventHandler(this.btnOpenOutputFolder_Click);
            // 
            // cmbOutputFolder
            // 
            resources.ApplyResources(this.cmbOutputFolder, "cmbOutputFolder");
            this.cmbOutputFolder.BackColor = System.Drawing.SystemColors.Control;
            this.cmbOutputFolder.FormattingEnabled = true;
            this.cmbOutputFolder.Name = "cmbOutputFolder";
            // 
            // label7
            // 
            resources.ApplyResources(this.makeOutputFolderLbl, "label7");
            this.makeOutputFolderLbl.BackColor = System.Drawing.Color.Transparent;
            this.makeOutputFolderLbl.ForeColor = System.Drawing.Color.DarkBlue;
            this.makeOutputFolderLbl.Name = "label7";
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::Licensing.Icons.ExitImage;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Image = global::Licensing.Icons.check;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cbShowMsgOnSuccess
            // 
            resources.ApplyResources(this.cbShowMsgOnSuccess, "cbShowMsgOnSuccess");
            this.cbShowMsgOnSuccess.ForeColor = System.Drawing.Color.DarkBlue;
            this.cbShowMsgOnSuccess.Name = "cbShowMsgOnSuccess";
            this.cbShowMsgOnSuccess.UseVisualStyleBackColor = true;
            // 
            // cbExploreOutputFolderWhenDone
            // 
            resources.ApplyResources(this.cbExploreOutputFolderWhenDone, "cbExploreOutputFolderWhenDone");
            this.cbExploreOutputFolderWhenDone.ForeColor = System.Drawing.Color.DarkBlue;
            this.cbExploreOutputFolderWhenDone.Name = "cbExploreOutputFolderWhenDone";
            this.cbExploreOutputFolderWhenDone.UseVisualStyleBackColor = true;
            // 
            // frmOptions
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cbExploreOutputFolderWhenDone);
            this.Controls.Add(this.cbShowMsgOnSuccess);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnSelectOutputFolder);
            this.Controls.Add(this.btnOpenOutputFolder);
            this.Controls.Add(this.cmbOutputFolder);
            this.Controls.Add(this.makeOutputFolderLbl);
            this.Controls.Add(this.lblOutputFilenamePatternDescr);
            this.Controls.Add(this.lblAdvancedOutputOptionsDescr);
            this.Controls.Add(this.txtOutputFilenamePrefix);
            this.Controls.Add(this.rbSkip);
            this.Controls.Add(this.txtOutputFilenameSuffix);
            this.Controls.Add(this.rbReturnError);
            this.Controls.Add(this.rbAppendPrefixToExistingFiles);
            this.Controls.Add(this.rbAppendSuffixToExistingFiles);
            this.Controls.Add(this.rbOverwriteExisting);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtOutputFilenamePttrnApplyed);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtOutputFilenamePattern);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptions";
            this.Load += new System.EventHandler(this.frmOptions_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
