namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Fixed EFT values.
    /// </summary>
    public static class EftConfig
    {
        /// <summary>Process name of Datacap's NETePay.</summary>
        public static string NetePayProcessName => "NETePay";
    }
}
