using System;

namespace ValraVia.VsDesign.Framework.Configuration
    {
    /// <summary>
    /// The answer to GiftCardManagementService.DisplayAlert: Return is true for Yes; Exception is
    /// set when the alert could not be shown.
    /// </summary>
    public class AlertResult
        {
        public Exception Exception { get; set; }

        public bool Return { get; set; }
        }
    }
