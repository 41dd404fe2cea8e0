using ValraVia.Activities.Support;

namespace ValraVia.Activities.Hooks
{
    /// <summary>
    /// Wraps another hook activity; Execute always returns true without running it.
    /// </summary>
    public class CaptureExceptionActivity : IHookContainerActivity
    {
        public IHookContainerActivity Activity { get; set; }

        public bool Execute()
        {
            return true;
        }
    }
}
