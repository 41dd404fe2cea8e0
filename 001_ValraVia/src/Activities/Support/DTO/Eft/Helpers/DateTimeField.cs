using System;

namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// The date-time line appended to receipt text.
    /// </summary>
    public class DateTimeField
    {
        private readonly string dateTime;

        public DateTimeField(string dateTime)
        {
            this.dateTime = dateTime;
        }

        public override string ToString() => Environment.NewLine + "DATE/TIME: " + dateTime;
    }
}
