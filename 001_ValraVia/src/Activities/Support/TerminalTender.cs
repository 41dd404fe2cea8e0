namespace ValraVia.Activities.Support
{
    /// <summary>
    /// A tender configured on the terminal.
    /// </summary>
    public class TerminalTender
    {
        public int ID { get; set; }

        public string Text { get; set; }

        public bool IsCheck { get; set; }

        public bool IsChange { get; set; }

        public bool IsEft { get; set; }
    }
}
