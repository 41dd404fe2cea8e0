// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Contracts.Models
{
    /// <summary>
    /// The tender of a line.
    /// </summary>
    public interface ITenderType
    {
        /// <summary>
        /// Card type id set on the tender for the Gallaria processor.
        /// </summary>
        int GallariaCardTypeId { get; }
    }
}
