namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// The Gallaria card type of a tender line; an id of 0 means none is set.
    /// </summary>
    public class GallariaCardTypeEntity
    {
        public int GallariaCardTypeEntityId { get; set; }
    }
}
