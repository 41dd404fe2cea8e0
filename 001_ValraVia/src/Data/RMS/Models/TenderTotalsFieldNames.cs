/*
 * Names the tender totals record's columns as string constants, one per field.
 */
namespace ValraVia.Data.RMS.Models
{
    public class TenderTotalsFieldNames
    {
        public const string Id = "ID";
        public const string BatchNumber = "BatchNumber";
        /// <summary>
        /// The column name writes ID in capitals, as TenderID.
        /// </summary>
        public const string TenderId = "TenderID";
        public const string Shift = "Shift";
        public const string ShiftForeign = "ShiftForeign";
    }
}
