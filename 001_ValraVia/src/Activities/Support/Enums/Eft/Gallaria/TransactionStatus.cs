namespace ValraVia.Activities.Support.Enums.Eft.Gallaria
{
    /// <summary>
    /// The CmdStatus texts a device reply carries (ErrorPromptForHostAuth asks for a voice
    /// authorization), and the negative result code of a request the device could not read.
    /// </summary>
    public enum TransactionStatus
    {
        InvalidRequest = -1,
        Approved = 0,
        PartiallyApproved = 1,
        Declined = 2,
        Error = 3,
        Success = 4,
        Cancelled = 5,
        ErrorPromptForHostAuth = 6
    }
}
