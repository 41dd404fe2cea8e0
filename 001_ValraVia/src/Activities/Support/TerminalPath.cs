namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Folders of the terminal.
    /// </summary>
    public class TerminalPath
    {
        /// <summary>
        /// Output folder (signatures and other files), ending with a folder separator; the setting
        /// VALRAVIA_OUTPUT names it.
        /// </summary>
        public string Output { get; set; } = System.Environment.GetEnvironmentVariable("VALRAVIA_OUTPUT");
    }
}
