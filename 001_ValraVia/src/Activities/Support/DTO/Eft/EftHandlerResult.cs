using System.Collections.Generic;

namespace ValraVia.Activities.Support.DTO.Eft
{
    /// <summary>
    /// The EFT requests of a tender after a handler has run.
    /// </summary>
    public class EftHandlerResult
    {
        public LinkedList<EftRequest> EftRequests { get; set; }
    }
}
