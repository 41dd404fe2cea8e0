namespace ValraVia.Activities.Support.Enums.DeviceInteraction
{
    /// <summary>
    /// Contains a list of values that reflect the status of an Ingenico parameter configuration attempt.
    /// </summary>
    public enum IngenicoConfigurationAccessStatus
    {
        /// <summary>
        /// An unknown error occurred.
        /// </summary>
        UnknownError = 1,

        /// <summary>
        /// The access was successful.
        /// </summary>
        Successful = 2,

        /// <summary>
        /// An invalid ID was used in the access request.
        /// </summary>
        InvalidIdError = 3,

        /// <summary>
        /// The parameter was not updated.
        /// </summary>
        ParameterNotUpdatedError = 4,

        /// <summary>
        /// The message that was sent to the device was not formatted properly.
        /// </summary>
        IncorrectMessageFormat = 5,

        /// <summary>
        /// The message that was sent could not be executed.
        /// </summary>
        MessageCannotBeExecuted = 9
    }
}
