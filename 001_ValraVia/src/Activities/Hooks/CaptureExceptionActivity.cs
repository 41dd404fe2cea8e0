using ValraVia.Activities.Support;

namespace ValraVia.Activities.Hooks
{
    /// <summary>
    /// Wraps another hook activity: Execute returns its answer, or logs the exception it throws
    /// and returns false.
    /// </summary>
    public class CaptureExceptionActivity : IHookContainerActivity
    {
        public IHookContainerActivity Activity { get; set; }

        public bool Execute()
        {
            try
            {
                return Activity.Execute();
            }
            catch (System.Exception e)
            {
                Log.Error(e.ToString());
                return false;
            }
        }
    }
}
