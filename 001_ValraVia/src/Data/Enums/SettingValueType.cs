namespace ValraVia.Data.Enums
{
    /// <summary>
    /// How a store setting's value text is to be read.
    /// </summary>
    public enum SettingValueType
    {
        String=0,
        Bool=1,
        Int=2
    }
}
