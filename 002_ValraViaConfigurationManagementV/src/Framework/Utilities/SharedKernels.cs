using System;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;
using ValraVia.Configuration.Management.Support.Enums;
using ValraVia.Data.RMS;

namespace ValraVia.Configuration.Management.Framework.Utilities
    {
    /// <summary>
    /// Settings and the XML files of the data folder (setting DataFolder, default the program's
    /// Data folder): the store configuration and the custom button data file.
    /// </summary>
    public static class SharedKernels
        {
        private const string ConfigurationStoreFile = "GallariaRetailStore.xml";

        /// <summary>
        /// A setting: the environment variable VALRAVIA_NAME when set, else the app setting name.
        /// </summary>
        public static string GetSetting(string name)
            {
            return Environment.GetEnvironmentVariable("VALRAVIA_" + name.ToUpperInvariant()) ?? ConfigurationManager.AppSettings[name];
            }

        private static string DataFolder
            {
            get { return GetSetting("DataFolder") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data"); }
            }

        /// <summary>
        /// The store configuration (a GallariaRetailStore), empty when its file does not exist yet.
        /// </summary>
        public static object GetConfigurationStore()
            {
            return DeserializeFromXml<GallariaRetailStore>(Path.Combine(DataFolder, ConfigurationStoreFile));
            }

        public static void SaveConfigurationStore(GallariaRetailStore store)
            {
            SerializeAsXml(Path.Combine(DataFolder, ConfigurationStoreFile), store);
            }

        public static string GetDataFilePath(DataFile dataFile)
            {
            return Path.Combine(DataFolder, dataFile + ".xml");
            }

        public static string MakeDataFilePathRelativeToBasePath(string path)
            {
            var basePath = new Uri(Path.GetFullPath(DataFolder) + Path.DirectorySeparatorChar);
            return Uri.UnescapeDataString(basePath.MakeRelativeUri(new Uri(Path.GetFullPath(path))).ToString());
            }

        /// <summary>
        /// The object in the file, or a new one when the file does not exist.
        /// </summary>
        public static T DeserializeFromXml<T>(string path) where T : new()
            {
            if (!File.Exists(path))
                return new T();

            using (var stream = File.OpenRead(path))
                {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }

        public static void SerializeAsXml<T>(string path, T value)
            {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (var stream = File.Create(path))
                {
                new XmlSerializer(typeof(T)).Serialize(stream, value);
                }
            }

        /// <summary>
        /// The store's number (setting StoreId, default 1).
        /// </summary>
        public static int GetStoreId()
            {
            int storeId;
            return int.TryParse(GetSetting("StoreId"), out storeId) ? storeId : 1;
            }
        }
    }
