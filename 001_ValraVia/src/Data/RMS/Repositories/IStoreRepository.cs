using ValraVia.Data.Enums;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Named settings of the store, kept in the ValraViaStoreSetting table.
    /// </summary>
    public interface IStoreRepository
    {
        /// <summary>
        /// Writes the setting, replacing any value it had.
        /// </summary>
        void SaveSetting(string name, object value, SettingValueType valueType, string description);

        /// <summary>
        /// The setting's value as saved, or null when it was never saved.
        /// </summary>
        string GetSetting(string name);
    }
}
