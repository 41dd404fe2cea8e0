/*
 * Works with the Tender table through TenderEntity, unwrapping the Tender that each entity
 * carries. GetTenders returns all tenders in ID order as a list, and SaveTenders saves a single
 * tender through the base SaveMany.
 */
using System.Collections.Generic;
using System.Linq;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Tenders in the Tender table of the store database.
    /// </summary>
    public class TenderRepository : RepositoryBase<TenderEntity>, ITenderRepository
    {
        public TenderRepository()
        {
        }

        public TenderRepository(string connectionString) : base(connectionString)
        {
        }

        public override DatabaseTable PrimaryTable
        {
            get { return DatabaseTable.Tender; }
        }

        public IEnumerable<Tender> GetTenders()
        {
            return Query("SELECT * FROM " + TableName + " ORDER BY [" + TenderFieldNames.Id + "]").Select(t => t.Tender).ToList();
        }

        public void SaveTenders(Tender tender)
        {
            SaveMany(new[] { new TenderEntity { Tender = tender } });
        }

        public Tender DeleteTenders(int tenderId)
        {
            // Get is handed a probe entity whose Tender has only TenderId set. When no stored row
            // is found, null is returned and nothing is deleted.
            var stored = Get(new TenderEntity { Tender = new Tender { TenderId = tenderId } });
            if (stored == null)
                return null;
            DeleteMany(new[] { stored });
            // Returns the tender as it was read before the delete.
            return stored.Tender;
        }
    }
}
