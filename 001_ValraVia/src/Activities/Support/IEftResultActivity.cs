using ValraVia.Activities.Support.DTO.Eft;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Activity that returns an EftResult.
    /// </summary>
    public interface IEftResultActivity : IResultActivity<EftResult>
    {
    }
}
