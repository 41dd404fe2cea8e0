/*
 * Names the register record's columns as string constants.
 */
namespace ValraVia.Data.RMS.Models
{
    public class RegisterFieldNames
    {
        public const string Id = "ID";

        public const string Number = "Number";

        /// <summary>
        /// The column spells the number as the digit 1, not One.
        /// </summary>
        public const string PrinterOneOptions = "Printer1Options";

        public const string PrinterTwoOptions = "Printer2Options";
    }
}
