// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.

namespace RetailHero.POS.Core.Shared.BaseClasses
{
    /// <summary>
    /// A view the host pairs with a view model through its data context.
    /// </summary>
    public interface IView
    {
        object DataContext { get; set; }
    }
}
