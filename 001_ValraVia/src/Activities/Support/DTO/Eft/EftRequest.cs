using ValraVia.Data.Enums;

namespace ValraVia.Activities.Support.DTO.Eft
{
    /// <summary>
    /// One EFT request of a tender: what is sent to the pin pad/processor and what came back.
    /// </summary>
    public class EftRequest
    {
        /// <summary>
        /// Payment type; picks the processor activity and the validator.
        /// </summary>
        public PaymentType PaymentType { get; set; }

        /// <summary>
        /// How the request's input is taken, with the window that asks the cashier.
        /// </summary>
        public InputConfig InputConfig { get; set; }

        /// <summary>
        /// Identifies the request's card kind, for example "VISA", "MC" or "AMEX".
        /// </summary>
        public string RequestIdentifier { get; set; }

        /// <summary>
        /// Processing code; "1" and "4" are dependent returns.
        /// </summary>
        public string ProcessingCode { get; set; }

        public decimal Amount { get; set; }

        /// <summary>
        /// Payment processor (host) the request goes to.
        /// </summary>
        public string PaymentProcessor { get; set; }

        public string DebitNetwork { get; set; }

        /// <summary>
        /// Send order within the same processor, processing code and debit network.
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// True once the request is formatted for its host and can be sent.
        /// </summary>
        public bool ReadyForSend { get; set; }

        /// <summary>
        /// True when the host approved the request.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Card number sent with the request; empty when the pin pad reads the card.
        /// </summary>
        public string CardPan { get; set; }

        /// <summary>
        /// True once a dependent return is turned into a void against the original tender.
        /// </summary>
        public bool DependentVoid { get; set; }

        /// <summary>
        /// The request formatted for its host.
        /// </summary>
        public string Request { get; set; }

        /// <summary>
        /// Host response, or the error text when sending failed.
        /// </summary>
        public string Response { get; set; }

        public string AccountName { get; set; }

        public string ExpiryDate { get; set; }

        public string ApprovalCode { get; set; }

        public byte[] SignatureBitmap { get; set; }
    }
}
