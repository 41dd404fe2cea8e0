namespace ValraVia.Activities.Support.DTO.Eft
{
    /// <summary>
    /// How a request gets its input: the view that asks the cashier.
    /// </summary>
    public class InputConfig
    {
        /// <summary>The EMV tag of the card entry mode in a reply.</summary>
        public const string CardEntryMode = "EntryMethod";

        public InputView View { get; set; }
    }
}
