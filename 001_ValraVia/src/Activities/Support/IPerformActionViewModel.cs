using System;
using System.Linq;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// PerformActionViewModel - is used to fire the action and have the caller access the result as a property
    /// </summary>
    public interface IPerformActionViewModel<T>
    {
        /// <summary>
        /// property which gets the result from the action.
        /// </summary>
        T Result { get; }

        /// <summary>
        /// this property sets the action to perform
        /// </summary>
        IResultActivity<T> Action { set; }
    }
}
