// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System.Windows.Input;
using RetailHero.POS.Core.Shared.Commands;
using RetailHero.POS.Core.Shared.Contracts.ViewModels;

namespace RetailHero.POS.Core.Shared.Host
{
    /// <summary>
    /// The host's transaction screen, reduced to its info panel.
    /// </summary>
    public class TransactionViewModel : ITransactionViewModel
    {
        public TransactionViewModel()
        {
            ToggleInfoPanelCommand = new RelayCommand(parameter => IsInfoPanelOpen = bool.Parse((string)parameter));
        }

        /// <summary>
        /// Whether the info panel is shown.
        /// </summary>
        public bool IsInfoPanelOpen { get; private set; }

        public ICommand ToggleInfoPanelCommand { get; private set; }
    }
}
