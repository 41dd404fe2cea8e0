namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Passes device status text to the host's display and device events to the log.
    /// </summary>
    public sealed class ValraViaBridge
    {
        private static readonly global::NLog.Logger logger = global::NLog.LogManager.GetCurrentClassLogger();

        private static readonly ValraViaBridge instance = new ValraViaBridge();

        private ValraViaBridge()
        {
        }

        public static ValraViaBridge Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The status text shown to the operator.
        /// </summary>
        public string StatusDisplayText { get; set; }

        public void LogEvent(string source, string message)
        {
            logger.Info("{0}: {1}", source, message);
        }

        public void LogExceptionEvent(string source, object exception, string message)
        {
            logger.Error(exception as System.Exception, "{0}: {1}", source, message);
        }
    }
}
