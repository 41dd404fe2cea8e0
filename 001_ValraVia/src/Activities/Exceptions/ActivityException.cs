using System;

namespace ValraVia.Activities.Exceptions
{
    /// <summary>
    /// An activity could not complete its job.
    /// </summary>
    public class ActivityException : Exception
    {
        public ActivityException(string message) : base(message)
        {
        }
    }
}
