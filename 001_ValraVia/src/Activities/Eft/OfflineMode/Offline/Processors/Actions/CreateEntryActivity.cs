/*
 * Offline-mode activity that OfflineModeActivityFactory builds for every payment type other than
 * Void and DependentReturn, with EftRequest and a new OfflineModeRepository already set. Its
 * protected helpers split the work into steps. Card data is read from a mobile source or a card
 * reader, and IsCardReadRetryRequired inspects the read response. A signature is captured from a
 * tablet or through the offline path. A ValraViaPaymentEntity is built from the read, then an
 * OfflineModeEntity from both. Request, mode behaviour, card read and BIN are each validated.
 */
using ValraVia.Data.Offline.Repositories;
using ValraVia.Data.RMS.Models;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.DeviceInteraction;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.Enums.Eft;
using ValraVia.Data.Offline.Models;

namespace ValraVia.Activities.Eft.OfflineMode.Offline.Processors.Actions
{
    public class CreateEntryActivity : IEftResultActivity
    {
        private bool isSigned;

        public OfflineModeRepository OfflineModeRepository { get; set; }

        public EftRequest EftRequest { get; set; }

        public EftResult Execute()
        {
            return null;
        }

        protected IngenicoCardReadResponse ReadMobileCardInformation()
        {
            return null;
        }

        protected IngenicoCardReadResponse ReadCardInformation()
        {
            return null;
        }

        protected bool IsCardReadRetryRequired(IngenicoCardReadResponse cardReadResponse)
        {
            return true;
        }

        protected byte[] CaptureOfflineSignatureFromTablet()
        {
            return null;
        }

        protected byte[] CaptureOfflineModeSignature()
        {
            return null;
        }

        protected ValraViaPaymentEntity CreateValraViaPaymentEntity(IngenicoCardReadResponse cardReadResponse)
        {
            return null;
        }

        protected OfflineModeEntity CreateOfflineModeEntity(
            IngenicoCardReadResponse cardReadResponse,
            ValraViaPaymentEntity valraviaPaymentEntity)
        {
            return null;
        }

        protected bool Validate()
        {
            return true;
        }

        protected bool ValidateOfflineModeBehavior()
        {
            return true;
        }

        protected bool ValidateCardRead(IngenicoCardReadResponse cardReadResponse)
        {
            return true;
        }

        /// <summary>
        /// This is the only virtual member here, so a derived class can replace this one check
        /// while the other validations stay fixed.
        /// </summary>
        protected virtual bool ValidateBin(IngenicoCardReadResponse cardReadResponse)
        {
            return true;
        }

        private EftResult CreateFailEftResult(EftResultStatus status)
        {
            return null;
        }

        private EftResult CreateSuccessEftResult(EftResultStatus status, ValraViaPaymentEntity valraviaPaymentEntity, byte[] signatureAndCvmData)
        {
            return null;
        }

        private void LogOfflineModeException(string consoleErrorMessage, string exceptionMessage)
        {
        }
    }
}
