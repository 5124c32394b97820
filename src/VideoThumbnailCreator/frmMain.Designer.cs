namespace VideoThumbnailCreator
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer c7ddc5fa59e9f2b18b18fe61c766b98cd = null;

        private void InitializeComponent()
        {
            this.c7ddc5fa59e9f2b18b18fe61c766b98cd = new System.ComponentModel.Container();
            this.dgVideo = new System.Windows.Forms.DataGridView();
            this.Filepath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Thumbnail = new System.Windows.Forms.DataGridViewImageColumn();
            this.btnAddVideos = new System.Windows.Forms.Button();
            this.btnOptions = new System.Windows.Forms.Button();
            this.btnCopyThumbnails = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.c7ddc5fa59e9f2b18b18fe61c766b98cd);
            ((System.ComponentModel.ISupportInitialize)(this.dgVideo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAddVideos
            // 
            this.btnAddVideos.Location = new System.Drawing.Point(12, 12);
            this.btnAddVideos.Name = "btnAddVideos";
            this.btnAddVideos.Size = new System.Drawing.Size(130, 30);
            this.btnAddVideos.TabIndex = 0;
            this.btnAddVideos.Text = "Add videos...";
            this.btnAddVideos.UseVisualStyleBackColor = true;
            this.btnAddVideos.Click += new System.EventHandler(this.btnAddVideos_Click);
            // 
            // btnOptions
            // 
            this.btnOptions.Location = new System.Drawing.Point(148, 12);
            this.btnOptions.Name = "btnOptions";
            this.btnOptions.Size = new System.Drawing.Size(130, 30);
            this.btnOptions.TabIndex = 1;
            this.btnOptions.Text = "Options...";
            this.btnOptions.UseVisualStyleBackColor = true;
            this.btnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // btnCopyThumbnails
            // 
            this.btnCopyThumbnails.Location = new System.Drawing.Point(284, 12);
            this.btnCopyThumbnails.Name = "btnCopyThumbnails";
            this.btnCopyThumbnails.Size = new System.Drawing.Size(130, 30);
            this.btnCopyThumbnails.TabIndex = 2;
            this.btnCopyThumbnails.Text = "Copy thumbnails";
            this.btnCopyThumbnails.UseVisualStyleBackColor = true;
            this.btnCopyThumbnails.Click += new System.EventHandler(this.btnCopyThumbnails_Click);
            // 
            // dgVideo
            // 
            this.dgVideo.AllowUserToAddRows = false;
            this.dgVideo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgVideo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Filepath,
            this.Thumbnail});
            this.dgVideo.Location = new System.Drawing.Point(12, 48);
            this.dgVideo.Name = "dgVideo";
            this.dgVideo.ReadOnly = true;
            this.dgVideo.RowTemplate.Height = 114;
            this.dgVideo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgVideo.Size = new System.Drawing.Size(1000, 500);
            this.dgVideo.TabIndex = 3;
            this.dgVideo.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgVideo_CellFormatting);
            this.dgVideo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgVideo_CellDoubleClick);
            // 
            // Filepath
            // 
            this.Filepath.DataPropertyName = "Filepath";
            this.Filepath.HeaderText = "Video";
            this.Filepath.Name = "Filepath";
            this.Filepath.ReadOnly = true;
            this.Filepath.Width = 250;
            // 
            // Thumbnail
            // 
            this.Thumbnail.DataPropertyName = "Thumbnail";
            this.Thumbnail.HeaderText = "Thumbnail";
            this.Thumbnail.Name = "Thumbnail";
            this.Thumbnail.ReadOnly = true;
            this.Thumbnail.Width = 704;
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(1024, 560);
            this.Controls.Add(this.dgVideo);
            this.Controls.Add(this.btnCopyThumbnails);
            this.Controls.Add(this.btnOptions);
            this.Controls.Add(this.btnAddVideos);
            this.Name = "frmMain";
            this.Text = Licensing.Messages.ApplicationName;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgVideo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgVideo;
        private System.Windows.Forms.DataGridViewTextBoxColumn Filepath;
        private System.Windows.Forms.DataGridViewImageColumn Thumbnail;
        private System.Windows.Forms.Button btnAddVideos;
        private System.Windows.Forms.Button btnOptions;
        private System.Windows.Forms.Button btnCopyThumbnails;
        public System.Windows.Forms.Timer timer1;
    }
}
