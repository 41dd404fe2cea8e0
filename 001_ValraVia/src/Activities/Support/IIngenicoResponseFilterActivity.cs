namespace ValraVia.Activities.Support
{
    /// <summary>
    /// defines an Ingenico response filter activity
    /// </summary>
    public interface IIngenicoResponseFilterActivity : IResultActivity<bool>
    {
        /// <summary>
        /// Write only; set before calling Execute.
        /// </summary>
        string Response { set; }
    }
}
