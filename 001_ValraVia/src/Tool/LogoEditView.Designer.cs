namespace ValraVia.Tool
{
    partial class LogoEditView
    {
        /// <summary>
        /// Creates the window's controls, places them and wires their handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblImageFile = new System.Windows.Forms.Label();
            this.txtImageFile = new System.Windows.Forms.TextBox();
            this.btnImageBrowse = new System.Windows.Forms.Button();
            this.lblImageName = new System.Windows.Forms.Label();
            this.lblCopyImage = new System.Windows.Forms.Label();
            this.lblCopyStatus = new System.Windows.Forms.Label();
            this.lblCopyFile = new System.Windows.Forms.Label();
            this.pbCopyProgress = new System.Windows.Forms.ProgressBar();
            this.btnAbort = new System.Windows.Forms.Button();
            this.grpAdMode = new System.Windows.Forms.GroupBox();
            this.lblAdMode = new System.Windows.Forms.Label();
            this.cboAdMode = new System.Windows.Forms.ComboBox();
            this.btnEnterAd = new System.Windows.Forms.Button();
            this.grpOposDevice = new System.Windows.Forms.GroupBox();
            this.cboOposDevice = new System.Windows.Forms.ComboBox();
            this.btnApplyDevice = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.bgwCopyWorker = new System.ComponentModel.BackgroundWorker();
            this.grpAdMode.SuspendLayout();
            this.grpOposDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblImageFile
            // 
            this.lblImageFile.AutoSize = true;
            this.lblImageFile.Location = new System.Drawing.Point(12, 15);
            this.lblImageFile.Name = "lblImageFile";
            this.lblImageFile.Size = new System.Drawing.Size(55, 13);
            this.lblImageFile.TabIndex = 0;
            this.lblImageFile.Text = "Image File";
            // 
            // txtImageFile
            // 
            this.txtImageFile.Location = new System.Drawing.Point(90, 12);
            this.txtImageFile.Name = "txtImageFile";
            this.txtImageFile.ReadOnly = true;
            this.txtImageFile.Size = new System.Drawing.Size(274, 20);
            this.txtImageFile.TabIndex = 1;
            // 
            // btnImageBrowse
            // 
            this.btnImageBrowse.Location = new System.Drawing.Point(370, 10);
            this.btnImageBrowse.Name = "btnImageBrowse";
            this.btnImageBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnImageBrowse.TabIndex = 2;
            this.btnImageBrowse.Text = "Browse...";
            this.btnImageBrowse.UseVisualStyleBackColor = true;
            this.btnImageBrowse.Click += new System.EventHandler(this.btnImageBrowse_Click);
            // 
            // lblImageName
            // 
            this.lblImageName.AutoSize = true;
            this.lblImageName.Location = new System.Drawing.Point(12, 45);
            this.lblImageName.Name = "lblImageName";
            this.lblImageName.Size = new System.Drawing.Size(67, 13);
            this.lblImageName.TabIndex = 3;
            this.lblImageName.Text = "Image Name";
            // 
            // lblCopyImage
            // 
            this.lblCopyImage.AutoSize = true;
            this.lblCopyImage.Location = new System.Drawing.Point(90, 45);
            this.lblCopyImage.Name = "lblCopyImage";
            this.lblCopyImage.Size = new System.Drawing.Size(0, 13);
            this.lblCopyImage.TabIndex = 4;
            // 
            // lblCopyStatus
            // 
            this.lblCopyStatus.AutoSize = true;
            this.lblCopyStatus.Location = new System.Drawing.Point(12, 75);
            this.lblCopyStatus.Name = "lblCopyStatus";
            this.lblCopyStatus.Size = new System.Drawing.Size(0, 13);
            this.lblCopyStatus.TabIndex = 5;
            // 
            // lblCopyFile
            // 
            this.lblCopyFile.AutoSize = true;
            this.lblCopyFile.Location = new System.Drawing.Point(90, 75);
            this.lblCopyFile.Name = "lblCopyFile";
            this.lblCopyFile.Size = new System.Drawing.Size(0, 13);
            this.lblCopyFile.TabIndex = 6;
            // 
            // pbCopyProgress
            // 
            this.pbCopyProgress.Location = new System.Drawing.Point(12, 100);
            this.pbCopyProgress.Name = "pbCopyProgress";
            this.pbCopyProgress.Size = new System.Drawing.Size(433, 23);
            this.pbCopyProgress.TabIndex = 7;
            // 
            // btnAbort
            // 
            this.btnAbort.Enabled = false;
            this.btnAbort.Location = new System.Drawing.Point(370, 130);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Size = new System.Drawing.Size(75, 23);
            this.btnAbort.TabIndex = 8;
            this.btnAbort.Text = "Abort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // grpAdMode
            // 
            this.grpAdMode.Controls.Add(this.lblAdMode);
            this.grpAdMode.Controls.Add(this.cboAdMode);
            this.grpAdMode.Controls.Add(this.btnEnterAd);
            this.grpAdMode.Location = new System.Drawing.Point(12, 165);
            this.grpAdMode.Name = "grpAdMode";
            this.grpAdMode.Size = new System.Drawing.Size(210, 105);
            this.grpAdMode.TabIndex = 9;
            this.grpAdMode.TabStop = false;
            this.grpAdMode.Text = "Advertisement";
            // 
            // lblAdMode
            // 
            this.lblAdMode.AutoSize = true;
            this.lblAdMode.Location = new System.Drawing.Point(10, 25);
            this.lblAdMode.Name = "lblAdMode";
            this.lblAdMode.Size = new System.Drawing.Size(34, 13);
            this.lblAdMode.TabIndex = 0;
            this.lblAdMode.Text = "Mode";
            // 
            // cboAdMode
            // 
            this.cboAdMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAdMode.Location = new System.Drawing.Point(10, 45);
            this.cboAdMode.Name = "cboAdMode";
            this.cboAdMode.Size = new System.Drawing.Size(190, 21);
            this.cboAdMode.TabIndex = 1;
            this.cboAdMode.SelectedIndexChanged += new System.EventHandler(this.cboAdMode_SelectedIndexChanged);
            this.cboAdMode.Click += new System.EventHandler(this.cboAdMode_Click);
            // 
            // btnEnterAd
            // 
            this.btnEnterAd.Location = new System.Drawing.Point(125, 72);
            this.btnEnterAd.Name = "btnEnterAd";
            this.btnEnterAd.Size = new System.Drawing.Size(75, 23);
            this.btnEnterAd.TabIndex = 2;
            this.btnEnterAd.Text = "Enter";
            this.btnEnterAd.UseVisualStyleBackColor = true;
            this.btnEnterAd.Click += new System.EventHandler(this.btnEnterAd_Click);
            // 
            // grpOposDevice
            // 
            this.grpOposDevice.Controls.Add(this.cboOposDevice);
            this.grpOposDevice.Controls.Add(this.btnApplyDevice);
            this.grpOposDevice.Location = new System.Drawing.Point(235, 165);
            this.grpOposDevice.Name = "grpOposDevice";
            this.grpOposDevice.Size = new System.Drawing.Size(210, 105);
            this.grpOposDevice.TabIndex = 10;
            this.grpOposDevice.TabStop = false;
            this.grpOposDevice.Text = "OPOS Device";
            // 
            // cboOposDevice
            // 
            this.cboOposDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOposDevice.Location = new System.Drawing.Point(10, 45);
            this.cboOposDevice.Name = "cboOposDevice";
            this.cboOposDevice.Size = new System.Drawing.Size(190, 21);
            this.cboOposDevice.TabIndex = 0;
            // 
            // btnApplyDevice
            // 
            this.btnApplyDevice.Location = new System.Drawing.Point(125, 72);
            this.btnApplyDevice.Name = "btnApplyDevice";
            this.btnApplyDevice.Size = new System.Drawing.Size(75, 23);
            this.btnApplyDevice.TabIndex = 1;
            this.btnApplyDevice.Text = "Apply";
            this.btnApplyDevice.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(370, 285);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bgwCopyWorker
            // 
            this.bgwCopyWorker.WorkerReportsProgress = true;
            this.bgwCopyWorker.WorkerSupportsCancellation = true;
            this.bgwCopyWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCopyWorker_DoWork);
            this.bgwCopyWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwCopyWorker_ProgressChanged);
            this.bgwCopyWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCopyWorker_RunWorkerCompleted);
            // 
            // LogoEditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 320);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.grpOposDevice);
            this.Controls.Add(this.grpAdMode);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.pbCopyProgress);
            this.Controls.Add(this.lblCopyFile);
            this.Controls.Add(this.lblCopyStatus);
            this.Controls.Add(this.lblCopyImage);
            this.Controls.Add(this.lblImageName);
            this.Controls.Add(this.btnImageBrowse);
            this.Controls.Add(this.txtImageFile);
            this.Controls.Add(this.lblImageFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LogoEditView";
            this.Text = "ValraVia Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LogoEditView_FormClosing);
            this.grpAdMode.ResumeLayout(false);
            this.grpAdMode.PerformLayout();
            this.grpOposDevice.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
