// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Extensions
{
    /// <summary>
    /// The contract under which the host discovers extensions through MEF; a marker with no members.
    /// </summary>
    public interface ICustomExtension
    {
    }
}
