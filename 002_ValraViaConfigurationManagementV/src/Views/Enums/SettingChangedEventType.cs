namespace ValraVia.Configuration.Management.Views.Enums
    {
    /// <summary>
    /// Which setting a ConfigurationView.BooleanSettingChanged event reports.
    /// </summary>
    public enum SettingChangedEventType
        {
        Unknown = 0,
        GiftCardSetting = 1
        }
    }
