namespace ValraVia.Activities.Support.TransferObjects
{
    /// <summary>
    /// Fixed values of the Datacap (DSIX) requests.
    /// </summary>
    public static class Constants
    {
        /// <summary>Date format of RefNo values made from the clock.</summary>
        public const string DSIX_DATE_FORMAT = "yyMMddHHmmss";
    }
}
