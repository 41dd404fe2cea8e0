namespace ValraVia.Activities.Hooks.Helpers
{
    public partial class DisplayScannedItemActivity
    {
        /// <summary>
        /// Keeps the error as the transaction's validation error.
        /// </summary>
        private void SetError(string error)
        {
            Transaction.Properties[Support.PropertyCodes.ValidationError] = error;
        }
    }
}
