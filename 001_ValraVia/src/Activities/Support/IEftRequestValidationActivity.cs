using ValraVia.Activities.Support.DTO.Eft;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Returns whether the single request passes validation.
    /// </summary>
    public interface IEftRequestValidationActivity : IResultActivity<bool>
    {
        /// <summary>
        /// the request to validate
        /// </summary>
        EftRequestValidation EftValidationActivityRequest { set; }
    }
}
