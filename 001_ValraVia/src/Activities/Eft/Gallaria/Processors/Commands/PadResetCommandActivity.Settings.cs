using NLog;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Commands
{
    /// <summary>
    /// The pad reset's logger and the transaction it runs for.
    /// </summary>
    public partial class PadResetCommandActivity
    {
        private readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>The transaction the reset runs for (logged).</summary>
        public string TransactionType { get; set; }

        /// <summary>The reply to the last reset.</summary>
        public GallariaResponse GallariaResponse { get; set; }
    }
}
