namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// Column names match the ValraViaConfiguration insert parameters, including StoreCode and
    /// RegisterNumber scoping each record.
    /// </summary>
    public class ValraViaConfigurationFieldNames
    {
        public const string Id = "Id";

        public const string Label = "Label";

        public const string Type = "Type";

        public const string Value = "Value";

        public const string StoreCode = "StoreCode";

        public const string RegisterNumber = "RegisterNumber";
    }
}
