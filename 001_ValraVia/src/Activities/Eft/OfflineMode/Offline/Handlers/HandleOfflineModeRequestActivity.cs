namespace ValraVia.Activities.Eft.OfflineMode.Offline.Handlers
{
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Eft.OfflineMode.Offline.Processors;
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Eft;

    /// <summary>
    /// Handles a request while offline: Execute runs the activity OfflineModeActivityFactory gives
    /// for the request and returns its result.
    /// </summary>
    public class HandleOfflineModeRequestActivity : IEftResultActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EftResult Execute()
        {
            return OfflineModeActivityFactory.Create(this.EftRequest).Execute();
        }

        public EftRequest EftRequest { get; set; }
    }
}
