using System;
using System.Collections.Generic;
using System.Data;
using ValraVia.DataAccess;
using ValraVia.DataAccess.Helpers;

namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// Register row keyed by id; OptionsTwo carries the payment version number.
    /// </summary>
    public class ConfigurationEntity : EntityBase<ConfigurationEntity>
    {
        /// <summary>
        /// Column names here must match FillRecord.
        /// </summary>
        protected override void FillFromRecord(IDataRecord record)
        {
            Id = Utility.ConvertToInt(record["id"]);
            StoreId = Utility.ConvertToInt(record["store_id"]);
            StoreName = Utility.ConvertToString(record["storename"]);
            OptionsTwo = Utility.ConvertToInt(record["options2"]);
        }

        protected override void FillRecord(Dictionary<string, object> record)
        {
            record["id"] = Id;
            record["store_id"] = StoreId;
            record["storename"] = StoreName;
            record["options2"] = OptionsTwo;
        }

        /// <summary>
        /// Auto property, independent of Id.
        /// </summary>
        public override object RecordId
        {
            get;
            set;
        }

        public override string IdFieldName
        {
            get { return "id"; }
        }

        /// <summary>
        /// maps to the "id" column:  unique identification number for this POS terminal
        /// </summary>
        public Int32 Id { get; set; }
        
        /// <summary>
        /// maps to "store_id" column:  the assigned store number
        /// </summary>
        public Int32 StoreId { get; set; }

        /// <summary>
        /// maps to the "storename" column:  the store's name
        /// </summary>
        public String StoreName { get; set; }

        /// <summary>
        /// maps to "options2" column:  an integer used to contain the ValraVia payment version number
        /// </summary>
        public Int32 OptionsTwo { get; set; }
    }
}
