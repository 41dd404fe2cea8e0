namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Keys of the properties ValraVia keeps on the host's transaction.
    /// </summary>
    public static class PropertyCodes
    {
        /// <summary>
        /// Text of the last validation error; null or blank when there is none.
        /// </summary>
        public const int ValidationError = 1001;
    }
}
