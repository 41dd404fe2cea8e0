using System.Linq;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// The tenders the ValraVia configuration service holds for the store: UpdateDatabase sends it
    /// the store database's current tenders.
    /// </summary>
    public class ExternalTenderRepository
    {
        private readonly string m_ConnectionString;

        public ExternalTenderRepository(string connectionString)
        {
            m_ConnectionString = connectionString;
        }

        public void UpdateDatabase()
        {
            var tenders = new TenderRepository(m_ConnectionString).GetTenders().ToList();
            new WebServiceClient().SetConfigurationTenders(tenders);
        }
    }
}
