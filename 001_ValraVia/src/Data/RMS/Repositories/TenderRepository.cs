using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ValraVia.Activities.Support.DTO.Configuration;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Tenders in the Tender table of the store database.
    /// </summary>
    public class TenderRepository : ITenderRepository
    {
        private const string SelectTenders = "SELECT ID, Code, Description, Name, TenderType, TenderSubTypeID, Removable FROM Tender";

        private readonly string m_ConnectionString;

        public TenderRepository() : this(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString())
        {
        }

        public TenderRepository(string connectionString)
        {
            m_ConnectionString = connectionString;
        }

        public IEnumerable<Tender> GetTenders()
        {
            return Query(SelectTenders + " ORDER BY ID");
        }

        public void SaveTenders(Tender tender)
        {
            var exists = Query(SelectTenders + " WHERE ID = @ID", new SqlParameter("@ID", tender.TenderId)).Any();
            Execute(exists
                        ? "UPDATE Tender SET Code = @Code, Description = @Description, Name = @Name, TenderType = @TenderType, TenderSubTypeID = @TenderSubTypeID, Removable = @Removable WHERE ID = @ID"
                        : "INSERT INTO Tender (ID, Code, Description, Name, TenderType, TenderSubTypeID, Removable) VALUES (@ID, @Code, @Description, @Name, @TenderType, @TenderSubTypeID, @Removable)",
                    new SqlParameter("@ID", tender.TenderId),
                    new SqlParameter("@Code", (object)tender.TenderCode ?? DBNull.Value),
                    new SqlParameter("@Description", (object)tender.TenderDescription ?? DBNull.Value),
                    new SqlParameter("@Name", (object)tender.Name ?? DBNull.Value),
                    new SqlParameter("@TenderType", tender.TenderType),
                    new SqlParameter("@TenderSubTypeID", tender.TenderSubTypeId),
                    new SqlParameter("@Removable", tender.Removable));
        }

        public Tender DeleteTenders(int tenderId)
        {
            var tender = Query(SelectTenders + " WHERE ID = @ID", new SqlParameter("@ID", tenderId)).FirstOrDefault();
            if (tender != null)
                Execute("DELETE FROM Tender WHERE ID = @ID", new SqlParameter("@ID", tenderId));
            return tender;
        }

        private List<Tender> Query(string sql, params SqlParameter[] parameters)
        {
            var tenders = new List<Tender>();
            using (var connection = new SqlConnection(m_ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddRange(parameters);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        tenders.Add(new Tender
                        {
                            TenderId = Convert.ToInt32(reader["ID"]),
                            TenderCode = reader["Code"] as string,
                            TenderDescription = reader["Description"] as string,
                            Name = reader["Name"] as string,
                            TenderType = Convert.ToInt32(reader["TenderType"]),
                            TenderSubTypeId = Convert.ToInt32(reader["TenderSubTypeID"]),
                            Removable = Convert.ToBoolean(reader["Removable"])
                        });
                    }
                }
            }
            return tenders;
        }

        private void Execute(string sql, params SqlParameter[] parameters)
        {
            using (var connection = new SqlConnection(m_ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddRange(parameters);
                command.ExecuteNonQuery();
            }
        }
    }
}
