namespace RMSDB.Payments.Configuration
{
    using System;

    /// <summary>
    /// One named setting that can be read-only, hidden or masked. Serializable, so its private
    /// fields are included when an instance is serialized.
    /// </summary>
    [Serializable]
    public class Setting
    {
        private bool visible;
        private bool masked;
        private bool isWritable;
        private string value;
        private string settingName;
        private string appName;

        public Setting(string Value)
        {
        }

        public Setting(string Value, bool IsWritable)
        {
        }

        public Setting(string Value, bool IsWritable, bool Visible, bool Masked)
        {
        }

        /// <summary>
        /// Gives the text to show in place of the value when the setting is masked.
        /// </summary>
        private string mask(string val)
        {
            return null;
        }

        /// <summary>
        /// Returns the stored value as it is, even when the setting is masked.
        /// </summary>
        public string GetRealValue()
        {
            return null;
        }

        public bool IsWritable
        {
            get { return true; }
        }

        public bool Masked
        {
            get { return true; }
        }

        internal string SettingName
        {
            get { return null; }
            set { }
        }

        internal string ApplicationName
        {
            get { return null; }
            set { }
        }

        public string Value
        {
            get { return null; }
            set { }
        }

        public bool Visible
        {
            get { return true; }
        }
    }
}
