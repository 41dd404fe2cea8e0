namespace ValraVia.Data.RMS
    {
    /// <summary>
    /// A piece of work run under a progress display (ProgressDialog.Show).
    /// </summary>
    public delegate void OperationMonitor(OperationMonitorData data);
    }
