/*
 * Gift return validation whose Execute defers to the base gift check, which returns true. Execute
 * does not read its TransactionRepository property.
 */
namespace ValraVia.Activities.Eft.Requests.Validations
{
    using System.Runtime.CompilerServices;
    using ValraVia.Data.RMS.Repositories;

    public class GiftReturnValidationActivity : GiftValidationActivity
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Execute()
        {
            return base.Execute();
        }

        #region Properties

        public ITransactionRepository TransactionRepository { get; set; }

        #endregion Properties
    }
}
