using System;
using System.Linq;
using RetailHero.POS.Core.Shared.Contracts.Models;
using ValraVia.Activities.Support;
using ValraVia.Data.Enums;
using ValraVia.Data.RMS.Models;
using ValraVia.Data.RMS.Repositories;

namespace ValraVia.Activities.DataInteraction
{
    /// <summary>
    ///     The Update RMS Tender Card Type Activity.
    /// </summary>
    public class UpdateRMSTenderCardTypeActivity : IVoidActivity
    {
        #region ValraViaTenderEntry Repository Support
        /// <summary>
        ///     Gets or sets the vip pay tender entry repository.
        /// </summary>
        /// <value>
        ///     The vip pay tender entry repository.
        /// </value>
        public ITenderEntryRepository ValraViaTenderEntryRepository { get; set; }
        #endregion
        
        #region Public Properties
        /// <summary>
        /// Gets or sets the transaction.
        /// </summary>
        /// <value>
        /// The transaction.
        /// </value>
        public ITransaction Transaction { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        ///     Executes the activity.
        /// </summary>
        public void Execute()
        {
            // Only tender lines whose card type entity is missing or has an id of 0 are filled in;
            // lines without tender information are skipped. The casts assume every non-null
            // TenderInformation is a ValraViaTenderInformation, otherwise an InvalidCastException
            // is thrown. The card type id on the tender type must map onto a GallariaCardType value.
            this.Transaction.LineItems
                .Where(t => t.TenderInformation != null &&
                            (((ValraViaTenderInformation) t.TenderInformation).GallariaCardTypeEntity == null ||
                             ((ValraViaTenderInformation) t.TenderInformation).GallariaCardTypeEntity.GallariaCardTypeEntityId == 0))
                .ToList()
                .ForEach(t =>
                {
                    ((ValraViaTenderInformation)t.TenderInformation).GallariaCardTypeEntity = this.GetCardTypeEntity((GallariaCardType)t.TenderType.GallariaCardTypeId, this.ValraViaTenderEntryRepository.GetById(t.Id));
                });
        }

        #endregion

        #region TenderEntryEntity GetCardTypeEntity

        /// <summary>
        ///     Gets the card type entity.
        /// </summary>
        /// <param name="cardType">The card type.</param>
        /// <param name="tenderEntry">The tender entry.</param>
        /// <returns>GallariaCardTypeEntity.</returns>
        private GallariaCardTypeEntity GetCardTypeEntity(GallariaCardType cardType, TenderEntryEntity tenderEntry)
        {
            // The entity's id is the card type's value.
            return new GallariaCardTypeEntity { GallariaCardTypeEntityId = (int)cardType };
        }

        #endregion
    }
}
