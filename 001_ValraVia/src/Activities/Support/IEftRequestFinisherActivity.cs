/*
 * Takes an EftRequest through a setter, and Execute returns the finished request.
 */
using ValraVia.Activities.Support.DTO.Eft;

namespace ValraVia.Activities.Support
{
    public interface IEftRequestFinisherActivity : IResultActivity<EftRequest>
    {
        EftRequest EftRequest { set; }
    }
}
