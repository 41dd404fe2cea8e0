namespace ValraVia.Activities.Support.Enums.DeviceInteraction
{
    /// <summary>
    /// NotDefined is negative so it never matches a numeric status code read back.
    /// </summary>
    public enum IngenicoGetVariableStatus
    {
        /// <summary>
        /// Variable not defined
        /// </summary>
        NotDefined=-1,
        /// <summary>
        /// Function Completed Successfully.
        /// </summary>
        Successful=2,
        /// <summary>
        /// Function completed, an error occurred accessing data.  Possible component failure.
        /// </summary>
        Error=3,
        /// <summary>
        /// There is not enough memory to execute the AC command.  Shutdown the Ingenico application or Ingenico device.
        /// </summary>
        InsufficientMemory=4,
        /// <summary>
        /// Invalid session ID.
        /// </summary>
        InvalidId=5,
        /// <summary>
        /// No data.
        /// </summary>
        NoData=6
    }
}
