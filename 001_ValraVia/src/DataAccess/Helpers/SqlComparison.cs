/*
 * Comparison operators for building where conditions, including null checks; None is zero.
 */
namespace ValraVia.DataAccess.Helpers
{
    public enum SqlComparison
    {
        None,
        Equals,
        LessThan,
        LessThanOrEqualTo,
        GreaterThan,
        GreatherThanOrEqualTo,
        NotEqual,

        IsNull,
        IsNotNull
    }
}
