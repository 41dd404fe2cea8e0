using ValraVia.Activities.Support.DTO.Configuration;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Items in the Item table.
    /// </summary>
    public interface IItemRepository
    {
        /// <summary>
        /// The item with this lookup code, or null.
        /// </summary>
        Item GetItem(string lookupCode);
    }
}
