namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Base contract for activities that return a value.
    /// </summary>
    public interface IResultActivity<TResult>
    {
        /// <summary>
        /// Executes the command and returns the result for the generic code specified.
        /// </summary>
        /// <returns>the result of the command</returns>
        TResult Execute();

    }
}
