namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Error log of the activities, written through NLog.
    /// </summary>
    public static class Log
    {
        private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("ValraVia");

        public static void Error(string message)
        {
            logger.Error(message);
        }
    }
}
