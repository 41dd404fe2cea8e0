namespace ValraVia.Resources
{
    /// <summary>
    /// User-facing texts of the library.
    /// </summary>
    public static class Strings
    {
        public static string Pin_Pad_Updated => "Pin Pad Updated";

        public static string OK => "OK";
    }
}
