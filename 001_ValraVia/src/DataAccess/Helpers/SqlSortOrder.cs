/*
 * Sort direction for queries; ascending is zero and therefore the default.
 */
namespace ValraVia.DataAccess.Helpers
{
    public enum SqlSortOrder
    {
        Asc,
        Desc
    }
}
