using System;

namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// The process id line appended to receipt text.
    /// </summary>
    public class ProcessIdField
    {
        private readonly string processId;

        public ProcessIdField(string processId)
        {
            this.processId = processId;
        }

        public override string ToString() => Environment.NewLine + "PROCESS ID: " + processId;
    }
}
