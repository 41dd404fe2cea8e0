namespace ValraVia.Data.RMS
    {
    /// <summary>
    /// What the progress display shows while an OperationMonitor runs.
    /// </summary>
    public class OperationMonitorData
        {
        public string Key { get; set; }

        public string Message { get; set; }
        }
    }
