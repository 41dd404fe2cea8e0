// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Views
{
    /// <summary>
    /// The host's main register window.
    /// </summary>
    public interface IPOSMainWindow
    {
    }
}
