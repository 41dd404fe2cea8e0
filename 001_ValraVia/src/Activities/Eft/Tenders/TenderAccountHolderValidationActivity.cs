/*
 * Internal check on a tender account holder string. Execute returns true without reading
 * TenderAccountHolder or the payment repository. The constructor does no setup, so both properties
 * may remain null.
 */
namespace ValraVia.Activities.Eft.Tenders
{
    using System.Resources;
    using System.Runtime.CompilerServices;
    using ValraVia.Activities.Support;
    using ValraVia.Data.RMS.Repositories;

    internal class TenderAccountHolderValidationActivity : IResultActivity<bool>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Execute()
        {
            return true;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TenderAccountHolderValidationActivity()
        {

        }

        public string TenderAccountHolder { get; set; }

        public IVIPayPaymentRepository ValraViaPaymentRepository { get; set; }
    }
}
