/*
 * Join kinds for building queries: none, inner or left.
 */
namespace ValraVia.DataAccess.Helpers.Join
{
    public enum SqlJoin
    {
        None,
        Inner,
        Left
    }
}
