/*
 * Maps a Tender row onto the Tender object held in the Tender property. Loading and saving use the
 * same seven columns, some named through TenderFieldNames and the rest by literal names.
 * FillRecord reads Tender directly, so the property must be set before a save. TenderRepository
 * builds entities holding a Tender with only TenderId set in order to look rows up.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValraVia.Activities.Support.DTO.Configuration;
using ValraVia.DataAccess;
using ValraVia.DataAccess.Helpers;

namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// Tender row, keyed by ID, carrying the tender as the configuration window edits it.
    /// </summary>
    public class TenderEntity : EntityBase<TenderEntity>
    {
        protected override void FillFromRecord(IDataRecord record)
        {
            Tender = new Tender
            {
                TenderId = Utility.ConvertToInt(record[TenderFieldNames.Id]),
                TenderCode = Utility.ConvertToString(record[TenderFieldNames.Code]),
                TenderDescription = Utility.ConvertToString(record[TenderFieldNames.Description]),
                Name = Utility.ConvertToString(record["Name"]),
                TenderType = Utility.ConvertToInt(record["TenderType"]),
                TenderSubTypeId = Utility.ConvertToInt(record["TenderSubTypeID"]),
                Removable = Convert.ToBoolean(record["Removable"])
            };
        }

        protected override void FillRecord(Dictionary<string, object> record)
        {
            // IdFieldName names this same column as the key, so TenderId decides which row the
            // entity stands for.
            record[TenderFieldNames.Id] = Tender.TenderId;
            record[TenderFieldNames.Code] = Tender.TenderCode;
            record[TenderFieldNames.Description] = Tender.TenderDescription;
            record["Name"] = Tender.Name;
            record["TenderType"] = Tender.TenderType;
            record["TenderSubTypeID"] = Tender.TenderSubTypeId;
            record["Removable"] = Tender.Removable;
        }

        public override object RecordId { get; set; }

        public override string IdFieldName
        {
            get { return TenderFieldNames.Id; }
        }

        public Tender Tender { get; set; }
    }
}
