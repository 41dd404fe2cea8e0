namespace ValraVia.TrackSoftwareService
{
    /// <summary>
    /// The tracking action asked for. Main accepts the numbers 2 and 3.
    /// </summary>
    public enum Action_TYPE
    {
    }
}
