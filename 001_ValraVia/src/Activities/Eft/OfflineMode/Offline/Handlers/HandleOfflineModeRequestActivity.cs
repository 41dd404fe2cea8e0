namespace ValraVia.Activities.Eft.OfflineMode.Offline.Handlers
{
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Eft;

    /// <summary>
    /// Handles a request while offline; Execute returns null, so callers must cope with no result.
    /// </summary>
    public class HandleOfflineModeRequestActivity : IEftResultActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EftResult Execute()
        {
            return null;
        }

        public EftRequest EftRequest { get; set; }
    }
}
