namespace ValraVia.Activities.Support.DTO.Configuration
{
    /// <summary>
    /// An item of the store database's Item table. Title is the item's description.
    /// </summary>
    public class Item
    {
        public int? ItemId { get; set; }

        public string ItemDescription { get; set; }

        public string DisplayItemDescription { get; set; }

        public string Title
        {
            get { return ItemDescription; }
        }

        public short? ProductCategory { get; set; }

        public short? ProcessCode { get; set; }
    }
}
