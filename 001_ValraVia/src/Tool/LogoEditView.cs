/*
 * A Windows Forms window that lets the user pick an image file, copies it on a background worker
 * with progress and status labels, and lists advertisement modes in a combo box. Browsing stores
 * the chosen path in FileToCopy, swaps the browse and abort buttons, and starts bgwCopyWorker with
 * the bare file name as the image name. DoWork runs CopyImageFileActivity off the UI thread and
 * reports 0% and 100%. ProgressChanged and RunWorkerCompleted then update the bar, the labels and
 * the buttons on the UI thread. Abort and form closing both go through one cancel path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ValraVia.Tool.Properties;

namespace ValraVia.Tool
{
    public partial class LogoEditView : Form
    {
        /// <summary>
        /// Full path from the open dialog; FileToCopy receives the same value and is what the
        /// worker and the labels read.
        /// </summary>
        private string ImageFileName;
        private string FileToCopy;
        /// <summary>
        /// Built in the constructor; its AdModeLookup supplies the entries of cboAdMode.
        /// </summary>
        private AdvertisementMode advertisementMode;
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
                InitializeComponent();
                advertisementMode = new AdvertisementMode();
                // Adds names in key order 0 to Count-1, so a combo index equals its AdModeLookup
                // key; with the six options, index 2 is "Cycle Ad Once".
                for (Int32 mode = 0; mode < advertisementMode.AdModeLookup.Count; mode++)
                {
                    cboAdMode.Items.Add(advertisementMode.AdModeLookup[mode]);
                }
            }

        private Boolean PopulateOPOSList()
        {
            return true;
        }

        private Boolean GetConfigData()
        {
            return true;
        }

        /// <summary>
        /// Picks the image file and starts copying it to the terminal under its file name.
        /// </summary>
        private void btnImageBrowse_Click(object sender, EventArgs e)
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Filter = Properties.Resources.ImageFilter;
                    // A cancelled dialog returns before any field, label or button changes, so a
                    // copy already in progress is left as it is.
                    if (openFileDialog.ShowDialog(this) != DialogResult.OK) return;
                    ImageFileName = openFileDialog.FileName;
                }
                txtImageFile.Text = ImageFileName;
                FileToCopy = ImageFileName;
                // Browse stays disabled and abort enabled until RunWorkerCompleted reverses both;
                // this also keeps RunWorkerAsync from being called on a busy worker, which would
                // throw InvalidOperationException.
                btnImageBrowse.Enabled = false;
                btnAbort.Enabled = true;
                // Passes only the file name, for example C:\img\logo.bmp gives logo.bmp, which
                // DoWork reads back from Argument as the image name.
                bgwCopyWorker.RunWorkerAsync(Path.GetFileName(FileToCopy));
            }

        private Int32 GetRegisterNumber()
        {
            return 0;
        }

        private void cboAdMode_SelectedIndexChanged(object sender, EventArgs e)
            {
            }

        private void cboAdMode_Click(object sender, EventArgs e)
            {
            }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls; progress goes through
        /// ReportProgress, which the BackgroundWorker raises as ProgressChanged on the UI thread.
        /// </summary>
        private void bgwCopyWorker_DoWork(object sender, DoWorkEventArgs doWorkEventArgs)
            {
                CopyImageFileActivity copyImageFileActivity = new CopyImageFileActivity();
                copyImageFileActivity.backgroundWorker = bgwCopyWorker;
                copyImageFileActivity.doWorkEventArgs = doWorkEventArgs;
                copyImageFileActivity.FileToCopy = FileToCopy;
                copyImageFileActivity.ImageName = (String)doWorkEventArgs.Argument;
                // Reporting 0% first resets the bar and shows the image name in the labels before
                // the copy starts.
                bgwCopyWorker.ReportProgress(0, copyImageFileActivity.ImageName);
                // Result is set even on a cancelled run; RunWorkerCompleted reads it only when the
                // run was not cancelled, because reading Result after a cancel throws.
                doWorkEventArgs.Result = copyImageFileActivity.Execute();
                // Cancellation is checked only after Execute returns, so an abort ends the run
                // here unless the activity checks the worker it was handed.
                if (bgwCopyWorker.CancellationPending)
                {
                    doWorkEventArgs.Cancel = true;
                }
                else
                {
                    bgwCopyWorker.ReportProgress(100, copyImageFileActivity.ImageName);
                }
            }

        private void bgwCopyWorker_ProgressChanged(object sender, ProgressChangedEventArgs progressChangedEventArgs)
            {
                // DoWork reports only 0 and 100, so the value stays within the bar's range.
                pbCopyProgress.Value = progressChangedEventArgs.ProgressPercentage;
                SetCopyFileLabels(Properties.Resources.CopyStatusLabelText, (String)progressChangedEventArgs.UserState);
            }

        private void bgwCopyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
            {
                btnAbort.Enabled = false;
                btnImageBrowse.Enabled = true;
                // Shows the error box when DoWork threw, or when the run finished uncancelled with
                // Result false; a cancelled run shows none. Error is tested first because reading
                // Result after an exception rethrows it.
                if (runWorkerCompletedEventArgs.Error != null
                    || (!runWorkerCompletedEventArgs.Cancelled && !(Boolean)runWorkerCompletedEventArgs.Result))
                {
                    MessageBox.Show(this, Properties.Resources.DownloadErrorMessageText, Properties.Resources.DownloadErrorCaptionText,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Cancelled selects the cancelled text; any other outcome, including an error,
                // selects the completed text.
                ResetCopyStatusLabels(runWorkerCompletedEventArgs.Cancelled ? Properties.Resources.CancelledStatusLableText
                    : Properties.Resources.CompletedStatusLableText, Path.GetFileName(FileToCopy));
            }

        /// <summary>
        /// Closing the window stops a running copy, as abort does.
        /// </summary>
        private void LogoEditView_FormClosing(object sender, FormClosingEventArgs e)
            {
                // Reuses the abort path, which does nothing when no copy is running.
                btnAbort_Click(sender, e);
            }

        private void btnEnterAd_Click(object sender, EventArgs e)
            {
            }

        private void btnAbort_Click(object sender, EventArgs e)
            {
                // Returning when idle keeps the abort text off the status label when there is
                // nothing to cancel.
                if (!bgwCopyWorker.IsBusy) return;
                // CancelAsync only sets CancellationPending; DoWork checks it after Execute, sets
                // Cancel, and RunWorkerCompleted then sees Cancelled.
                bgwCopyWorker.CancelAsync();
                lblCopyStatus.Text = Properties.Resources.AbortStatusLabelText;
            }

        private void btnClose_Click(object sender, EventArgs e)
            {
                Close();
            }

        /// <summary>
        /// Shows the status, the file being copied and the image name it gets on the terminal.
        /// </summary>
        private void SetCopyFileLabels(string labelText, string imageName)
            {
                lblCopyStatus.Text = labelText;
                lblCopyFile.Text = FileToCopy;
                lblCopyImage.Text = imageName;
            }

        /// <summary>
        /// Shows how the copy ended; the file label is cleared.
        /// </summary>
        private void ResetCopyStatusLabels(string labelText, string imageName)
            {
                SetCopyFileLabels(labelText, imageName);
                lblCopyFile.Text = String.Empty;
            }

        protected override void Dispose(Boolean disposing)
            {
                // Disposes the component container only when called through Dispose(), not from a
                // finalizer, then lets Form release its own resources.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }

        private void UpdateConfiguation()
            {
            }
    }

    /// <summary>
    /// Maps the keys 0 to 5 to the ad setting names, in SettingOptions order.
    /// </summary>
    public class AdvertisementMode
    {
        public Dictionary<Int32, String> AdModeLookup;
        public Dictionary<Int32, String> AdImageLookup;

        /// <summary>
        /// The array position of each name becomes its AdModeLookup key and therefore its combo box
        /// index.
        /// </summary>
        private String[] SettingOptions = {"Disable Ad", "Display Single Ad", "Cycle Ad Once", "Cycle Ad Repeat", "Display Last Digit Specific Ad", "Display Device Specific Ad"};

        public AdvertisementMode()
            {
                AdModeLookup = new Dictionary<Int32, String>();
                for (Int32 mode = 0; mode < SettingOptions.Length; mode++)
                {
                    AdModeLookup.Add(mode, SettingOptions[mode]);
                }
            }

        public void LoadImageNames()
            {
            }
    }
}
