// Stand-in for the RetailHero POS host (RetailHero.POS.Core.Shared), written from ValraVia's callers.
using System.ComponentModel;

namespace RetailHero.POS.Core.Shared.BaseClasses
{
    /// <summary>
    /// Base of the host's view models: binds itself to its view and raises property change
    /// notifications.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Makes this view model the view's data context.
        /// </summary>
        public ViewModelBase(IView view)
        {
            View = view;
            View.DataContext = this;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The view this view model is bound to.
        /// </summary>
        public IView View { get; private set; }

        /// <summary>
        /// Tells bindings that the named property changed.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
