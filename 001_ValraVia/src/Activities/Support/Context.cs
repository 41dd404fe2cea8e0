namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Shared state of the register the hooks run on.
    /// </summary>
    public static class Context
    {
        public static TerminalContext Terminal { get; } = new TerminalContext();
    }
}
