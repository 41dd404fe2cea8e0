namespace ValraVia.Activities.Eft.OfflineMode.Helpers
{
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Data.Offline.Repositories;

    /// <summary>
    /// Counts payments stored while offline: Execute returns the offline store's count of entries
    /// not yet sent. The flag and change handler stay unused.
    /// </summary>
    public class OfflineModeEntryCountActivity : IResultActivity<int>
    {
        private bool _isChecked;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Execute()
        {
            return this.OfflineModeRepository.CountUnProcessed();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOfflineModeEntryCountChanged()
        {
        }

        public IOfflineModeRepository OfflineModeRepository { get; set; }
    }
}
