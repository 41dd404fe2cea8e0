using System;
using System.Drawing.Imaging;
using ValraVia.Activities.Support;
using ValraVia.Activities.Support.DTO.DeviceInteraction;
using ValraVia.Activities.Support.DTO.Eft;

namespace ValraVia.Activities.DeviceInteraction.Ingenico.Actions
{
    /// <summary>
    ///     The Signature Request Activity
    /// </summary>
    public class SignatureRequestActivity : IResultActivity<byte[]>
    {
        /// <summary>
        ///     Executes the activity.
        /// </summary>
        /// <returns>System.Byte[][].</returns>
        public byte[] Execute()
        {
            // Callers must allow for a null signature.
            return null;
        }

        #region IngenicoSignatureResponse ProcessRequest

        /// <summary>
        /// Processes the request.
        /// </summary>
        /// <returns>ValraVia.Activities.Support.DTO.DeviceInteraction.IngenicoSignatureResponse.</returns>
        private IngenicoSignatureResponse ProcessRequest()
        {
            return null;
        }

        #endregion

        #region  GetSignature

        /// <summary>
        /// Gets the signature.
        /// </summary>
        /// <param name="ingenicoSignatureResponse">The signature response.</param>
        /// <returns>System.Byte[][].</returns>
        private byte[] GetSignature(IngenicoSignatureResponse ingenicoSignatureResponse)
        {
            // Callers must allow for a null signature image.
            return null;
        }

        #region Signature Length

        /// <summary>
        /// Gets the signature length.
        /// </summary>
        /// <param name="ingenicoSignatureResponse">The signature response.</param>
        /// <returns>The signature length.</returns>
        private int GetSignatureLength(IngenicoSignatureResponse ingenicoSignatureResponse)
        {
            // A length of 0 means no signature data.
            return 0;
        }
        #endregion
        #endregion

        #region Manual Signature

        /// <summary>
        ///     Manuals the signature entry.
        /// </summary>
        private void ManualSignatureEntry()
        {

        }

        #endregion

        /// <summary>
        /// Requests the offline.
        /// </summary>
        public void RequestOffline()
        {
        }
    }
}
