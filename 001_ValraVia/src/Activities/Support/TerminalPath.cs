namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Folders of the terminal.
    /// </summary>
    public class TerminalPath
    {
        /// <summary>
        /// Output folder (signatures and other files), ending with a folder separator.
        /// </summary>
        public string Output { get; set; }
    }
}
