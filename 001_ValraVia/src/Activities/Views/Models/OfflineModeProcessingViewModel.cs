/*
 * Keeps the offline entries shown during batch processing and works out progress from their status
 * marks. Assigning OfflineModeEntries counts the blank, "8" and "d" entries. From those counts it
 * sets Processing, CanRetry, the retry visibility, SuccessfulCount and FailureCount. Any change to
 * an entry's mark therefore needs the array assigned again. UpdateEntryProcessingStatus does this
 * for one entry found by invoice number.
 */
namespace ValraVia.Activities.Views.Models
{
    #region Using Directives

    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    
    using ValraVia.Activities.Support.DTO.Configuration;
    
    #endregion
    /// <summary>
    /// The <see cref="OfflineModeProcessingViewModel"/> object to represent
    /// the offline mode entries being processed.
    /// </summary>
    public class OfflineModeProcessingViewModel : INotifyPropertyChanged
    {
        #region Constants and Fields

        private bool? _finishedButtonEnabled = false;
        private bool? _processButtonEnabled = true;

        private Visibility _retryButtonVisibility;
        private string _processingButtonText;


        /// <summary>
        /// Every element needs a non-null ProcessingStatus once the array is assigned, because the
        /// setter calls Trim and Equals on it.
        /// </summary>
        private OfflineModeDisplayEntry[] _entries;

        private PropertyChangedEventHandler _PropertyChanged;

        #endregion
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OfflineModeProcessingViewModel()
        {
        }

        #endregion
        #region Methods
        
        /// <summary>
        /// OfflineModeEntries must be assigned first, because FirstOrDefault on a null array
        /// throws. Only the first entry with a matching invoice number is marked.
        /// </summary>
        public void UpdateEntryProcessingStatus(string invoiceNumber, bool successful)
        {
            // Matches on exact invoice text; when no entry matches, nothing changes. The entries are
            // assigned again so the counts follow the new mark.
            var entry = this.OfflineModeEntries.FirstOrDefault(ome => ome.InvoiceNumber == invoiceNumber);
            if (entry != null)
            {
                // Successful entries get "8" and failed ones get "d", the same marks the
                // OfflineModeEntries setter counts.
                entry.ProcessingStatus = successful ? "8" : "d";
                this.OfflineModeEntries = this._entries;
            }
        }
        #endregion
        #region Properties

        public bool? FinishedButtonEnabled
        {
            get { return this._finishedButtonEnabled; }
            set { this._finishedButtonEnabled = value; }
        }

        public bool? ProcessingButtonEnabled
        {
            get { return this._processButtonEnabled; }
            set { this._processButtonEnabled = value; }
        }

        public Visibility RetryButtonVisibilty
        {
            get { return this._retryButtonVisibility; }
            set { this._retryButtonVisibility = value; }
        }

        public string ProcessingButtonText
        {
            get { return this._processingButtonText; }
            set { this._processingButtonText = value; }
        }

        public OfflineModeDisplayEntry[] OfflineModeEntries
        {
            get { return this._entries; }
            set
            {
                this._entries = value;

                // Blank or whitespace-only marks count as pending, so an entry at " " keeps
                // processing open. Marks other than blank, "8" and "d" fall into none of the three
                // counts.
                var pending = (from ome in this._entries select ome).Count(ome => string.IsNullOrEmpty(ome.ProcessingStatus.Trim()));

                var success = (from ome in this._entries select ome).Count(ome => ome.ProcessingStatus.Equals("8"));

                var failed = (from ome in this._entries select ome).Count(ome => ome.ProcessingStatus.Equals("d"));

                // Processing ends once no entry is blank, and Retry is then offered when any entry
                // failed. For example, with entries at "8" and "d" Retry becomes visible, but with 3
                // entries at "8" it stays collapsed.
                if (pending == 0)
                {
                    this.Processing = false;
                    this.CanRetry = failed > 0;

                    this._retryButtonVisibility = failed > 0 ? Visibility.Visible : Visibility.Collapsed;
                }
                else
                {
                    // For example, entries at "", "8" and "d" give one pending entry. Processing
                    // stays true and Retry stays collapsed, while SuccessfulCount and FailureCount
                    // are each 1.
                    this.Processing = true;
                    this.CanRetry = false;

                    this._retryButtonVisibility = Visibility.Collapsed;
                }

                this.SuccessfulCount = success;
                this.FailureCount = failed;
            }
        }

        public bool CanRetry { get; set; }

        public bool Processing { get; set; }

        public int SuccessfulCount { get; set; }

        public int FailureCount { get; set; }

        #endregion
        #region Events

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._PropertyChanged += value; }
            remove { this._PropertyChanged -= value; }
        }

        #endregion

        #region Methods

        private void OnPropertyChanged(string name)
        {
            
        }

        #endregion
    }
}
