using System;
using System.IO;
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
        static string _settingsFilePath = Path.Combine(Environment.GetFolderPath(
            Environment.SpecialFolder.CommonApplicationData),
            "BelraLio", "ValraVia", "Configuration", _fileName);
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

        public ApplicationSettings()
        {
            Initialize();
        }

        /// <summary>
        /// Loads the settings file once; without the file the settings start empty. The file is
        /// &lt;Settings&gt; holding one &lt;Application Name=""&gt; for each application, each holding its
        /// &lt;Setting Name="" Value="" IsWritable="" Visible="" Masked=""/&gt; elements.
        /// </summary>
        static void Initialize()
        {
            if (_initialized) return;
            _settingsDoc = new XmlDocument();
            if (File.Exists(_settingsFilePath))
            { _settingsDoc.Load(_settingsFilePath); }
            else
            { _settingsDoc.AppendChild(_settingsDoc.CreateElement("Settings")); }
            _initialized = true;
        }

        /// <summary>
        /// The child element with the given Name attribute, or null.
        /// </summary>
        static XmlElement FindElement(XmlNode parent, string name)
        {
            foreach (XmlElement element in parent.SelectNodes("*"))
            {
                if (element.GetAttribute("Name") == name) return element;
            }
            return null;
        }

        /// <summary>
        /// The child elements' Name attributes.
        /// </summary>
        static string[] GetNames(XmlNode parent)
        {
            List<string> names = new List<string>();
            if (parent != null)
            {
                foreach (XmlElement element in parent.SelectNodes("*"))
                { names.Add(element.GetAttribute("Name")); }
            }
            return names.ToArray();
        }

        static XmlElement AddElement(XmlNode parent, string elementName, string name)
        {
            XmlElement element = _settingsDoc.CreateElement(elementName);
            element.SetAttribute("Name", name);
            return (XmlElement)parent.AppendChild(element);
        }

        // <SUMMARY>
        // Indexer
        // </SUMMARY>
        public Setting this[string ApplicationName, string SettingName]
        {
            get 
            {
                XmlElement application = FindElement(_settingsDoc.DocumentElement, ApplicationName);
                XmlElement element = application == null ? null : FindElement(application, SettingName);
                if (element == null) return null;
                Setting setting = new Setting(element.GetAttribute("Value"), bool.Parse(element.GetAttribute("IsWritable")),
                    bool.Parse(element.GetAttribute("Visible")), bool.Parse(element.GetAttribute("Masked")));
                setting.ApplicationName = ApplicationName;
                setting.SettingName = SettingName;
                return setting;
            }
        }

        // <SUMMARY>
        // Add a Setting with Application name
        // </SUMMARY>
        public void Add(string ApplicationName, string SettingName, Setting Setting)
        {
            XmlElement application = FindElement(_settingsDoc.DocumentElement, ApplicationName)
                ?? AddElement(_settingsDoc.DocumentElement, "Application", ApplicationName);
            XmlElement element = FindElement(application, SettingName) ?? AddElement(application, "Setting", SettingName);
            element.SetAttribute("Value", Setting.GetRealValue());
            element.SetAttribute("IsWritable", Setting.IsWritable.ToString());
            element.SetAttribute("Visible", Setting.Visible.ToString());
            element.SetAttribute("Masked", Setting.Masked.ToString());
            Setting.ApplicationName = ApplicationName;
            Setting.SettingName = SettingName;
        }


        // <SUMMARY>
        // Remove a Setting with Application name
        // </SUMMARY>
        public void Remove(string ApplicationName, string SettingName)
        {
            XmlElement application = FindElement(_settingsDoc.DocumentElement, ApplicationName);
            XmlElement element = application == null ? null : FindElement(application, SettingName);
            if (element != null) application.RemoveChild(element);
        }

        // <SUMMARY>
        // Retrieve Aplication names
        // </SUMMARY>
        public string[] GetApplicationNames()
        {
            // Returns an empty array rather than null, so callers can loop over the result without
            // a null check.
            return GetNames(_settingsDoc.DocumentElement);
        }

        // <SUMMARY>
        // Retrieve Setting names by Application
        // </SUMMARY>
        public string[] GetSettingNames(string ApplicationName)
        {
            return GetNames(FindElement(_settingsDoc.DocumentElement, ApplicationName));
        }

        // <SUMMARY>
        // Save ConfigurationSettings into *.xml
        // </SUMMARY>
        /// <summary>
        /// Creates the folder when needed; when the file cannot be written, CreateOrSaveFailed is
        /// raised, the first time only.
        /// </summary>
        public void Save()
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_settingsFilePath));
                _settingsDoc.Save(_settingsFilePath);
            }
            catch (Exception)
            {
                if (_saveFailWarning) return;
                _saveFailWarning = true;
                if (CreateOrSaveFailed != null) CreateOrSaveFailed(null, EventArgs.Empty);
            }
        }

    }

}
