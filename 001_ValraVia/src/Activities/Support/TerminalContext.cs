using System.Collections.Generic;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// The terminal's cashier, tenders, PLUs and folders, as configured on the register.
    /// </summary>
    public class TerminalContext
    {
        /// <summary>
        /// The signed-on cashier; null when none.
        /// </summary>
        public object Cashier { get; set; }

        public IEnumerable<TerminalTender> Tender { get; set; } = new List<TerminalTender>();

        /// <summary>
        /// PLU code to name.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> PLUs { get; set; } = new List<KeyValuePair<string, string>>();

        public TerminalPath Path { get; } = new TerminalPath();
    }
}
