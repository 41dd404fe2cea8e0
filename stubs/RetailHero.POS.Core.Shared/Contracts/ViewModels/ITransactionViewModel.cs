// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System.Windows.Input;

namespace RetailHero.POS.Core.Shared.Contracts.ViewModels
{
    /// <summary>
    /// The view model of the register's transaction screen.
    /// </summary>
    public interface ITransactionViewModel
    {
        /// <summary>
        /// Opens the info panel with "true" and closes it with "false".
        /// </summary>
        ICommand ToggleInfoPanelCommand { get; }
    }
}
