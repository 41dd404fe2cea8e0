using System;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// EFT settings.
    /// </summary>
    public class EftSettings
    {
        /// <summary>Path of the NETePay program; from VALRAVIA_NETEPAY_PATH unless set.</summary>
        public string NetePayPath { get; set; } = Environment.GetEnvironmentVariable("VALRAVIA_NETEPAY_PATH");
    }
}
