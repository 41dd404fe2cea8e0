/*
 * Turns the signature bitmap carried by an EFT request into a 255-pixel-wide BMP file and returns
 * its path. Execute runs the virtual CreateBitMapSignature, which reads the bitmap through
 * GetSignatureBitmap and stores it through the virtual SaveBitmap. Subclasses override both steps
 * to save the file elsewhere.
 */
namespace ValraVia.Activities.Hooks.Helpers
{
    public partial class SignatureWriterActivity : Support.IResultActivity<Support.DTO.Hooks.Helpers.SignatureWriterResult>
    {
        protected const int _resizeWidth = 255;
        protected const int _signatureWidth = 400;
        protected const int _signatureHeight = 100;

        public string InvoiceNumber { get; set; }

        public Support.DTO.Hooks.Helpers.SignatureWriterRequest SignatureWriterRequest { get; set; }

        public Support.DTO.Eft.EftHandlerResult EftHandlerResult { get; set; }


        public RetailHero.POS.Core.Shared.Contracts.Models.ITransaction Transaction { get; set; }

        public Support.DTO.Hooks.Helpers.SignatureWriterResult Execute()
        {

            return CreateBitMapSignature();
        }

        protected virtual Support.DTO.Hooks.Helpers.SignatureWriterResult CreateBitMapSignature()
        {
            System.Drawing.Bitmap bitmap = GetSignatureBitmap();
            string filedest = SaveBitmap(bitmap, InvoiceNumber);
            return new Support.DTO.Hooks.Helpers.SignatureWriterResult { SignaturePath = filedest };

        }
        /// <summary>
        /// The height keeps the aspect ratio using integer arithmetic, so a 400 by 100 image gives
        /// 255 * 100 / 400 = 63. Multiplying first stops 100 / 400 from truncating to 0; a zero
        /// width throws.
        /// </summary>
        internal System.Drawing.Bitmap ResizeImageAuto(System.Drawing.Bitmap b) => Support.Globals.ResizeImage(b, _resizeWidth, _resizeWidth * b.Height / b.Width);

        /// <summary>
        /// The signature of the tender's EFT request that carries one (the image bytes of
        /// EftRequest.SignatureBitmap), scaled by ResizeImageAuto.
        /// </summary>
        protected System.Drawing.Bitmap GetSignatureBitmap()
        {
            // First throws when no request holds a signature, and takes the earliest one when
            // several do.
            byte[] signature = System.Linq.Enumerable.First(EftHandlerResult.EftRequests, _ => _.SignatureBitmap != null).SignatureBitmap;
            // The stream and the decoded image are disposed once ResizeImageAuto returns, and only
            // the resized bitmap is handed back.
            using (var stream = new System.IO.MemoryStream(signature))
            using (var image = new System.Drawing.Bitmap(stream))
                return ResizeImageAuto(image);
        }

        protected virtual string SaveBitmap(System.Drawing.Bitmap image, string invoiceNumber)
        {
            string fileName = GenerateFileName(invoiceNumber);
            string dayFolder = GenerateDayFolder();

            string pathToSave = System.IO.Path.Combine(dayFolder, fileName);

            image.Save(pathToSave, System.Drawing.Imaging.ImageFormat.Bmp);
            // The bitmap is disposed here, so callers must not use it after SaveBitmap.
            image.Dispose();
            return pathToSave;
        }

    }
}
