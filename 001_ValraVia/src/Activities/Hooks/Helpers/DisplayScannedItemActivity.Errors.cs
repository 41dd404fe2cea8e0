namespace ValraVia.Activities.Hooks.Helpers
{
    public partial class DisplayScannedItemActivity
    {
        /// <summary>
        /// Shows the error on the customer display.
        /// </summary>
        private void SetError(string error)
        {
            Support.Manager.CustomerDisplayManager.SendToCustomerDisplay(error);
        }
    }
}
