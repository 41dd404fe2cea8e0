using System;
using ValraVia.Activities.Support.DTO.Configuration;

namespace ValraVia.Activities.Support.Events
{
    /// <summary>
    /// Raised when offline mode entries were processed, with the status of every entry.
    /// </summary>
    public class OfflineModeEntryProcessedEventArgs : EventArgs
    {
        public OfflineModeDisplayEntry[] Statuses { get; set; }
    }
}
