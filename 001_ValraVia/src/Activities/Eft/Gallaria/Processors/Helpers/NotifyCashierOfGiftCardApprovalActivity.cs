/*
 * After an approved gift card capture, shows the cashier a prompt and may record the answer on the
 * response. Execute runs UpdateApprovalFlagIfApproved, which does nothing unless the response is
 * approved and its receipt message is valid. It then picks one of three prompts: Yes/No for
 * offline EMV, Ok/Cancel with the approval code for EMV entries, or a plain Ok message otherwise.
 * TransactionResponseStream must be set before Execute, since it is used without a null check.
 */
using System;
using System.Windows;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;
using ValraVia.Activities.Support.Enums.Views;
using Utility = ValraVia.Activities.Support.Utility;

namespace ValraVia.Activities.Eft.Gallaria.Processors.Helpers
{
    /// <summary>
    /// Notify the cashier after EFT gift card - Capture Transaction.
    /// </summary>
    public class NotifyCashierOfGiftCardApprovalActivity : IVoidActivity
    {
        #region Properties

        /// <summary>
        /// Only supplies the window for the two choice prompts; if it or any link down to
        /// AssociatedWindow is null, those prompts are skipped.
        /// </summary>
        public EftRequest EftRequest { get; set; }

        /// <summary>
        /// Transaction response stream
        /// </summary>
        public GallariaResponse TransactionResponseStream { get; set; }

        #endregion

        #region IActivity Impl

        public void Execute()
        {
            // We are truly approved if only the response message says so AND the print receipt data is valid
            this.UpdateApprovalFlagIfApproved();
        }
        
        #endregion

        #region "Update transaction approvals if approved"

        /// <summary>
        /// Update the approvals if approved
        /// </summary>
        string UpdateApprovalFlagIfApproved()
        {
            if (!this.TransactionResponseStream.IsApproved() || 
                !this.TransactionResponseStream.PrintReceipt.IsValidResponseMessage)
                return null;

            // Checks both EmvData and its Tags so the Contains call below cannot hit null.
            var hasEmvTags = this.TransactionResponseStream.EmvData != null &&
                             this.TransactionResponseStream.EmvData.Tags != null;

            // Only an explicit true IsOffline together with EMV tags takes this branch; otherwise
            // the EMV check below decides.
            if (hasEmvTags && this.TransactionResponseStream.IsOffline == true)
            {
                string offlineIndicator = Utility.PrintTransReceiptOfflineIndicator(this.TransactionResponseStream);
                string caption = "Offline EMV";
                var result = this.ShowMessageView(caption, offlineIndicator, MessageViewButtons.YesNo);
                // A null result means no window was found, so IsReceiptConfirmed keeps its earlier
                // value.
                if (result.HasValue)
                    this.TransactionResponseStream.IsReceiptConfirmed = result.Value;
            }
            else if ((hasEmvTags && this.TransactionResponseStream.EmvData.Tags.Contains(InputConfig.CardEntryMode)) ||
                     this.TransactionResponseStream.IsEmv())
            {
                string approvalCode = "Approval Code: " + this.TransactionResponseStream.ApprovalCode;
                string caption = "Gift Card Approval";
                var result = this.ShowMessageViewWithOkCancel(caption, approvalCode);
                // Only change the value IF and ONLY IF there is a return value
                if (result.HasValue)
                    this.TransactionResponseStream.IsReceiptConfirmed = result.Value;
            }
            else
            {
                string giftCard = "Gift Card Approval";
                string message = "The transaction was approved";
                // This path gives no answer, so IsReceiptConfirmed is left as it was.
                Utility.PowerEngine.ShowMessageViewWithOk(giftCard, message);
            }

            // The return value is always null, and Execute discards it.
            return null;
        }

        bool? ShowMessageViewWithOkCancel(string caption, string text)
        {
            return this.ShowMessageView(caption, text, MessageViewButtons.OkCancel);
        }

        /// <summary>
        /// Returns null when no window is attached, so callers can tell a missing prompt from a No
        /// or Cancel answer.
        /// </summary>
        bool? ShowMessageView(string caption, string text, MessageViewButtons buttons)
        {
            var associatedWindow = this.EftRequest?.InputConfig?.View?.AssociatedWindow;
            if (associatedWindow == null) return null;

            // The caption message carries the button style, while the text message carries only
            // the body.
            var captionMessage = new Message
            {
                Text = caption,
                Style = buttons
            };

            var textMessage = new Message
            {
                Text = text
            };
            // YesNo picks the Yes/No window call; any other value, OkCancel included, uses the
            // Ok/Cancel call.
            return buttons == MessageViewButtons.YesNo
                ? associatedWindow.ShowMessageViewWithYesNo(textMessage, captionMessage)
                : associatedWindow.ShowMessageViewWithOkCancel(textMessage, captionMessage);
        }

        #endregion
    }
}
