/*
 * Writes the EFT signature bitmap to the split output folder, as SplitSignatureWriterActivity
 * does, and returns the saved path in a SignatureWriterResult.
 */
namespace ValraVia.Activities.Hooks.Helpers
{
    public class NonEftSignatureWriterActivity : SplitSignatureWriterActivity, Support.IResultActivity<Support.DTO.Hooks.Helpers.SignatureWriterResult>
    {

        /// <summary>
        /// This new Execute only hides the base one, but the base Execute calls the virtual
        /// CreateBitMapSignature, so this override runs either way.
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

            // The file is named by the invoice number's last two characters, so "000123" gives
            // "23.bmp"; a number shorter than two characters throws.
            var fileName = invoicenumber.Substring((invoicenumber.Length - 2));
            var folder = System.IO.Path.Combine(Support.Context.Terminal.Path.Output, "Split", SignatureWriterActivity._TransKey);
            System.IO.Directory.CreateDirectory(folder);
            var pathToSave = System.IO.Path.Combine(folder, fileName + ".bmp");
            image.Save(pathToSave, System.Drawing.Imaging.ImageFormat.Bmp);
            image.Dispose();
            return pathToSave;
        }

    }
}
