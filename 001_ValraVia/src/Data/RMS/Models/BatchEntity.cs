/*
 * Moves a batch row between a data record and a column dictionary through the EntityBase fill
 * overrides. FillFromRecord reads batch_number, sales, sales_tax and totaltendered into
 * properties, and FillRecord writes them back under the same column names, so the two methods must
 * stay in step.
 */
using System.Collections.Generic;
using System.Data;
using ValraVia.DataAccess;
using ValraVia.DataAccess.Helpers;

namespace ValraVia.Data.RMS.Models
{
    public class BatchEntity : EntityBase<BatchEntity>
    {
        protected override void FillFromRecord(IDataRecord record)
        {
            BatchNumber = Utility.ConvertToInt(record["batch_number"]);
            Sales = Utility.ConvertToDecimal(record["sales"]);
            // SalesPlusTax is read from and written to the sales_tax column.
            SalesPlusTax = Utility.ConvertToDecimal(record["sales_tax"]);
            TotalTendered = Utility.ConvertToDecimal(record["totaltendered"]);
        }
        protected override void FillRecord(Dictionary<string, object> record)
        {
            record["batch_number"] = BatchNumber;
            record["sales"] = Sales;
            record["sales_tax"] = SalesPlusTax;
            record["totaltendered"] = TotalTendered;
        }

        /// <summary>
        /// RecordId is a separate auto-property, and nothing in this class keeps it equal to
        /// BatchNumber.
        /// </summary>
        public override object RecordId
        {
            get;
            set;
        }

        public override string IdFieldName
        {
            get { return "batch_number"; }
        }

        public int BatchNumber { get; set; }
        public decimal Sales { get; set; }
        public decimal SalesPlusTax { get; set; }
        public decimal TotalTendered { get; set; }
    }
}
