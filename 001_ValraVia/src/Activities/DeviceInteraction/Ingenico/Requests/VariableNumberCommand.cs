namespace ValraVia.Activities.DeviceInteraction.Ingenico.Requests
{
    /// <summary>
    /// Terminal variables that a get-variable request can read.
    /// </summary>
    public enum VariableNumberCommand
    {
        /// <summary>
        /// The terminal's model name.
        /// </summary>
        TerminalModel
    }
}
