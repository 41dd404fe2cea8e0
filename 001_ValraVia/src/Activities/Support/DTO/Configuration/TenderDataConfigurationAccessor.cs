using System.Collections.Generic;

namespace ValraVia.Activities.Support.DTO.Configuration
{
    /// <summary>
    /// The tenders ValraVia manages, as the configuration loaded them.
    /// </summary>
    public class TenderDataConfigurationAccessor
    {
        public static TenderDataConfigurationAccessor Current { get; } = new TenderDataConfigurationAccessor();

        /// <summary>The managed tenders; whoever loads the configuration fills this list, nothing in ValraVia does.</summary>
        public List<Tender> ManagedTenders { get; } = new List<Tender>();

        public IEnumerable<Tender> GetManagedTenderData()
        {
            return ManagedTenders;
        }
    }
}
