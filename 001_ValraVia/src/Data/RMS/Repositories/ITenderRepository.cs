using System.Collections.Generic;
using ValraVia.Activities.Support.DTO.Configuration;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Tenders in the Tender table.
    /// </summary>
    public interface ITenderRepository
    {
        /// <summary>
        /// The tenders in id order.
        /// </summary>
        IEnumerable<Tender> GetTenders();

        /// <summary>
        /// Updates the tender with the same id, or adds it.
        /// </summary>
        void SaveTenders(Tender tender);

        /// <summary>
        /// Deletes the tender and returns it, or null when there was none with this id.
        /// </summary>
        Tender DeleteTenders(int tenderId);
    }
}
