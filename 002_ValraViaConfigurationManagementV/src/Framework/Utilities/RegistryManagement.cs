using System;
using Microsoft.Win32;

namespace ValraVia.Configuration.Management.Framework.Utilities
    {
    /// <summary>
    /// The processor (Gallaria) settings, kept as string values under a key of the current user's
    /// registry (setting RegistryKey, default Software\ValraVia\Gallaria). Booleans are stored as
    /// bool.ToString text.
    /// </summary>
    public class RegistryManagement : IDisposable
        {
        private readonly RegistryKey m_Key;

        public RegistryManagement()
            {
            m_Key = Registry.CurrentUser.CreateSubKey(KeyPath);
            }

        private static string KeyPath
            {
            get { return SharedKernels.GetSetting("RegistryKey") ?? @"Software\ValraVia\Gallaria"; }
            }

        /// <summary>
        /// The stored value, or null when the setting is absent.
        /// </summary>
        public string GetGallariaSettingActualValue(string settingName)
            {
            return m_Key.GetValue(settingName) as string;
            }

        public string GetGallariaSettingValue(string settingName, string defaultValue = "")
            {
            return GetGallariaSettingActualValue(settingName) ?? defaultValue;
            }

        /// <summary>
        /// An absent or unreadable value gives defaultValue.
        /// </summary>
        public bool GetBoolGallariaSettingValue(string settingName, bool defaultValue = false)
            {
            bool value;
            return bool.TryParse(GetGallariaSettingActualValue(settingName), out value) ? value : defaultValue;
            }

        public void SetBoolGallariaSetting(string settingName, bool value)
            {
            SetGallariaSetting(settingName, value.ToString());
            }

        /// <summary>
        /// Writes the value; with onlyWhenAbsent an existing value is kept, and flush writes the key
        /// out at once instead of when it is closed.
        /// </summary>
        public void SetGallariaSetting(string settingName, string value, bool onlyWhenAbsent = false, bool flush = false)
            {
            if (onlyWhenAbsent && GetGallariaSettingActualValue(settingName) != null)
                return;

            m_Key.SetValue(settingName, value ?? string.Empty);
            if (flush)
                m_Key.Flush();
            }

        /// <summary>
        /// The text of a required setting; description names it in the error when it is absent.
        /// </summary>
        public static string GetStringSetting(string settingName, string description)
            {
            using (var registryManagement = new RegistryManagement())
                {
                var value = registryManagement.GetGallariaSettingActualValue(settingName);
                if (string.IsNullOrEmpty(value))
                    throw new InvalidOperationException(string.Format("{0} ({1}) is not set.", description, settingName));
                return value;
                }
            }

        public void Dispose()
            {
            m_Key.Dispose();
            }
        }
    }
