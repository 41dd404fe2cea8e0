/*
 * Saves the EFT signature bitmap under the output folder's Split directory, in a subfolder named
 * by SignatureWriterActivity._TransKey. The file is named by the tail of the invoice number, and
 * the saved path is returned.
 */
namespace ValraVia.Activities.Hooks.Helpers
{
    public class SplitSignatureWriterActivity : SignatureWriterActivity, Support.IResultActivity<Support.DTO.Hooks.Helpers.SignatureWriterResult>
    {

        /// <summary>
        /// Calls through a SignatureWriterActivity reference run the base Execute, which still
        /// reaches this class's CreateBitMapSignature override.
        /// </summary>
        new public Support.DTO.Hooks.Helpers.SignatureWriterResult Execute()
        {
            return CreateBitMapSignature();
        }

        protected override Support.DTO.Hooks.Helpers.SignatureWriterResult CreateBitMapSignature()
        {
         
            System.Drawing.Bitmap bitmap = GetSignatureBitmap();
            string filedest = SaveBitmap(bitmap, InvoiceNumber);
            return new Support.DTO.Hooks.Helpers.SignatureWriterResult { SignaturePath = filedest };

        }

        protected override string SaveBitmap(System.Drawing.Bitmap image, string invoicenumber)
        {
            var fileName = invoicenumber.Substring((invoicenumber.Length - 2));
            var folder = System.IO.Path.Combine(Support.Context.Terminal.Path.Output, "Split", SignatureWriterActivity._TransKey);
            // The folder is created when absent, so the first save for a key succeeds; for
            // example, "INV0457" is saved as "57.bmp".
            System.IO.Directory.CreateDirectory(folder);
            var pathToSave = System.IO.Path.Combine(folder, fileName + ".bmp");
            image.Save(pathToSave, System.Drawing.Imaging.ImageFormat.Bmp);
            image.Dispose();
            return pathToSave;
        }

    }
}
