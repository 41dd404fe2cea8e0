namespace ValraVia.Activities.Support.Enums.DeviceInteraction
{
    /// <summary>
    /// NotDefined is negative so it cannot be confused with EnterKeyPressed at zero.
    /// </summary>
    public enum IngenicoSignatureResponseStatus
    {
        /// <summary>
        /// Signature response status value not yet defined.
        /// </summary>
        NotDefined =-1,
        /// <summary>
        /// Enter key pressed.
        /// </summary>
        EnterKeyPressed =0,
        /// <summary>
        /// Cancel key pressed.
        /// </summary>
        CancelKeyPressed =1,
        /// <summary>
        /// Another key was pressed on Ingenico ISC250.
        /// </summary>
        OtherKeyPressed =2,
        /// <summary>
        /// Invalid input Prompt.
        /// </summary>
        InvalidPrompt =6,
        /// <summary>
        /// State saving error.
        /// </summary>
        StateSaveError =9
    }
}
