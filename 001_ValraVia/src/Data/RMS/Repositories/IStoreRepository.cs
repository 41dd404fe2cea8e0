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
    }
}
