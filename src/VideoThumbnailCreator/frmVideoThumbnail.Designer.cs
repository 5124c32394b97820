namespace VideoThumbnailCreator {
    partial class frmVideoThumbnail {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVideoThumbnail));
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.rbImage = new System.Windows.Forms.RadioButton();
            this.txtImageFilepath = new System.Windows.Forms.TextBox();
            this.btnBrowseImage = new System.Windows.Forms.Button();
            this.rbTimeDuration = new System.Windows.Forms.RadioButton();
            this.numHours = new System.Windows.Forms.NumericUpDown();
            this.lblHHMMSSCC = new System.Windows.Forms.Label();
            this.lblHHMMSSMSECS = new System.Windows.Forms.Label();
            this.numMinutes = new System.Windows.Forms.NumericUpDown();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.numSeconds = new System.Windows.Forms.NumericUpDown();
            this.numMsecs = new System.Windows.Forms.NumericUpDown();
            this.lblHours = new System.Windows.Forms.Label();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.lblSecs = new System.Windows.Forms.Label();
            this.lblMillisecs = new System.Windows.Forms.Label();
            this.tbTimePosition = new System.Windows.Forms.TrackBar();
            this.chkApplyToAllVideos = new System.Windows.Forms.CheckBox();
            this.chkReverseTimePosition = new System.Windows.Forms.CheckBox();
            this.rbDurationPercentage = new System.Windows.Forms.RadioButton();
            this.cmbDurationPercentage = new System.Windows.Forms.ComboBox();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnQuickSave = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMsecs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTimePosition)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            resources.ApplyResources(this.pictureBox, "pictureBox");
            this.pictureBox.BackColor = System.Drawing.Color.DimGray;
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.TabStop = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Image = global::Licensing.Icons.ExitImage;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Image = global::Licensing.Icons.check;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rbImage
            // 
            resources.ApplyResources(this.rbImage, "rbImage");
            this.rbImage.ForeColor = System.Drawing.Color.DarkBlue;
            this.rbImage.Name = "rbImage";
            this.rbImage.TabStop = true;
            this.rbImage.UseVisualStyleBackColor = true;
            this.rbImage.CheckedChanged += new System.EventHandler(this.rbImage_CheckedChanged);
            // 
            // txtImageFilepath
            // 
            resources.ApplyResources(this.txtImageFilepath, "txtImageFilepath");
            this.txtImageFilepath.Name = "txtImageFilepath";
            this.txtImageFilepath.ReadOnly = true;
            // 
            // btnBrowseImage
            // 
            resources.ApplyResources(this.btnBrowseImage, "btnBrowseImage");
            this.btnBrowseImage.Name = "btnBrowseImage";
            this.btnBrowseImage.UseVisualStyleBackColor = true;
            this.btnBrowseImage.Click += new System.EventHandler(this.btnBrowseImage_Click);
            // 
            // rbTimeDuration
            // 
            resources.ApplyResources(this.rbTimeDuration, "rbTimeDuration");
            this.rbTimeDuration.ForeColor = System.Drawing.Color.DarkBlue;
            this.rbTimeDuration.Name = "rbTimeDuration";
            this.rbTimeDuration.TabStop = true;
            this.rbTimeDuration.UseVisualStyleBackColor = true;
            this.rbTimeDuration.CheckedChanged += new System.EventHandler(this.rbTimeDuration_CheckedChanged);
            // 
            // numHours
            // 
            resources.ApplyResources(this.numHours, "numHours");
            this.numHours.Maximum = new decimal(new int[] {
            1316134912,
            2328,
            0,
            0});
            this.numHours.Name = "numHours";
            this.numHours.ValueChanged += new System.EventHandler(this.txtTimeDurationInput_ValueChanged);
            // 
            // lblHHMMSSCC
            // 
            resources.ApplyResources(this.lblHHMMSSCC, "lblHHMMSSCC");
            this.lblHHMMSSCC.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblHHMMSSCC.Name = "lblHHMMSSCC";
            // 
            // lblHHMMSSMSECS
            // 
            resources.ApplyResources(this.lblHHMMSSMSECS, "lblHHMMSSMSECS");
            this.lblHHMMSSMSECS.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblHHMMSSMSECS.Name = "lblHHMMSSMSECS";
            // 
            // numMinutes
            // 
            resources.ApplyResources(this.numMinutes, "numMinutes");
            this.numMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numMinutes.Name = "numMinutes";
            this.numMinutes.ValueChanged += new System.EventHandler(this.txtTimeDurationInput_ValueChanged);
            // 
            // lblSeparator
            // 
            resources.ApplyResources(this.lblSeparator, "lblSeparator");
            this.lblSeparator.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSeparator.Name = "lblSeparator";
            // 
            // numSeconds
            // 
            resources.ApplyResources(this.numSeconds, "numSeconds");
            this.numSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numSeconds.Name = "numSeconds";
            this.numSeconds.ValueChanged += new System.EventHandler(this.txtTimeDurationInput_ValueChanged);
            // 
            // numMsecs
            // 
            resources.ApplyResources(this.numMsecs, "numMsecs");
            this.numMsecs.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numMsecs.Name = "numMsecs";
            this.numMsecs.ValueChanged += new System.EventHandler(this.txtTimeDurationInput_ValueChanged);
            // 
            // lblHours
            // 
            resources.ApplyResources(this.lblHours, "lblHours");
            this.lblHours.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblHours.Name = "lblHours";
            // 
            // lblMinutes
            // 
            resources.ApplyResources(this.lblMinutes, "lblMinutes");
            this.lblMinutes.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblMinutes.Name = "lblMinutes";
            // 
            // lblSecs
            // 
            resources.ApplyResources(this.lblSecs, "lblSecs");
            this.lblSecs.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblSecs.Name = "lblSecs";
            // 
            // lblMillisecs
            // 
            resources.ApplyResources(this.lblMillisecs, "lblMillisecs");
            this.lblMillisecs.ForeColor = System.Drawing.Color.DarkBlue;
            this.lblMillisecs.Name = "lblMillisecs";
            // 
            // tbTimePosition
            // 
            resources.ApplyResources(this.tbTimePosition, "tbTimePosition");
            this.tbTimePosition.Name = "tbTimePosition";
            this.tbTimePosition.Scroll += new System.EventHandler(this.tbTimePosition_Scroll);
            this.tbTimePosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbTimePosition_MouseUp);
            // 
            // chkApplyToAllVideos
            // 
            resources.ApplyResources(this.chkApplyToAllVideos, "chkApplyToAllVideos");
            this.chkApplyToAllVideos.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkApplyToAllVideos.Name = "chkApplyToAllVideos";
            this.chkApplyToAllVideos.UseVisualStyleBackColor = true;
            // 
            // chkReverseTimePosition
            // 
            resources.ApplyResources(this.chkReverseTimePosition, "chkReverseTimePosition");
            this.chkReverseTimePosition.ForeColor = System.Drawing.Color.DarkBlue;
            this.chkReverseTimePosition.Name = "chkReverseTimePosition";
            this.chkReverseTimePosition.UseVisualStyleBackColor = true;
            this.chkReverseTimePosition.CheckedChanged += new System.EventHandler(this.chkReverseTimePosition_CheckedChanged);
            // 
            // rbDurationPercentage
            // 
            resources.ApplyResources(this.rbDurationPercentage, "rbDurationPercentage");
            this.rbDurationPercentage.ForeColor = System.Drawing.Color.DarkBlue;
            this.rbDurationPercentage.Name = "rbDurationPercentage";
            this.rbDurationPercentage.TabStop = true;
            this.rbDurationPercentage.UseVisualStyleBackColor = true;
            this.rbDurationPercentage.CheckedChanged += new System.EventHandler(this.rbDurationPercentage_CheckedChanged);
            // 
            // cmbDurationPercentage
            // 
            resources.ApplyResources(this.cmbDurationPercentage, "cmbDurationPercentage");
            this.cmbDurationPercentage.FormattingEnabled = true;
            this.cmbDurationPercentage.Name = "cmbDurationPercentage";
            this.cmbDurationPercentage.SelectedIndexChanged += new System.EventHandler(this.cmbDurationPercentage_SelectedIndexChanged);
            this.cmbDurationPercentage.TextChanged += new System.EventHandler(this.cmbDurationPercentage_TextChanged);
            // 
            // btnSaveAs
            // 
            resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnQuickSave
            // 
            this.btnQuickSave.Image = global::Licensing.Icons.disk_blue;
            resources.ApplyResources(this.btnQuickSave, "btnQuickSave");
            this.btnQuickSave.Name = "btnQuickSave";
            this.btnQuickSave.UseVisualStyleBackColor = true;
            this.btnQuickSave.Click += new System.EventHandler(this.btnQuickSave_Click);
            // 
            // frmVideoThumbnail
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnQuickSave);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.cmbDurationPercentage);
            this.Controls.Add(this.rbDurationPercentage);
            this.Controls.Add(this.chkReverseTimePosition);
            this.Controls.Add(this.chkApplyToAllVideos);
            this.Controls.Add(this.tbTimePosition);
            this.Controls.Add(this.lblMillisecs);
            this.Controls.Add(this.lblSecs);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.lblHours);
            this.Controls.Add(this.numMsecs);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.numSeconds);
            this.Controls.Add(this.lblHHMMSSMSECS);
            this.Controls.Add(this.numMinutes);
            this.Controls.Add(this.lblHHMMSSCC);
            this.Controls.Add(this.numHours);
            this.Controls.Add(this.rbTimeDuration);
            this.Controls.Add(this.btnBrowseImage);
            this.Controls.Add(this.txtImageFilepath);
            this.Controls.Add(this.rbImage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pictureBox);
            this.Name = "frmVideoThumbnail";
            this.Load += new System.EventHandler(this.frmVideoThumbnail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMsecs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbTimePosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbImage;
        private System.Windows.Forms.TextBox txtImageFilepath;
        private System.Windows.Forms.Button btnBrowseImage;
        private System.Windows.Forms.RadioButton rbTimeDuration;
        private System.Windows.Forms.NumericUpDown numHours;
        private System.Windows.Forms.Label lblHHMMSSCC;
        private System.Windows.Forms.Label lblHHMMSSMSECS;
        private System.Windows.Forms.NumericUpDown numMinutes;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.NumericUpDown numSeconds;
        private System.Windows.Forms.NumericUpDown numMsecs;
        private System.Windows.Forms.Label lblHours;
        private System.Windows.Forms.Label lblMinutes;
        private System.Windows.Forms.Label lblSecs;
        private System.Windows.Forms.Label lblMillisecs;
        private System.Windows.Forms.TrackBar tbTimePosition;
        public System.Windows.Forms.CheckBox chkApplyToAllVideos;
        public System.Windows.Forms.CheckBox chkReverseTimePosition;
        private System.Windows.Forms.RadioButton rbDurationPercentage;
        private System.Windows.Forms.ComboBox cmbDurationPercentage;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button btnQuickSave;
    }
}
