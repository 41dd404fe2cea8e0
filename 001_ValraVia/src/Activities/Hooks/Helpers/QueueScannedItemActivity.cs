using ValraVia.Activities.Support.Models;

namespace ValraVia.Activities.Hooks.Helpers
{
    public class QueueScannedItemActivity : ValraVia.Activities.Support.IResultActivity<bool>
    {
        public TransactionEntryDisplay TransactionEntryDisplayItem { get; set; }
        public decimal CurrentEntryAmount { get; set; }

        /// <summary>
        /// Returns the matching PLU key if it is listed on the terminal. Otherwise returns the
        /// input unchanged.
        /// </summary>
        private string GetPLUName(string plu, string department)
        {
            foreach (System.Collections.Generic.KeyValuePair<string, string> pair in ValraVia.Activities.Support.Context.Terminal.PLUs)
                if (pair.Key == plu)
                {
                    department = pair.Value;
                    return pair.Key;
                }
            return plu;
        }

        public bool Execute()
        {
            // Always reports success. Nothing is queued here.
            return true;
        }
    }
}
