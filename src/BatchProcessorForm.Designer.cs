namespace AudioPaint
{
    partial class BatchProcessorForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchProcessorForm));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.radioWavePerPicture = new System.Windows.Forms.RadioButton();
            this.radioStitchWaves = new System.Windows.Forms.RadioButton();
            this.treeView = new System.Windows.Forms.TreeView();
            this.treeImageList = new System.Windows.Forms.ImageList(this.components);
            this.btnAddFile = new System.Windows.Forms.Button();
            this.btnAddFolder = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.checkSaveInPicFolder = new System.Windows.Forms.CheckBox();
            this.radioUsePictureName = new System.Windows.Forms.RadioButton();
            this.radioUseBaseName = new System.Windows.Forms.RadioButton();
            this.textBaseName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(391, 329);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "Generate";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(472, 329);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // radioWavePerPicture
            // 
            this.radioWavePerPicture.AutoSize = true;
            this.radioWavePerPicture.Checked = true;
            this.radioWavePerPicture.Location = new System.Drawing.Point(356, 13);
            this.radioWavePerPicture.Name = "radioWavePerPicture";
            this.radioWavePerPicture.Size = new System.Drawing.Size(174, 17);
            this.radioWavePerPicture.TabIndex = 1;
            this.radioWavePerPicture.TabStop = true;
            this.radioWavePerPicture.Text = "generate a wave file per picture";
            this.radioWavePerPicture.UseVisualStyleBackColor = true;
            // 
            // radioStitchWaves
            // 
            this.radioStitchWaves.AutoSize = true;
            this.radioStitchWaves.Location = new System.Drawing.Point(356, 135);
            this.radioStitchWaves.Name = "radioStitchWaves";
            this.radioStitchWaves.Size = new System.Drawing.Size(168, 17);
            this.radioStitchWaves.TabIndex = 2;
            this.radioStitchWaves.Text = "generate a single big wave file";
            this.radioStitchWaves.UseVisualStyleBackColor = true;
            this.radioStitchWaves.CheckedChanged += new System.EventHandler(this.radioStitchWaves_CheckedChanged);
            // 
            // treeView
            // 
            this.treeView.HideSelection = false;
            this.treeView.ImageIndex = 0;
            this.treeView.ImageList = this.treeImageList;
            this.treeView.Location = new System.Drawing.Point(13, 13);
            this.treeView.Name = "treeView";
            this.treeView.SelectedImageIndex = 0;
            this.treeView.Size = new System.Drawing.Size(324, 304);
            this.treeView.TabIndex = 3;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // treeImageList
            // 
            this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeImageList.ImageStream")));
            this.treeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeImageList.Images.SetKeyName(0, "treeFolder.bmp");
            this.treeImageList.Images.SetKeyName(1, "treePicture.bmp");
            // 
            // btnAddFile
            // 
            this.btnAddFile.Location = new System.Drawing.Point(96, 329);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Size = new System.Drawing.Size(75, 23);
            this.btnAddFile.TabIndex = 4;
            this.btnAddFile.Text = "Add File";
            this.btnAddFile.UseVisualStyleBackColor = true;
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // btnAddFolder
            // 
            this.btnAddFolder.Location = new System.Drawing.Point(179, 329);
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Size = new System.Drawing.Size(75, 23);
            this.btnAddFolder.TabIndex = 4;
            this.btnAddFolder.Text = "Add Folder";
            this.btnAddFolder.UseVisualStyleBackColor = true;
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(262, 329);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 4;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(13, 329);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 6;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "BMP files|*.bmp|JPG files|*.jpg|PNG files|*.png|GIF files|*.gif|All files|*.*";
            this.openFileDialog.Multiselect = true;
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.Black;
            this.pictureBox.Location = new System.Drawing.Point(356, 164);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(191, 153);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 7;
            this.pictureBox.TabStop = false;
            // 
            // checkSaveInPicFolder
            // 
            this.checkSaveInPicFolder.AutoSize = true;
            this.checkSaveInPicFolder.Location = new System.Drawing.Point(374, 37);
            this.checkSaveInPicFolder.Name = "checkSaveInPicFolder";
            this.checkSaveInPicFolder.Size = new System.Drawing.Size(124, 17);
            this.checkSaveInPicFolder.TabIndex = 8;
            this.checkSaveInPicFolder.Text = "save in picture folder";
            this.checkSaveInPicFolder.UseVisualStyleBackColor = true;
            // 
            // radioUsePictureName
            // 
            this.radioUsePictureName.AutoSize = true;
            this.radioUsePictureName.Checked = true;
            this.radioUsePictureName.Location = new System.Drawing.Point(11, 7);
            this.radioUsePictureName.Name = "radioUsePictureName";
            this.radioUsePictureName.Size = new System.Drawing.Size(106, 17);
            this.radioUsePictureName.TabIndex = 9;
            this.radioUsePictureName.TabStop = true;
            this.radioUsePictureName.Text = "use picture name";
            this.radioUsePictureName.UseVisualStyleBackColor = true;
            // 
            // radioUseBaseName
            // 
            this.radioUseBaseName.AutoSize = true;
            this.radioUseBaseName.Location = new System.Drawing.Point(11, 30);
            this.radioUseBaseName.Name = "radioUseBaseName";
            this.radioUseBaseName.Size = new System.Drawing.Size(100, 17);
            this.radioUseBaseName.TabIndex = 9;
            this.radioUseBaseName.Text = "use base name:";
            this.radioUseBaseName.UseVisualStyleBackColor = true;
            this.radioUseBaseName.CheckedChanged += new System.EventHandler(this.radioUseBaseName_CheckedChanged);
            // 
            // textBaseName
            // 
            this.textBaseName.Location = new System.Drawing.Point(28, 54);
            this.textBaseName.Name = "textBaseName";
            this.textBaseName.Size = new System.Drawing.Size(156, 20);
            this.textBaseName.TabIndex = 10;
            this.textBaseName.Text = "picture";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioUseBaseName);
            this.panel1.Controls.Add(this.textBaseName);
            this.panel1.Controls.Add(this.radioUsePictureName);
            this.panel1.Location = new System.Drawing.Point(363, 53);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(198, 78);
            this.panel1.TabIndex = 11;
            // 
            // BatchProcessorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(570, 358);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.checkSaveInPicFolder);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAddFolder);
            this.Controls.Add(this.btnAddFile);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.radioStitchWaves);
            this.Controls.Add(this.radioWavePerPicture);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "BatchProcessorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Batch Processor";
            this.Shown += new System.EventHandler(this.BatchProcessorForm_Shown);
            this.Load += new System.EventHandler(this.BatchProcessorForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton radioWavePerPicture;
        private System.Windows.Forms.RadioButton radioStitchWaves;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.Button btnAddFile;
        private System.Windows.Forms.Button btnAddFolder;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.CheckBox checkSaveInPicFolder;
        private System.Windows.Forms.RadioButton radioUsePictureName;
        private System.Windows.Forms.RadioButton radioUseBaseName;
        private System.Windows.Forms.TextBox textBaseName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ImageList treeImageList;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
    }
}
