/*
 * Keeps the texts the configuration window shows as constants. They cover a save caption, tip
 * validation messages, offline mode resend prompts, and the results of checking, saving and
 * removing tenders. Keeping them here means each text is changed in one place.
 */
namespace ValraVia.Configuration.Management.Resources
    {
    /// <summary>
    /// Captions and messages the configuration window shows.
    /// </summary>
    public static class Messages
        {
        public const string CannotSaveCaption = "Cannot save";
        public const string NoTipsValuesFound = "Both the tip code and the receipt tip line label are required.";
        /// <summary>
        /// These two messages state the tip code limit of 60 and the label limit of 25 in their
        /// text, so a change to either limit needs a matching change here.
        /// </summary>
        public const string TipCodeNameTooLong = "The tip code may have at most 60 characters.";
        public const string TipLabelTooLong = "The receipt tip line label may have at most 25 characters.";
        public const string UnsentOfflineModeTransactionsExist = "Offline mode transactions are waiting to be sent.";
        public const string AskResendTransactions = "Do you want to resend them now?";
        public const string OfflineModeResendFailure = "The offline mode transactions could not be resent.";
        /// <summary>
        /// It ends in a colon, so detail text is expected to follow it.
        /// </summary>
        public const string Details = "Details:";
        public const string OfflineModeEntriesWaiting = "Offline mode entries are waiting to be sent.";
        public const string OneMomentPlease = "One moment please...";
        public const string GallariaTenderCodeInvalid = "The tender code may contain only letters and digits and may not contain GIFT.";
        public const string GallariaTenderCodeExists = "Another tender or button already uses this tender code.";
        public const string GallariaTenderDescriptionExists = "Another tender already uses this description.";
        public const string GallariaEbtTenderEditSuccessful = "The EBT tender was saved.";
        public const string GallariaTenderAddSuccessful = "The tender was saved.";
        public const string GallariaTenderRemovalFailure = "The tender could not be removed.";
        public const string GallariaTenderRemoval = "The tender was removed.";
        public const string GallariaTenderNotRemovable = "This tender cannot be removed.";
        }
    }
