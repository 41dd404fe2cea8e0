/*
 * Looks up one item by lookup code on a SqlConnection that the repository keeps open between
 * calls. The first lookup opens it with the current store connection string. Dispose closes it and
 * clears the field, so a later lookup opens a new connection.
 */
using System;
using System.Data.SqlClient;
using ValraVia.Activities.Support.DTO.Configuration;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Reads items of the Item table by lookup code over one connection, opened on first use and
    /// closed by Dispose.
    /// </summary>
    public class ItemRepository : IItemRepository, IDisposable
    {
        private SqlConnection m_Connection;

        public Item GetItem(string lookupCode)
        {
            // The same lookup under another name.
            return GetItemByLookupCode(lookupCode);
        }

        /// <summary>
        /// The item with this lookup code, or null.
        /// </summary>
        public Item GetItemByLookupCode(string lookupCode)
        {
            if (m_Connection == null)
            {
                m_Connection = new SqlConnection(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString());
                m_Connection.Open();
            }

            using (var command = new SqlCommand("SELECT ID, ItemLookupCode, Description, ExtendedDescription, CategoryID, ProcessCode FROM Item WHERE ItemLookupCode = @LookupCode", m_Connection))
            {
                // A null code is sent as DBNull. Under SQL Server's default ANSI_NULLS setting, =
                // NULL matches no row, so a null code returns null.
                command.Parameters.AddWithValue("@LookupCode", (object)lookupCode ?? DBNull.Value);
                using (var reader = command.ExecuteReader())
                {
                    // The query has no ORDER BY, so when several items share the code, whichever
                    // row comes first is used.
                    if (!reader.Read())
                        return null;

                    // Text columns become null on NULL through the as string cast. CategoryID and
                    // ProcessCode become null on NULL; otherwise they must fit in a short, because
                    // Convert.ToInt16 throws OverflowException past 32767.
                    return new Item
                    {
                        ItemId = Convert.ToInt32(reader["ID"]),
                        ItemDescription = reader["Description"] as string,
                        DisplayItemDescription = reader["ExtendedDescription"] as string,
                        ProductCategory = reader["CategoryID"] is DBNull ? (short?)null : Convert.ToInt16(reader["CategoryID"]),
                        ProcessCode = reader["ProcessCode"] is DBNull ? (short?)null : Convert.ToInt16(reader["ProcessCode"])
                    };
                }
            }
        }

        public void Dispose()
        {
            if (m_Connection != null)
                m_Connection.Dispose();
            // Clearing the field makes the next lookup open a new connection instead of using the
            // disposed one.
            m_Connection = null;
        }
    }
}
