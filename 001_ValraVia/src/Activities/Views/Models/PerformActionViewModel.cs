/*
 * Wraps an activity that returns a value, for a dialog that shows a caption and a message and runs
 * the activity on demand. PerformAction calls Action.Execute and stores the return value in
 * Result, which only this class can set. Callers read Result after PerformAction returns. Action
 * must be assigned first, or the call fails on a null reference.
 */
namespace ValraVia.Activities.Views.Models
{
    #region Using Directives

    using System.ComponentModel;
    
    using ValraVia.Activities.Support;

    #endregion
    public class PerformActionViewModel<T> : INotifyPropertyChanged, IPerformAction, IPerformActionViewModel<T>
    {
        #region Constants and Fields

        private string _caption;

        private string _message;

        private PropertyChangedEventHandler _PropertyChanged;

        private T _result;

        private IResultActivity<T> _action;

        #endregion
        #region Properties

        public string Caption
        {
            get { return this._caption; }
            set { this._caption = value; }
        }

        public string Message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        /// <summary>
        /// Holds default(T) until PerformAction has run, and each later call replaces it with the
        /// newest result.
        /// </summary>
        public T Result
        {
            get { return this._result; }
            private set { this._result = value; }
        }

        public IResultActivity<T> Action
        {
            get { return this._action; }
            set { this._action = value; }
        }

        #endregion
        #region Public Events

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this._PropertyChanged += value; }
            remove { this._PropertyChanged -= value; }
        }

        #endregion
        #region Methods
        
        public void PerformAction()
        {
            this.Result = this.Action.Execute();
        }

        #endregion
        #region Methods

        private void OnPropertyChanged(string name)
        {
            
        }

        #endregion
    }
}
