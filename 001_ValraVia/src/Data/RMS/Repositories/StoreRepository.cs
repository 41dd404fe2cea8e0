/*
 * Saves one store setting by deleting every row with that name and inserting the new row in a
 * single command batch. After this method, a name has exactly one row. The value type is stored as
 * its enum integer, and the value is stored as text.
 */
using System;
using System.Data.SqlClient;
using ValraVia.Data.Enums;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Store settings in the ValraViaStoreSetting table, one row per name; values are kept as
    /// text (bool.ToString for Bool).
    /// </summary>
    public class StoreRepository : IStoreRepository
    {
        public void SaveSetting(string name, object value, SettingValueType valueType, string description)
        {
            using (var connection = new SqlConnection(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString()))
            {
                connection.Open();
                // The delete runs first, so an existing name is replaced rather than duplicated.
                using (var command = new SqlCommand("DELETE FROM ValraViaStoreSetting WHERE Name = @Name; INSERT INTO ValraViaStoreSetting (Name, Value, ValueType, Description) VALUES (@Name, @Value, @ValueType, @Description)", connection))
                {
                    command.Parameters.AddWithValue("@Name", name);
                    // The text follows the current culture: Convert.ToString writes 1.5m as "1,5"
                    // under a culture with a decimal comma, and true as "True".
                    command.Parameters.AddWithValue("@Value", value == null ? (object)DBNull.Value : Convert.ToString(value));
                    command.Parameters.AddWithValue("@ValueType", (int)valueType);
                    command.Parameters.AddWithValue("@Description", (object)description ?? DBNull.Value);
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
