// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System;

namespace RetailHero.POS.Core.Shared.Contracts.Services
{
    /// <summary>
    /// The host's settings.
    /// </summary>
    public class RHSettingsBase
    {
        /// <summary>
        /// The store database's connection string, read from the environment variable
        /// VALRAVIA_SQL_CONNECTION.
        /// </summary>
        public static string ConnectionString
        {
            get { return Environment.GetEnvironmentVariable("VALRAVIA_SQL_CONNECTION"); }
        }
    }
}
