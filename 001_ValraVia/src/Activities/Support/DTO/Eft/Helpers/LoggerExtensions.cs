using System.Collections.Generic;
using NLog;

namespace ValraVia.Activities.Support.DTO.Eft.Helpers
{
    /// <summary>
    /// Logging that also hands the values to New Relic as custom attributes of the transaction.
    /// </summary>
    public static class LoggerExtensions
    {
        public static void NewRelicWithCustomAttributes(this NLog.Logger logger, string message, Dictionary<string, string> attributes)
        {
            var transaction = NewRelic.Api.Agent.NewRelic.GetAgent().CurrentTransaction;
            foreach (var attribute in attributes)
            {
                transaction.AddCustomAttribute(attribute.Key, attribute.Value);
            }

            var e = new LogEventInfo(LogLevel.Info, logger.Name, message);
            foreach (var attribute in attributes) e.Properties[attribute.Key] = attribute.Value;
            logger.Log(e);
        }
    }
}
