namespace ValraVia.Activities.Support.DTO.DeviceInteraction
{
    /// <summary>
    /// The reply of the Ingenico terminal to a signature request.
    /// </summary>
    public class IngenicoSignatureResponse
    {
    }
}
