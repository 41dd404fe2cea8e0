/*
 * Builds a credit card-on-file record from a finished EMV result and the request that started it.
 * The caller sets EftRequest and GallariaResult before calling Execute, which reads both. Card
 * data from the result wins, and request fields fill in wherever the result value is null. An
 * Adjust code takes its own branch and is stored as a sale. Other codes go through a switch to a
 * request type. Both branches then fill the same fields, except that SignatureValid is set only in
 * the non-adjust branch.
 */
using System;
using System.Linq;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Ingenico;
using ValraVia.Activities.Support.Enums.Eft.Gallaria;
using ValraVia.Data.Enums;
using ValraVia.Data.RMS.Models;

namespace ValraVia.Activities.DataInteraction
{
    public class BuildValraViaCardOnFileEntityActivity
    {
        /// <summary>
        /// EFT request
        /// </summary>
        public EftRequest EftRequest { get; set; }

        /// <summary>
        /// gallaria result
        /// </summary>
        public GallariaResult GallariaResult { get; set; }

        /// <summary>
        /// executes the code.
        /// </summary>
        /// <returns>the card on file entity built from the result</returns>
        public ValraViaCardOnFileEntity Execute()
        {
            var returnValue = new ValraViaCardOnFileEntity();
            // Cast once here so that both branches can read CardId from the invoice-inquiry form
            // of the response.
            var invoiceResponseMessage = GallariaResult.EmvResult.ResponseMessage as EmvInvoiceInquiryResponse;
            
            // The tender type is Credit in every case, whatever card brand the result reports.
            returnValue.TenderType = (int)TenderType.Credit;
            if(GallariaResult.EmvResult.TransactionCode==GallariaTransactionCode.Adjust)
            {
                // An adjustment is of an earlier sale, so it is recorded as a sale.
                returnValue.TransactionType = (int)RequestType.Sale;
                returnValue.MerchantId = Convert.ToInt32(GallariaResult.MerchantId);
                // NotDefined (0) is stored as Other (8), while a known brand such as Visa keeps
                // its own value (2).
                returnValue.CardType = GallariaResult.Card.Type == GallariaCardType.NotDefined ? (int)GallariaCardType.Other : (int)GallariaResult.Card.Type;
                // The null check is on CardNumber, but the value passed to SecureCardNumber(4, 4)
                // comes from RefinedCardNumber.
                returnValue.AccountLastFour = GallariaResult.Card.CardNumber == null ? null : GallariaResult.Card.RefinedCardNumber.SecureCardNumber(4, 4);
                // Each fallback works the same way: the result's value is used, and the request's
                // value replaces it only when the result's value is null.
                returnValue.Cardholder = GallariaResult.Card.CardholderName == null ? EftRequest.AccountName : GallariaResult.Card.CardholderName;
                returnValue.ExpireDate = GallariaResult.Card.ExpireDate == null ? EftRequest.ExpiryDate : GallariaResult.Card.ExpireDate;
                returnValue.ApprovalCode = GallariaResult.EmvResult.AuthCode == null ? EftRequest.ApprovalCode : GallariaResult.EmvResult.AuthCode;
                // The record number from the response is kept as the card reference.
                returnValue.CardReference = GallariaResult.EmvResult.ResponseMessage.RecordNumber;
                returnValue.SignatureBitmap = EftRequest.SignatureBitmap;
                returnValue.CardDataEntryMethod = (int)GallariaEntryMethod.Chip;
                returnValue.ReferenceId = invoiceResponseMessage.CardId;
                // NotDefined becomes OneTime.
                returnValue.Frequency = GallariaResult.Frequency == GallariaFrequency.NotDefined ?
                (int)GallariaFrequency.OneTime :
                (int)GallariaResult.Frequency;
            }
            else
            {
           
            // Only these four codes set TransactionType. Any other code, such as EmvPadReset,
            // leaves it at the entity's initial value.
            switch (GallariaResult.EmvResult.TransactionCode)
            {
                case GallariaTransactionCode.EmvSale:
                    returnValue.TransactionType = (int)RequestType.Sale;
                    break;
                case GallariaTransactionCode.EmvReturn:
                    returnValue.TransactionType = (int)RequestType.Return;
                    break;
                case GallariaTransactionCode.EmvVoidSale:
                    returnValue.TransactionType = (int)RequestType.VoidSale;
                    break;
                case GallariaTransactionCode.EmvVoidReturn:
                    returnValue.TransactionType = (int)RequestType.VoidReturn;
                    break;
            }

            returnValue.MerchantId = Convert.ToInt32(GallariaResult.MerchantId);
            returnValue.CardType = GallariaResult.Card.Type == GallariaCardType.NotDefined ? (int)GallariaCardType.Other : (int)GallariaResult.Card.Type;
            returnValue.AccountLastFour = GallariaResult.Card.CardNumber == null ? null : GallariaResult.Card.RefinedCardNumber.SecureCardNumber(4, 4);
            returnValue.Cardholder = GallariaResult.Card.CardholderName == null ? EftRequest.AccountName : GallariaResult.Card.CardholderName;
            returnValue.ExpireDate = GallariaResult.Card.ExpireDate == null ? EftRequest.ExpiryDate : GallariaResult.Card.ExpireDate;
            returnValue.ApprovalCode = GallariaResult.EmvResult.AuthCode == null ? EftRequest.ApprovalCode : GallariaResult.EmvResult.AuthCode;
            returnValue.CardReference = GallariaResult.EmvResult.ResponseMessage.RecordNumber;
            returnValue.SignatureBitmap = EftRequest.SignatureBitmap;
            // The signature counts as valid whenever any bitmap came with the request. The adjust
            // branch never sets this field.
            returnValue.SignatureValid = returnValue.SignatureBitmap != null;
            returnValue.CardDataEntryMethod = (int)GallariaEntryMethod.Chip;
            returnValue.ReferenceId = invoiceResponseMessage.CardId;

            // NotDefined (0) becomes OneTime (1), and Recurring (2) is stored unchanged.
            returnValue.Frequency = GallariaResult.Frequency == GallariaFrequency.NotDefined ?
                (int)GallariaFrequency.OneTime :
                (int)GallariaResult.Frequency;
            }
            return returnValue;
        }

        public BuildValraViaCardOnFileEntityActivity() { }
    }
}
