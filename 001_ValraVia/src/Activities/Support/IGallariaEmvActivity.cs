/*
 * Takes an EftRequest through a write-only setter, and Execute returns a GallariaResponse; it also
 * extends IGallariaEftActivity.
 */
using ValraVia.Activities.Support.DTO.Eft;
using ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses;

namespace ValraVia.Activities.Support
{
    public interface IGallariaEmvActivity : IGallariaEftActivity, IResultActivity<GallariaResponse>
    {
        EftRequest EftRequest { set; }
    }
}
