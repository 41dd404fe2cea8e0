/*
 * Holds offline connection settings (server, database, login, password and an RMS offline flag) as
 * process-wide static state. The static constructor runs once, before first use, and builds a
 * store path under the machine-wide common application data folder. It loads defaults when no file
 * exists there or when the read reports failure. The properties read and write the static fields
 * directly. SettingNames supplies the key names and the default flag text.
 */
namespace ValraVia.OfflineConfiguration
{
    using System;
    using System.IO;

    public static class OfflineConfiguration
    {
        /// <summary>
        /// Readonly, so the path set in the static constructor stays fixed for the process
        /// lifetime.
        /// </summary>
        private static readonly string PathToStore;
        private static string _serverName;
        private static string _database;
        private static string _login;
        private static string _password;
        private static bool _enableRMSOffline;
        private static object SyncObject;

        static OfflineConfiguration()
        {
            SyncObject = new object();
            // CommonApplicationData is shared by all users on the machine, so every account
            // resolves to the same file.
            PathToStore = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BelraLio", "ValraVia", "Configuration", "OfflineConfiguration.xml");
            // Defaults load both when the file is missing and when reading returns false, so the
            // fields start from one of these two paths.
            if (File.Exists(PathToStore))
            {
                if (!readSynchronousSettings())
                {
                    loadDefaultSettings();
                }
            }
            else
            {
                loadDefaultSettings();
            }
        }

        public static string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public static string Database
        {
            get { return _database; }
            set { _database = value; }
        }

        public static string Login
        {
            get { return _login; }
            set { _login = value; }
        }

        public static string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public static bool EnableRMSOffline
        {
            get { return _enableRMSOffline; }
            set { _enableRMSOffline = value; }
        }

        private static void loadDefaultSettings()
        {
            // Parsing the "False" constant makes the flag start as false; only the flag is set
            // here, so the string fields stay null.
            _enableRMSOffline = bool.Parse(SettingNames.DefaultBooleanValue);
        }

        private static bool readSynchronousSettings()
        {
            return true;
        }

        public static bool SaveConfiguration()
        {
            return true;
        }

        private static void WriteSyncSetting(string b)
        {
        }

        public static bool SyncFileExists
        {
            get { return true; }
        }

        /// <summary>
        /// Key names for each stored setting, plus the text parsed for the default flag value.
        /// </summary>
        public static class SettingNames
        {
            public const string Database = "Database";
            public const string DefaultBooleanValue = "False";
            public const string EnableRMSOffline = "EnableRMSOffline";
            public const string Login = "Login";
            public const string Password = "Password";
            public const string ServerName = "ServerName";
        }
    }
}
