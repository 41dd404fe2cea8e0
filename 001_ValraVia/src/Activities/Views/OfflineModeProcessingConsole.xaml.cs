/*
 * Runs the offline batch in a console window and shows its progress through the
 * OfflineModeProcessingViewModel passed in as data context. The process button starts the batch on
 * this window's own ProcessOfflineModeEntriesActivity. ProcessingCompleted copies the reported
 * statuses into the view model and shows the reset-errors button only when failures remain.
 * ResetErrors adds a note to each failed entry and re-marks it. The close and finished buttons
 * both close the window.
 */
namespace ValraVia.Activities.Views
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;

    using ValraVia.Activities.Eft.OfflineMode.Helpers;
    using ValraVia.Activities.Support.Events;
    using ValraVia.Activities.Views.Models;
    using ValraVia.Data.Offline.Repositories;

    #endregion
    /// <summary>
    /// Console window for processing the offline mode entries.
    /// </summary>
    public partial class OfflineModeProcessingConsole
    {
        #region Constants and Fields

        private object _syncRoot;

        /// <summary>
        /// Null when the parameterless constructor is used; ResetErrors and ProcessingCompleted
        /// both dereference it.
        /// </summary>
        private OfflineModeProcessingViewModel _dataContext;

        /// <summary>
        /// Each window builds its own activity and repository when it is constructed.
        /// </summary>
        private ProcessOfflineModeEntriesActivity _processOfflineModeEntriesActivity =
            new ProcessOfflineModeEntriesActivity { OfflineModeRepository = new OfflineModeRepository() };

        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public OfflineModeProcessingConsole()
        {
            this.InitializeComponent();
        }

        public OfflineModeProcessingConsole(OfflineModeProcessingViewModel messageViewModel)
        {
            this.InitializeComponent();

            this._dataContext = messageViewModel;

            this.DataContext = this._dataContext;
        }

        #endregion

        #region Handlers

        #endregion

        #region Methods

        private void OnCloseClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnProcessingClicked(object sender, RoutedEventArgs e)
        {
            this._processOfflineModeEntriesActivity.PerformOfflineBatch();
        }

        private void OnFinishedClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ResetErrors_Click(object sender, RoutedEventArgs e)
        {
            this.ResetErrors();
        }

        private void PaintScreen()
        {
            this.ResetErrorsButton.IsEnabled = false;
            this.ResetErrorsButton.Visibility = Visibility.Hidden;

            this.ProcessingButton.IsEnabled = true;
            this.ProcessingButton.Visibility = Visibility.Visible;

            this.FinishedButton.IsEnabled = true;
            this.FinishedButton.Visibility = Visibility.Visible;
        }

        private void ResetErrors()
        {
            var filteredList = from ome in this._dataContext.OfflineModeEntries
                               where ome.ProcessingStatus.Equals("d")
                               select ome;

            for (var i = 0; (i < this._dataContext.OfflineModeEntries.Length); i++)
            {
                var set = false;

                // The inner loop runs while some entry is still at "d" and stops once the current
                // entry is changed. Each failed entry therefore gets " Failed to process. "
                // appended once. For example, two entries at "d" are both re-marked "dd", and a
                // second call finds none.
                for (var j = 0; (j < filteredList.Count()) && !set; j++)
                {
                    if (this._dataContext.OfflineModeEntries[i].ProcessingStatus.Equals("d"))
                    {
                        this._dataContext.OfflineModeEntries[i].ErrorMessage += " Failed to process. ";

                        this._dataContext.OfflineModeEntries[i].ProcessingStatus = "dd";

                        set = true;
                    }
                }
            }

            this.ResetErrorsButton.IsEnabled = false;
            this.ResetErrorsButton.Visibility = Visibility.Collapsed;
        }

        private void ProcessingCompleted(object sender, OfflineModeEntryProcessedEventArgs e)
        {
            // The view model is updated first so that FailureCount reflects the statuses in e
            // before the buttons are chosen.
            this.UpdateViewModel(e);

            if (this._dataContext.FailureCount > 0)
            {
                // With failures, Processing is forced to false even if some entries are still
                // blank. Otherwise it keeps the value the OfflineModeEntries setter worked out
                // from the pending count.
                this._dataContext.Processing = false;

                this.ResetErrorsButton.IsEnabled = true;
                this.ResetErrorsButton.Visibility = Visibility.Visible;
            }
            else
            {
                this.ResetErrorsButton.IsEnabled = false;
                this.ResetErrorsButton.Visibility = Visibility.Hidden;
            }

            this.FinishedButton.IsEnabled = true;
            this.FinishedButton.Visibility = Visibility.Visible;
        }

        private void UpdateViewModel(OfflineModeEntryProcessedEventArgs e)
        {
            this._dataContext.OfflineModeEntries = e.Statuses;
        }

        #endregion
    }
}
