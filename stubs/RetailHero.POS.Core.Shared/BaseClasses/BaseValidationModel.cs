// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.BaseClasses
{
    /// <summary>
    /// Base of the host's data models; ValraVia uses none of its members.
    /// </summary>
    public class BaseValidationModel
    {
    }
}
