// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.Enumerations
{
    /// <summary>
    /// Kind of a recalled transaction.
    /// </summary>
    public enum RecallType
    {
    }
}
