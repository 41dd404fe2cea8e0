using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

using SqlDataAccess;

namespace RMSDB.Payments.Configuration
{
    // <SUMMARY>
    // Manager for ApplicationSettings
    // </SUMMARY>
    public class ApplicationSettings
    {
        /// <summary>
        /// The settings file lives under the machine-wide CommonApplicationData folder, so it is
        /// shared by every Windows user on the register.
        /// </summary>
        const  string  _fileName = @"NWT.xml";
        static string _settingsFilePath = Environment.GetFolderPath(
            Environment.SpecialFolder.CommonApplicationData) + 
            @"\BelraLio\ValraVia\Configuration\" + _fileName;
        /// <summary>
        /// These are static, so every ApplicationSettings instance shares one loaded document and
        /// one initialized flag.
        /// </summary>
        static XmlDocument _settingsDoc = null;
        static bool _initialized = false;

        static bool _saveFailWarning = false;


        // <SUMMARY>
        // Create or Save failed event
        // </SUMMARY>
        public static event EventHandler CreateOrSaveFailed;

        static void Initialize()
        {
          
        }

        // <SUMMARY>
        // Indexer
        // </SUMMARY>
        public Setting this[string ApplicationName, string SettingName]
        {
            get 
            {
                return null;
            }
        }

        // <SUMMARY>
        // Add a Setting with Application name
        // </SUMMARY>
        public void Add(string ApplicationName, string SettingName, Setting Setting)
        {
          
        }


        // <SUMMARY>
        // Remove a Setting with Application name
        // </SUMMARY>
        public void Remove(string ApplicationName, string SettingName)
        {
          
        }

        // <SUMMARY>
        // Retrieve Aplication names
        // </SUMMARY>
        public string[] GetApplicationNames()
        {
            // Returns an empty array rather than null, so callers can loop over the result without
            // a null check.
            return new List<string>().ToArray();
        }

        // <SUMMARY>
        // Retrieve Setting names by Application
        // </SUMMARY>
        public string[] GetSettingNames(string ApplicationName)
        {
            return new List<string>().ToArray();
        }

        // <SUMMARY>
        // Save ConfigurationSettings into *.xml
        // </SUMMARY>
        public void Save()
        {
           
        }

    }

}
