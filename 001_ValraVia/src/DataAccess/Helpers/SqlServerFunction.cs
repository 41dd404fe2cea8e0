/*
 * Optional function applied in SQL: none, lower or upper.
 */
namespace ValraVia.DataAccess.Helpers
{
    public enum SqlServerFunction
    {
        None,
        Lower,
        Upper
    }
}
