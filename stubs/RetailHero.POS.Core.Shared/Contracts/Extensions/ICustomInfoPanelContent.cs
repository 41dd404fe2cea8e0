// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System.Windows;

namespace RetailHero.POS.Core.Shared.Contracts.Extensions
{
    /// <summary>
    /// An extension that supplies a tab of the host's info panel.
    /// </summary>
    public interface ICustomInfoPanelContent
    {
        /// <summary>
        /// The content shown in the tab.
        /// </summary>
        UIElement InfoPanelContent { get; }

        /// <summary>
        /// The tab's caption.
        /// </summary>
        string Title { get; }
    }
}
