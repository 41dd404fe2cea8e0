using System;
using System.Collections.Generic;

namespace SQLite
{
	public class SQLiteException : Exception
	{
		/// <summary>
		/// Holds the SQLite result code. The private setter means only this class assigns it.
		/// </summary>
		public SQLite3.Result Result { get; private set; }

		public static SQLiteException New (SQLite3.Result r, string message)
		{
            return null;
		}
	}

	public class NotNullConstraintViolationException : SQLiteException
	{
		/// <summary>
		/// Only this type or a subclass can assign Columns.
		/// </summary>
		public IEnumerable<TableMapping.Column> Columns { get; protected set; }

		public static new NotNullConstraintViolationException New (SQLite3.Result r, string message)
		{
            return null;
		}

		public static NotNullConstraintViolationException New (SQLite3.Result r, string message, TableMapping mapping, object obj)
		{
            return null;
		}

		public static new NotNullConstraintViolationException New (SQLiteException exception, TableMapping mapping, object obj)
		{
            return null;
		}
	}
}
