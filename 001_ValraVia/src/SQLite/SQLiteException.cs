/*
 * Defines an exception that carries an SQLite3.Result code. Its constructors are protected, so
 * instances come from the static New factories. A subclass for NOT NULL failures also exposes a
 * Columns list.
 */
using System;
using System.Collections.Generic;

namespace SQLite
{
	public class SQLiteException : Exception
	{
		public SQLite3.Result Result { get; private set; }

		protected SQLiteException (SQLite3.Result r, string message) : base (message)
		{
			Result = r;
		}

		public static SQLiteException New (SQLite3.Result r, string message)
		{
			return new SQLiteException (r, message);
		}
	}

	public class NotNullConstraintViolationException : SQLiteException
	{
		/// <summary>
		/// The setter is protected, so only this class or its subclasses can assign Columns.
		/// </summary>
		public IEnumerable<TableMapping.Column> Columns { get; protected set; }

		protected NotNullConstraintViolationException (SQLite3.Result r, string message) : base (r, message)
		{
		}

		/// <summary>
		/// Hides SQLiteException.New with the same parameters, so a call through this type's name
		/// resolves here.
		/// </summary>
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
