namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// ValraVia details carried on a tender line.
    /// </summary>
    public class ValraViaTenderInformation
    {
        public GallariaCardTypeEntity GallariaCardTypeEntity { get; set; }
    }
}
