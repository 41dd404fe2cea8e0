namespace ValraVia.Activities.Hooks.Helpers
{
    public partial class SignatureWriterActivity
    {
        /// <summary>
        /// Key of the transaction being signed for; split tenders keep their signatures in
        /// Split\&lt;_TransKey&gt; under the output folder.
        /// </summary>
        public static string _TransKey;

        /// <summary>
        /// File name of a signature: the invoice number with the .bmp extension.
        /// </summary>
        protected string GenerateFileName(string invoiceNumber)
        {
            return invoiceNumber + ".bmp";
        }

        /// <summary>
        /// Today's folder (yyyyMMdd) under the terminal output folder, created when missing.
        /// </summary>
        protected string GenerateDayFolder()
        {
            string dayFolder = Support.Context.Terminal.Path.Output + System.DateTime.Now.ToString("yyyyMMdd");
            System.IO.Directory.CreateDirectory(dayFolder);
            return dayFolder;
        }
    }
}
