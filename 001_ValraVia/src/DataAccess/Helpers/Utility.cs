using System;

namespace ValraVia.DataAccess.Helpers
{
    /// <summary>
    /// Conversions of column values; a null or DBNull value gives the type's default.
    /// </summary>
    public static class Utility
    {
        public static int ConvertToInt(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }

        public static decimal ConvertToDecimal(object value)
        {
            return value == null || value is DBNull ? 0m : Convert.ToDecimal(value);
        }

        public static string ConvertToString(object value)
        {
            return value == null || value is DBNull ? null : Convert.ToString(value);
        }
    }
}
