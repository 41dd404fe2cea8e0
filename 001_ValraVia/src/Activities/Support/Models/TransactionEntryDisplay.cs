namespace ValraVia.Activities.Support.Models
{
    /// <summary>
    /// A transaction line as shown on the customer display.
    /// </summary>
    public class TransactionEntryDisplay
    {
    }
}
