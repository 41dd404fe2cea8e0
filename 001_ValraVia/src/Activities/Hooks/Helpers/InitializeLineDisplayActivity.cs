/*
 * Sends the opening scan prompt to the customer display, with a carriage return between its two
 * parts.
 */
namespace ValraVia.Activities.Hooks.Helpers
{
    public class InitializeLineDisplayActivity : Support.IVoidActivity
    {
        public void Execute()
        {
            Support.Manager.CustomerDisplayManager.SendToCustomerDisplay("PLEASE SCAN AN\rITEM TO BEGIN");
        }
    }
}
