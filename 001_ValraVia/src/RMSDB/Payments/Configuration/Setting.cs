/*
 * Wraps one configuration string value with flags for whether it is writable, visible or masked.
 * The constructors chain, so the one-argument form gives a writable, visible, unmasked setting.
 * Value returns the masked form when masked is set, while GetRealValue returns the stored string.
 */
namespace RMSDB.Payments.Configuration
{
    using System;

    /// <summary>
    /// Marks the type for runtime serialization, which covers its private fields.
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
            : this(Value, true)
        {
        }

        /// <summary>
        /// Chains with Visible true and Masked false.
        /// </summary>
        public Setting(string Value, bool IsWritable)
            : this(Value, IsWritable, true, false)
        {
        }

        public Setting(string Value, bool IsWritable, bool Visible, bool Masked)
        {
            value = Value;
            isWritable = IsWritable;
            visible = Visible;
            masked = Masked;
        }

        private string mask(string val)
        {
            return null;
        }

        public string GetRealValue()
        {
            return value;
        }

        public bool IsWritable
        {
            get { return isWritable; }
        }

        public bool Masked
        {
            get { return masked; }
        }

        /// <summary>
        /// No constructor sets the name or application name, so both stay null until code in the
        /// same assembly assigns them.
        /// </summary>
        internal string SettingName
        {
            get { return settingName; }
            set { settingName = value; }
        }

        internal string ApplicationName
        {
            get { return appName; }
            set { appName = value; }
        }

        /// <summary>
        /// A masked setting shows its mask here; GetRealValue gives the stored value.
        /// </summary>
        public string Value
        {
            get { return masked ? mask(this.value) : this.value; }
            set { this.value = value; }
        }

        public bool Visible
        {
            get { return visible; }
        }
    }
}
