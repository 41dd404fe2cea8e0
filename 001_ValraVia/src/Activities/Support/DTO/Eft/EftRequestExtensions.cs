using System.Collections.Generic;
using System.Linq;

namespace ValraVia.Activities.Support.DTO.Eft
{
    /// <summary>
    /// Helpers over lists of EFT requests.
    /// </summary>
    public static class EftRequestExtensions
    {
        /// <summary>
        /// True when any request of the list succeeded.
        /// </summary>
        public static bool HasAnySuccessfulResponse(this LinkedList<EftRequest> eftRequests)
        {
            return eftRequests.Any(_ => _.Success);
        }
    }
}
