using System.Collections.Generic;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses
{
    /// <summary>
    /// The chip (EMV) part of a response.
    /// </summary>
    public class GallariaEmvData
    {
        /// <summary>The reply elements that are EMV tags.</summary>
        internal static readonly string[] TagNames = { "AID", "TVR", "IAD", "TSI", "ARC", "CVM", "EntryMethod" };

        /// <summary>Names of the EMV tags present in the reply.</summary>
        public List<string> Tags { get; set; }
    }
}
