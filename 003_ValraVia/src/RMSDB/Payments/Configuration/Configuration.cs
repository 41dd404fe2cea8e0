using System;
using System.Data.SqlClient;

using SqlDataAccess;

namespace RMSDB.Payments.Configuration
{
    /// <summary>
    /// The message contains "\r\n", so compiler warnings show it on two lines.
    /// </summary>
    [Obsolete("This class will be removed in the next implementation.\r\nUse RMSDatabase.Store or RMSDatabase.Headquarters instead.")]
    public class Configuration
    {
        RMSDatabase _RMSDatabase;

        /// <summary>
        /// The type string picks which database's connection details the properties below report.
        /// </summary>
        public Configuration(string type)
        {
            
        }

        public string Server
        {
            get
            {
                return null;
            }
        }

        public string User
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// The password comes back as plain text, so callers should not log it.
        /// </summary>
        public string Password
        {
            get
            {
                return null;
            }
        }

        public string Database
        {
            get
            {
                return null;
            }
        }
    }
}
