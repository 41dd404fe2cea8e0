using ValraVia.Activities.Support.Models;

namespace ValraVia.Activities.Hooks.Helpers
{
    public class QueueScannedItemActivity : ValraVia.Activities.Support.IResultActivity<bool>
    {
        public TransactionEntryDisplay TransactionEntryDisplayItem { get; set; }
        public decimal CurrentEntryAmount { get; set; }

        /// <summary>
        /// Gives the name of the PLU through department when the PLU is listed on the terminal;
        /// returns the PLU.
        /// </summary>
        private string GetPLUName(string plu, ref string department)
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
            // Queues the line for the customer display; always reports success.
            ValraVia.Activities.Support.DTO.Hooks.Helpers.RefreshHookDataIntermediary.Instance.AddDisplayItem(TransactionEntryDisplayItem);
            return true;
        }
    }
}
