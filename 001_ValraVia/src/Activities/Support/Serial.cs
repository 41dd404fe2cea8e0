namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Codes the Ingenico terminal sends on its own, outside a reply.
    /// </summary>
    public static class Serial
    {
        /// <summary>
        /// Sent when the customer presses the exit (cancel) key.
        /// </summary>
        public const string KEY_EXIT = "\u001B";

        /// <summary>
        /// Sent when the terminal's own prompt ran out of time.
        /// </summary>
        public const string KEY_TIMEOUT = "\u0004";
    }
}
