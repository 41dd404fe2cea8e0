/*
 * Registers a host extension, through MEF exports, that supplies an info panel titled "Credit
 * Card". On first access it builds the view model around a new view and then reuses it, and the
 * host receives that view as the panel's UI element.
 */
using RetailHero.POS.Core.Shared.Contracts.Extensions;
using RetailHero.POS.Core.Shared.Contracts.Models;
using RetailHero.POS.Core.Shared.Contracts.Services;
using RetailHero.POS.Core.Shared.Contracts.ViewModels;
using RetailHero.POS.Core.Shared.MetaData;
using RetailHero.POS.Core.Shared.Services;
using System.ComponentModel.Composition;
using System.Windows;

namespace ValraViaCreditInfoExtension
{
    /// <summary>
    /// Exported under both contracts so the host can discover the same class as a general extension
    /// and as info panel content.
    /// </summary>
    [Export(typeof(ICustomInfoPanelContent))]
    [Export(typeof(ICustomExtension))]
    [ExtensionMetadata("ValraViaCreditInfoExtensionController", "Extension for Credit Card Info Panel","Sample Software Ltd", "6E897D53-D0BC-4CA3-9FDF-56F7A9F5DE55", 1, 0, 0)]
    public class ValraViaCreditInfoTabController : ICustomExtension, ICustomInfoPanelContent
    {
        #region Fields

        private ViewModels.InfoPanelContentViewModel infoPanelContentViewModel;
        #endregion
        public ViewModels.InfoPanelContentViewModel InfoPanelContentViewModel
        {
            get
            {
                // Built once per controller instance; the view model's constructor subscribes to
                // transaction events, so creating it again would add another set of handlers.
                if (infoPanelContentViewModel == null)
                {
                    infoPanelContentViewModel = new ViewModels.InfoPanelContentViewModel(new Views.InfoPanelContentView());
                }

                return infoPanelContentViewModel;
            }
        }

        #region ICustomInfoPanelContent Members

        public UIElement InfoPanelContent
        {
            get
            {
                // The "as" cast yields null instead of throwing if the view is not a UIElement.
                return InfoPanelContentViewModel.View as UIElement;
            }
        }

        public string Title
        {
            get
            {
                return "Credit Card";
            }
        }

        #endregion
    }//end class
}//end namespace
