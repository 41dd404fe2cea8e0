namespace ValraVia.TrackSoftwareService
{
    /// <summary>
    /// The product being tracked. Main accepts the numbers 1 to 14 and casts them to this type.
    /// </summary>
    public enum ProductType
    {
    }
}
