using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using ValraVia.Tool.Properties;

namespace ValraVia.Tool
{
    public class LogoEditView : Form
    {
        private string ImageFileName;
        private string FileToCopy;
        private AdvertisementMode AdImageLookup;
        private int CycleAdOnCount;

        private IContainer components;
        private Button btnImageBrowse;
        private TextBox txtImageFile;
        private Label lblImageFile;
        private ProgressBar pbCopyProgress;
        private Button btnAbort;
        private Button btnClose;
        private Label lblCopyStatus;
        private BackgroundWorker bgwCopyWorker;
        private Label lblCopyFile;
        private Label lblCopyImage;
        private Label lblImageName;
        private GroupBox grpAdMode;
        private Button btnEnterAd;
        private ComboBox cboAdMode;
        private Label lblAdMode;
        private GroupBox grpOposDevice;
        private Button btnApplyDevice;
        private ComboBox cboOposDevice;

        public LogoEditView()
            {
            }

        private Boolean PopulateOPOSList()
        {
            return true;
        }

        private Boolean GetConfigData()
        {
            return true;
        }

        private void btnImageBrowse_Click(object sender, EventArgs e)
            {
            }

        /// <summary>
        /// As written, this returns 0 for every call.
        /// </summary>
        private Int32 GetRegisterNumber()
        {
            return 0;
        }

        /// <summary>
        /// Fires whenever the selected advertisement mode changes, including changes made from
        /// code.
        /// </summary>
        private void cboAdMode_SelectedIndexChanged(object sender, EventArgs e)
            {
            }

        private void cboAdMode_Click(object sender, EventArgs e)
            {
            }

        /// <summary>
        /// Runs on a worker thread, so it must not touch the form's controls directly.
        /// </summary>
        private void bgwCopyWorker_DoWork(object sender, DoWorkEventArgs doWorkEventArgs)
            {
            }

        /// <summary>
        /// Runs on the UI thread, so this is the place where the progress bar and status labels can
        /// be updated.
        /// </summary>
        private void bgwCopyWorker_ProgressChanged(object sender, ProgressChangedEventArgs progressChangedEventArgs)
            {
            }

        /// <summary>
        /// Also runs on the UI thread, and it runs whether the copy finished, was cancelled or
        /// threw.
        /// </summary>
        private void bgwCopyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
            {
            }

        private void LogoEditView_FormClosing(object sender, FormClosingEventArgs e)
            {
            }

        private void btnEnterAd_Click(object sender, EventArgs e)
            {
            }

        private void btnAbort_Click(object sender, EventArgs e)
            {
            }

        private void btnClose_Click(object sender, EventArgs e)
            {
            }

        private void SetCopyFileLabels(string labelText, string imageName)
            {
            }

        private void ResetCopyStatusLabels(string labelText, string imageName)
            {
            }

        protected override void Dispose(Boolean disposing)
            {
            }

        private void UpdateConfiguation()
            {
            }
    }

    /// <summary>
    /// Holds the lookups behind the advertisement mode choices offered in the edit view.
    /// </summary>
    public class AdvertisementMode
    {
        /// <summary>
        /// Both lookups are keyed by Int32, so a duplicate key cannot be held twice.
        /// </summary>
        public Dictionary<Int32, String> AdModeLookup;
        public Dictionary<Int32, String> AdImageLookup;

        /// <summary>
        /// Six modes in a fixed order, so each mode's position in this array is stable from 0 to 5.
        /// </summary>
        private String[] SettingOptions = {"Disable Ad", "Display Single Ad", "Cycle Ad Once", "Cycle Ad Repeat", "Display Last Digit Specific Ad", "Display Device Specific Ad"};

        public AdvertisementMode()
            {
            }

        public void LoadImageNames()
            {
            }
    }
}
