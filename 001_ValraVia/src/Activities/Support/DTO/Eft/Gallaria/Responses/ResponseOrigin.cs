namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Responses
{
    /// <summary>
    /// Where a response was made: by this side (Client) or by the device/host (Server).
    /// </summary>
    public enum ResponseOrigin
    {
        Server = 0,
        Client = 1
    }
}
