namespace ValraVia.DataAccess.Helpers
{
    /// <summary>
    /// defines conditionals for various and complex where statements.
    /// </summary>
    public enum SqlConditional
    {
        /// <summary>
        /// None is zero, for a single condition.
        /// </summary>
        None,
        And, 
        Or
    }
}
