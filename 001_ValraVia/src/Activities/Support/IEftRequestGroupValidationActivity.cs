using System.Collections.Generic;
using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Activities.Support.DTO.Eft;

namespace ValraVia.Activities.Support
{
    /// <summary>
    /// Returns whether the group of requests passes validation.
    /// </summary>
    public interface IEftRequestGroupValidationActivity : IResultActivity<bool>
    {
        /// <summary>
        /// the POS transaction object
        /// </summary>
        ITransaction Transaction { get; set; }

        /// <summary>
        /// whether or not the connection is online
        /// </summary>
        bool ConnectionIsOnline { get; set; }

        /// <summary>
        /// the list of EFT requests
        /// </summary>
        LinkedList<EftRequest> EftRequests { set; }
    }
}
