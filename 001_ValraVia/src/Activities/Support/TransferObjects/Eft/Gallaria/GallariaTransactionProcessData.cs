namespace ValraVia.Activities.Support.TransferObjects.Eft.Gallaria
{
    /// <summary>
    /// The process data that refers a request to an earlier transaction.
    /// </summary>
    public class GallariaTransactionProcessData
    {
        public string TransactionProcessID { get; private set; }

        /// <summary>
        /// Keeps the process id of the earlier transaction and returns it for the request.
        /// </summary>
        public string SetGallariaTransactionProcessId(string processId)
        {
            TransactionProcessID = processId;
            return TransactionProcessID;
        }
    }
}
