namespace ValraVia.Data.RMS.Models
{
    public class StoreFieldNames
    {
        public const string Id = "ID";

        public const string Name = "Name";

        /// <summary>
        /// Property is Code, but the column is "StoreCode", the same name ValraViaConfiguration
        /// uses.
        /// </summary>
        public const string Code = "StoreCode";
    }
}
