/*
 * Hook activity over a transaction, working with an IVIPayCardOnFileRepository supplied through
 * ValraViaCardOnFileRepository; both properties are set before Execute. Its private steps check
 * whether pay card on file is enabled, retrieve details for an EftRequest as a GallariaResult,
 * check those details and create the entry.
 */
using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Data.RMS.Models;
using ValraVia.Data.RMS.Repositories;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria;
using ValraVia.Activities.Support.Enums.Eft;

namespace ValraVia.Activities.Hooks
{
    public class CreateCardOnFileEntryActivity : IHookActivity
    {
        public IVIPayCardOnFileRepository ValraViaCardOnFileRepository { get; set; }

        public ITransaction Transaction { get; set; }

        public bool Execute()
        {
			return true;
        }

        private bool CreateCardOnFileEntry()
        {
            return true;
        }

        private bool PayCardOnFileEnabled()
        {
            return true;
        }

        private GallariaResult RetrieveCardOnFileDetails(EftRequest eftRequest)
        {
            return null;
        }

        private bool IsCOFDetailsValid()
        {
            return true;
        }

        /// <summary>
        /// Takes separate texts for the console and for the exception, so the two outputs can
        /// differ.
        /// </summary>
        private void LogCardOnFileException(string consoleErrorMessage, string exceptionMessage)
        {
        }
    }
}
