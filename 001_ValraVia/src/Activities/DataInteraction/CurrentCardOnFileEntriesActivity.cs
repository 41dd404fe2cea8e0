using System;
using System.Collections.Generic;
using System.Linq;
using ValraVia.Data.RMS.Models;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Activities.DataInteraction
{
    /// <summary>
    /// Lists a customer's active cards on file.
    /// </summary>
    public class CurrentCardOnFileEntriesActivity
    {
        /// <summary>
        /// customer id
        /// </summary>
        public Int32 CustomerId { get; set; }

        /// <summary>
        /// card on file repository
        /// </summary>
        public IVIPayCardOnFileRepository ValraViaCardOnFileRepository { get; set; }

        /// <summary>
        /// executes the activity
        /// </summary>
        /// <returns>a set of card on file entries</returns>
        public LinkedList<ValraViaCardOnFileEntity> Execute()
        {
            // The repository is called twice; a null result gives an empty list, and only entries
            // with Active true are kept.
            return ValraViaCardOnFileRepository.GetAllForCustomer(CustomerId)==null ? new LinkedList<ValraViaCardOnFileEntity>() :
            new LinkedList<ValraViaCardOnFileEntity>(ValraViaCardOnFileRepository.GetAllForCustomer(CustomerId).Where(b => b.Active == true));
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public CurrentCardOnFileEntriesActivity() { }
    }
}
