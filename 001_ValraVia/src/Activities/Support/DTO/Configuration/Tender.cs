namespace ValraVia.Activities.Support.DTO.Configuration
{
    /// <summary>
    /// A tender of the store database's Tender table, as the configuration window edits it.
    /// TenderSubTypeId 12 is EBT cash.
    /// </summary>
    public class Tender
    {
        public int TenderId { get; set; }

        public string TenderCode { get; set; }

        /// <summary>
        /// The tender code under the name the configuration service's tenders use.
        /// </summary>
        public string Code
        {
            get { return TenderCode; }
            set { TenderCode = value; }
        }

        public string Name { get; set; }

        public string TenderDescription { get; set; }

        public int TenderType { get; set; }

        public int TenderSubTypeId { get; set; }

        public bool Removable { get; set; }
    }
}
