using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ValraVia.Data.RMS.Models;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Registers of the Register table, as rows of a grid (DataRowView) with their Number column.
    /// </summary>
    public class RegisterRepository : IRegisterRepository
    {
        /// <summary>
        /// One grid row per register, ordered by number.
        /// </summary>
        public static IEnumerable<object> GetRegisterGridRows()
        {
            var table = new DataTable();
            using (var adapter = new SqlDataAdapter("SELECT ID, Number FROM Register ORDER BY Number", RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString()))
            {
                adapter.Fill(table);
            }
            return table.DefaultView.Cast<object>().ToList();
        }

        /// <summary>
        /// The register number of a grid row; no row gives 0.
        /// </summary>
        public static short GetRegisterNumberFromGridRow(object row)
        {
            var rowView = row as DataRowView;
            return rowView == null ? (short)0 : Convert.ToInt16(rowView[RegisterFieldNames.Number]);
        }
    }
}
