using System;
using System.Collections.Generic;
using ValraVia.Activities.Eft.Gallaria.Processors.CancelLastTransaction;
using ValraVia.Activities.Eft.Gallaria.Processors.TransactionCapture;
using ValraVia.Activities.Eft.Gallaria.Processors.TransactionCaptureCash;
using ValraVia.Activities.Eft.Gallaria.Processors.TransactionLevelTwoThree;
using ValraVia.Activities.Eft.Gallaria.Processors.TransactionQueryStatus;
using ValraVia.Activities.Eft.Gallaria.Processors.TransactionRefund;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Data.Enums;

namespace ValraVia.Activities.Eft.Gallaria.Processors
{
    /// <summary>
    /// GallariaActivityFactory
    /// </summary>
    public static class GallariaActivityFactory
    {
        /// <summary>
        /// Create IGallariaActivity that is suitable for the <paramref name="eftRequest"/>.
        /// </summary>
        /// <param name="eftRequest"></param>
        public static IGallariaActivity Create(EftRequest eftRequest)
        {
            //determines how to create Gallaria activity in order to execute transaction based on the request
            IGallariaEmvActivity result = PaymentActivitiesCreators[eftRequest.PaymentType](eftRequest);
            // The indexer throws KeyNotFoundException for any PaymentType that has no entry in
            // PaymentActivitiesCreators; it does not return null.
            return result;
        }

        #region make case in switch case more readable

        /// <summary>
        /// Create Gallaria martial credit card activity
        /// </summary>
        /// <param name="eftRequest"></param>
        /// <returns></returns>
        static IGallariaEmvActivity CreateGallariaMartialCreditCardActivity(EftRequest eftRequest)
        {
            // Credit and debit use separate capture classes; moving one type to the other's
            // creator changes which transaction is sent.
            return new GallariaMartialCapturTransaction(eftRequest);//request Gallaria capture transaction
        }

        /// <summary>
        /// Create Gallaria martial gift card activity
        /// </summary>
        static IGallariaEmvActivity CreateGallariaMartialGiftCardActivity(EftRequest eftRequest)
        {
            // Gift cards go through their own transaction class rather than the credit capture.
            return new GallariaGiftActiveTransaction(eftRequest);
        }
        /// <summary>
        /// Create Gallaria martial debit card activity
        /// </summary>
        static IGallariaEmvActivity CreateGallariaMartialDebitCardActivity(EftRequest eftRequest)
        {
            return new GallariaMartialDebitCapturTransaction(eftRequest);//request Gallaria capture transaction
        }

        /// <summary>
        /// Create Gallaria martial cancel last transaction execution
        /// </summary>
        /// <param name="eftRequest"></param>
        /// <returns></returns>
        static IGallariaEmvActivity CreateGallariaMartialCancelExeActivity(EftRequest eftRequest)
        {
            // Cancel-last is routed like any other payment type, keyed only by PaymentType.
            return new GallariaTransCancelLTransaction(eftRequest);
        }

        /// <summary>
        /// Create Gallaria martial refund transaction
        /// </summary>
        /// <param name="eftRequest">The eft request.</param>
        /// <returns>Activity</returns>
        static IGallariaEmvActivity CreateGallariaMartialRefundActivity(EftRequest eftRequest)
        {
            return new GallariaTransRefundTransaction(eftRequest);
        }

        /// <summary>
        /// Create Gallaria martial warranty enrollment activity.
        /// </summary>
        /// <param name="eftRequest">The EFT request.</param>
        static IGallariaEmvActivity CreateGallariaMartialWarrantyEnrollmentActivity(EftRequest eftRequest)
        {
            // Warranty enrollment and warranty refund use separate classes, so each must keep its
            // own dictionary entry.
            return new GallariaTransWrntyCapturTransaction(eftRequest);
        }

        /// <summary>
        /// Create Gallaria martial warranty refund activity.
        /// </summary>
        /// <param name="eftRequest">The EFT request.</param>
        static IGallariaEmvActivity CreateGallariaMartialWarrantyRefundActivity(EftRequest eftRequest)
        {
            return new GallariaMartialWarrantyRefundCapturTransaction(eftRequest);
        }

        /// <summary>
        /// Create Gallaria martial level two three transaction
        /// </summary>
        /// <param name="eftRequest">The eft request.</param>
        /// <returns>Activity</returns>
        static IGallariaEmvActivity CreateGallariaMartialLevelTwoThreeActivity(EftRequest eftRequest)
        {
            // The LevelTwoThree payment type maps to its own transaction class here.
            return new GallariaTransLvlTwThrtdTransaction(eftRequest);
        }

        /// <summary>
        /// Create Gallaria martial query transaction by order number activity.
        /// </summary>
        /// <param name="eftRequest">The eft request.</param>
        /// <returns>Activity</returns>
        static IGallariaEmvActivity CreateGallariaMartialQueryTransactionActivity(EftRequest eftRequest)
        {
            // Query by order number is chosen by PaymentType.QueryTransaction, with the same
            // request object as the others.
            return new GallariaMartialQueryStatusTransaction(eftRequest);
        }

        #endregion

        #region Creators Dictionary

        /// <summary>
        /// Payment type -> CreateGallariaMartialActivity Creator Dictionary
        /// </summary>
        static Dictionary<PaymentType, Func<EftRequest, IGallariaEmvActivity>> PaymentActivitiesCreators = new Dictionary
            <PaymentType, Func<EftRequest, IGallariaEmvActivity>>
        {
            {PaymentType.CreditCard, CreateGallariaMartialCreditCardActivity},
            {PaymentType.DebitCard, CreateGallariaMartialDebitCardActivity},
            {PaymentType.GiftCard, CreateGallariaMartialGiftCardActivity},
            {PaymentType.WarrantyEnrollment, CreateGallariaMartialWarrantyEnrollmentActivity},
            {PaymentType.WarrantyRefund, CreateGallariaMartialWarrantyRefundActivity},
            {PaymentType.Refund, CreateGallariaMartialRefundActivity},
            {PaymentType.CancelLastTransaction, CreateGallariaMartialCancelExeActivity},
            {PaymentType.LevelTwoThree, CreateGallariaMartialLevelTwoThreeActivity},
            {PaymentType.QueryTransaction, CreateGallariaMartialQueryTransactionActivity},
        };

        #endregion
    }
}
