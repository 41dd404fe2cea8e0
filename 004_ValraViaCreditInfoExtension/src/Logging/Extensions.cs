/*
 * Writes exceptions to the Windows Application event log under a fixed source name, registering
 * that source first whenever it is missing. Both overloads write the message and stack trace as
 * one error entry; the second puts a caller-supplied label on the first line and swallows any
 * failure of the logging itself, so callers in catch blocks are not interrupted.
 */
namespace ValraViaCreditInfoExtension.Logging
{
    using System;
    using System.Diagnostics;

     public static class Extensions
     {
        private const string EventLogSource = "ValraViaCreditInfoExtension";
        private const string EventLogType = "Application";

        /// <summary>
        /// Has no try/catch, so an exception from checking or creating the event source reaches the
        /// caller. A null exception still triggers the source check but writes nothing.
        /// </summary>
        public static void Log(this Exception ex)
        {
            if (!EventLog.SourceExists(Extensions.EventLogSource))
            { EventLog.CreateEventSource(Extensions.EventLogSource, Extensions.EventLogType); }

            if (ex != null)
            { EventLog.WriteEntry(Extensions.EventLogSource, ex.Message + "\r\n" + ex.StackTrace, EventLogEntryType.Error); }
        }

        public static void Log(this Exception ex, string FunctionSource)
        {
            try
            {
                if (!EventLog.SourceExists(Extensions.EventLogSource))
                { EventLog.CreateEventSource(Extensions.EventLogSource, Extensions.EventLogType); }

                if (ex != null)
                { EventLog.WriteEntry(Extensions.EventLogSource, FunctionSource + "\r\n" + ex.Message + "\r\n" + ex.StackTrace, EventLogEntryType.Error); }
            }
            catch
            {
            }
        }
    }
    //end class
}
