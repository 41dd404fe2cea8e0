namespace ValraVia.Activities.Eft.OfflineMode.Helpers
{
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Data.Offline.Repositories;

    /// <summary>
    /// Counts payments stored while offline; Execute always returns zero, and the flag and change
    /// handler stay unused.
    /// </summary>
    public class OfflineModeEntryCountActivity : IResultActivity<int>
    {
        private bool _isChecked;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Execute()
        {
            return 0;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOfflineModeEntryCountChanged()
        {
        }

        public IOfflineModeRepository OfflineModeRepository { get; set; }
    }
}
