/*
 * Reads one card swipe from the IDTech MSR reader and turns it into an IngenicoCardReadResponse.
 * Execute hooks two handlers onto a new reader, opens it, which starts the reader's listening
 * loop, and then blocks on an AutoResetEvent. Either the card complete handler or the error
 * handler sets that event to end the wait. The read handler fills the response from the first
 * valid section, checking credit, then gift, then debit. The error handler leaves the response
 * unset. Execute closes the reader in its finally block and returns the response field.
 */
using System;
using System.Threading;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.DeviceInteraction;
using ValraVia.Activities.Support.DTO.Eft.Mobile;
using ValraVia.Activities.Views;

namespace ValraVia.Activities.DeviceInteraction.IDTechMSR
{
    /// <summary>
    ///     The card read request activity.
    /// </summary>
    public class MobileCardReadRequestActivity : IResultActivity<IngenicoCardReadResponse>
    {
        #region Fields

        /// <summary>
        /// The device card read response
        /// </summary>
        private IDTechMSRDeviceReader idTechMsrDeviceReader;

        /// <summary>
        /// The ingenico card read response
        /// </summary>
        private IngenicoCardReadResponse ingenicoCardReadResponse;

        /// <summary>
        /// The manual reset event
        /// </summary>
        private AutoResetEvent readCompletedEvent;

       
        /// <summary>
        /// The message
        /// </summary>
        private MessageView message;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the tendered amount.
        /// </summary>
        /// <value>
        /// The tendered amount.
        /// </value>
        public decimal TenderedAmount { get; set; }

        /// <summary>
        /// Gets or sets the display message.
        /// </summary>
        /// <value>
        /// The display message.
        /// </value>
        public string DisplayMessage { get; set; }

        /// <summary>
        /// Gets or sets the caption message.
        /// </summary>
        /// <value>
        /// The caption message.
        /// </value>
        public string CaptionMessage { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        ///     Executes the activity.
        /// </summary>
        /// <returns>The Ingenico Response.</returns>
        public IngenicoCardReadResponse Execute()
        {
            // The caller's prompt is shown before the device opens, so it is on screen for the
            // whole wait.
            ValraViaBridge.Instance.StatusDisplayText = this.DisplayMessage;          

            try
            {
                // The event starts unsignalled, so WaitOne below blocks until a handler calls Set.
                this.readCompletedEvent = new AutoResetEvent(false);

                this.idTechMsrDeviceReader = new IDTechMSRDeviceReader();

                // Both handlers are added before OpenMSRDevice, so an event raised as soon as
                // listening starts is not missed.
                this.idTechMsrDeviceReader.MSRCardCompleteEvent += this.OnMSRReadEvent;

                this.idTechMsrDeviceReader.MSRErrorEvent += this.OnMSRErrorEvent;

                this.idTechMsrDeviceReader.OpenMSRDevice();

                // There is no timeout here: the call returns only after a completed read or a
                // reported error. A failure inside the reader's listening loop raises the error
                // event, which also ends the wait.
                this.readCompletedEvent.WaitOne();


                // After an error the response is not built, so this returns whatever the field
                // already holds, which is null on this instance's first read.
                return this.ingenicoCardReadResponse;
            }
            finally
            {
                // Closing the device, whatever the outcome, also sets the reader flag that ends its
                // background listening loop.
                this.idTechMsrDeviceReader?.CloseMSRDevice();

                // The event is disposed only after CloseMSRDevice has waited for the listening
                // loop to finish.
                this.readCompletedEvent.Dispose();
            }
        }
        #endregion

        #region OnMSRCardReadEvent

        /// <summary>
        /// Handle the on mSR card read event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnMSRReadEvent(object sender, System.EventArgs e)
        {
            // The cast relies on the reader raising this event only with MSREventArgs.
            var msrData = (MSREventArgs)e;

            this.ingenicoCardReadResponse = new IngenicoCardReadResponse();

            // The credit section wins when more than one section is valid; gift and debit are
            // tried only after it.
            if (msrData.MSRData.CreditCardData.IsValid)
            {
                this.ingenicoCardReadResponse.AccountDataSource = "voltage";

                this.ingenicoCardReadResponse.EntryType = "Credit";             

                // Track 1 fields are read only when the head data looks like track 1 (it starts
                // with '%') and is longer than 60 characters.
                if (!string.IsNullOrWhiteSpace(msrData.MSRData.CreditCardData.HeadData) && msrData.MSRData.CreditCardData.HeadData.StartsWith("%") && msrData.MSRData.CreditCardData.HeadData.Length > 60 )
                {
                    // For "%B4111111111111111^DOE/JOHN^...", field 0 is "%B4111111111111111" and
                    // field 1 is "DOE/JOHN".
                    var track1Data = msrData.MSRData.CreditCardData.HeadData.Split('^');

                    this.ingenicoCardReadResponse.CardHolderName = track1Data[1].Trim();

                    // The six characters after the leading "%B" are used; the example above gives
                    // "411111".
                    this.ingenicoCardReadResponse.CardIssuerId = track1Data[0].Substring(2, 6);

                    this.ingenicoCardReadResponse.EncryptedTrack2Discretionary = msrData.MSRData.CreditCardData.EncryptedTrack2DiscretionaryData;

                    this.ingenicoCardReadResponse.EncryptionBlock = msrData.MSRData.CreditCardData.EncryptedBlock;

                    this.ingenicoCardReadResponse.EncryptionBlockType = msrData.MSRData.CreditCardData.EncryptedBlockType;                   

                    if (msrData.MSRData.CreditCardData.HeadData.Length > 60)
                    {
                        // The last 20 characters of the head data are taken as the key serial
                        // number.
                        this.ingenicoCardReadResponse.KeySerialNumber = msrData.MSRData.CreditCardData.HeadData.Substring(msrData.MSRData.CreditCardData.HeadData.Length - 20);
                    }
                }


                // The head-data value is replaced when it is missing, when its trimmed length is
                // not 20, or when it holds a run of 18 zeros. The replacement is the encrypted
                // block from index 32 onward.
                if (this.ingenicoCardReadResponse.KeySerialNumber == null || this.ingenicoCardReadResponse.KeySerialNumber.Trim().Length != 20 || this.ingenicoCardReadResponse.KeySerialNumber.Contains("000000000000000000"))
                {
                    this.ingenicoCardReadResponse.KeySerialNumber = msrData.MSRData.CreditCardData.EncryptedBlock.Substring(32);
                }

                // The masked account number is the masked track 2 text before '=':
                // "4111********1111=2512" gives "4111********1111". Text without '=' makes IndexOf
                // return -1 and Substring throw.
                this.ingenicoCardReadResponse.MaskedAccountNumber = msrData.MSRData.CreditCardData.Track2MaskedData.Substring(0, msrData.MSRData.CreditCardData.Track2MaskedData.IndexOf("=", StringComparison.Ordinal));

                this.ingenicoCardReadResponse.ExpirationDate = msrData.MSRData.CreditCardData.ExpirationDate;

                this.ingenicoCardReadResponse.ServiceCode = msrData.MSRData.CreditCardData.ServiceCode.ToString();                

                ValraViaBridge.Instance.StatusDisplayText = msrData.DisplayMessage;
            }
            else if (msrData.MSRData.GiftCardData.IsValid)
            {
                this.ingenicoCardReadResponse.EntryType = "Private Label";

                this.ingenicoCardReadResponse.MaskedAccountNumber = msrData.MSRData.GiftCardData.Track2MaskedData.Substring(0, msrData.MSRData.GiftCardData.Track2MaskedData.IndexOf("=", StringComparison.Ordinal));

                // A four-character expiry is split in the middle: "2512" becomes "25/12".
                this.ingenicoCardReadResponse.ExpirationDate = msrData.MSRData.GiftCardData.ExpirationDate.Substring(0, 2) + "/" + msrData.MSRData.GiftCardData.ExpirationDate.Substring(2, 2);

                ValraViaBridge.Instance.StatusDisplayText = msrData.DisplayMessage;
            }
            else if (msrData.MSRData.DebitCardData.IsValid)
            {
                this.ingenicoCardReadResponse.EntryType = "Debit";

                // Debit follows the same track 1 rules as credit: '%' prefix, more than 60
                // characters, then '^' fields.
                if (!string.IsNullOrWhiteSpace(msrData.MSRData.DebitCardData.HeadData) && msrData.MSRData.DebitCardData.HeadData.StartsWith("%") && msrData.MSRData.DebitCardData.HeadData.Length > 60)
                {
                    var track1Data = msrData.MSRData.DebitCardData.HeadData.Split('^');

                    this.ingenicoCardReadResponse.CardHolderName = track1Data[1].Trim();

                    this.ingenicoCardReadResponse.CardIssuerId = track1Data[0].Substring(2, 6);

                    this.ingenicoCardReadResponse.EncryptedTrack2Discretionary = msrData.MSRData.DebitCardData.EncryptedTrack2DiscretionaryData;

                    this.ingenicoCardReadResponse.EncryptionBlock = msrData.MSRData.DebitCardData.EncryptedBlock;

                    this.ingenicoCardReadResponse.EncryptionBlockType = msrData.MSRData.DebitCardData.EncryptedBlockType;
                   

                    if (msrData.MSRData.DebitCardData.HeadData.Length > 60)
                    {
                        this.ingenicoCardReadResponse.KeySerialNumber = msrData.MSRData.DebitCardData.HeadData.Substring(msrData.MSRData.DebitCardData.HeadData.Length - 20);
                    }
                }

                // This is the same key serial number fallback as the credit branch, taken from the
                // debit encrypted block.
                if (this.ingenicoCardReadResponse.KeySerialNumber == null || this.ingenicoCardReadResponse.KeySerialNumber.Trim().Length != 20 || this.ingenicoCardReadResponse.KeySerialNumber.Contains("000000000000000000"))
                {
                    this.ingenicoCardReadResponse.KeySerialNumber = msrData.MSRData.DebitCardData.EncryptedBlock.Substring(32);
                }

                this.ingenicoCardReadResponse.MaskedAccountNumber = msrData.MSRData.DebitCardData.Track2MaskedData.Substring(0, msrData.MSRData.DebitCardData.Track2MaskedData.IndexOf("=", StringComparison.Ordinal));

                this.ingenicoCardReadResponse.ExpirationDate = msrData.MSRData.DebitCardData.ExpirationDate;

                this.ingenicoCardReadResponse.ServiceCode = msrData.MSRData.DebitCardData.ServiceCode;

                ValraViaBridge.Instance.StatusDisplayText = msrData.DisplayMessage;
            }           

            // Set is reached even when no section is valid, so Execute returns a response with
            // only default values.
            this.readCompletedEvent.Set();
        }

        #endregion

        #region OnMSRErrorEvent

        /// <summary>
        /// Handle the on mSR error event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DeviceErrorResponseEventArgs"/> instance containing the event data.</param>
        private void OnMSRErrorEvent(object sender, DeviceErrorResponseEventArgs e)
        {
            // Only the wait is released here. The error text is not copied into the response, so
            // Execute cannot tell the caller why the read failed.
            this.readCompletedEvent.Set();
        }

        #endregion
    }
}
