using System;

namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// The clock the requests take their reference times from.
    /// </summary>
    public class DateTimeHelper
    {
        public DateTime Now => DateTime.Now;
    }
}
