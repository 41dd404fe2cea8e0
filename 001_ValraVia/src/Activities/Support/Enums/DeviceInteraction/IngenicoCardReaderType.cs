using System;

namespace ValraVia.Activities.Support.Enums.DeviceInteraction
{
    /// <summary>
    /// MSR is zero, so a HasFlag test for it is always true.
    /// </summary>
    [Flags]
    public enum IngenicoCardReaderType
    {
        /// <summary>
        /// Magnetic stripe reader.
        /// </summary>
        MSR = 0x00000000,

        /// <summary>
        /// Smart card reader.
        /// </summary>
        SCR = 0x00000001,

        /// <summary>
        /// Contactless card reader.
        /// </summary>
        Cless = 0x00000002,

        /// <summary>
        /// A device with a stripe, a smart card (EMV) and a contactless reader.
        /// </summary>
        BleuDeviceWithCardReaderStripeEmvCtls = MSR | SCR | Cless,
    }
}
