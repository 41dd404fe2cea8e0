namespace ValraVia.Activities.Configuration
{
    using ValraVia.Activities.Support;
    using ValraVia.Activities.Support.DTO.Configuration;

    public class ConvertOfflineModeEntriesForDisplayActivity : IResultActivity<OfflineModeDisplayEntry[]>
    {
        /// <summary>
        /// As written, this returns null rather than an empty array, so callers must check for
        /// null.
        /// </summary>
        public OfflineModeDisplayEntry[] Execute()
            {
                return null;
            }
    }
}
