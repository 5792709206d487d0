using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Text;

namespace evrilix.ListLabel19.DataProviders
{
	/// <summary>
	/// Offers every table of an ODBC data source as "SELECT * FROM table", the name quoted the way
	/// the driver quotes identifiers. ODBC gives no foreign keys through its schema, so there are
	/// no relations.
	/// </summary>
	public sealed class OdbcConnectionDataProvider : DbConnectionDataProvider
	{
		public OdbcConnectionDataProvider(OdbcConnection connection)
		{
			Connection = connection;
		}

		protected override void Init()
		{
			if (this.Initialized)
				return;

			OdbcConnection connection = (OdbcConnection)Connection;
			// A connection the caller opened stays open.
			bool wasOpen = connection.State == ConnectionState.Open;
			DbCommandSetDataProviderHelper.SafeOpen(connection);
			try
			{
				OdbcCommandBuilder builder = new OdbcCommandBuilder();
				// The driver's quote characters around a format placeholder, e.g. "{0}" or `{0}`.
				string identifierDelimiterFormat = builder.QuoteIdentifier("{0}", connection);
				foreach (string tableName in GetTableNames(connection.ConnectionString))
				{
					OdbcCommand cmd = connection.CreateCommand();
					cmd.CommandText = "SELECT * FROM " + builder.QuoteIdentifier(tableName, connection);
					Provider.AddCommand(cmd, tableName, identifierDelimiterFormat, "?");
				}
			}
			finally
			{
				if (!wasOpen)
					connection.Close();
				this.Initialized = true;
			}
		}

		private const short SQL_HANDLE_ENV = 1;
		private const short SQL_HANDLE_DBC = 2;
		private const short SQL_HANDLE_STMT = 3;
		private const int SQL_ATTR_ODBC_VERSION = 200;
		private const int SQL_OV_ODBC3 = 3;
		private const short SQL_NTS = -3;
		private const ushort SQL_DRIVER_NOPROMPT = 0;
		private const short SQL_C_WCHAR = -8;

		private static bool Succeeded(short result)
		{
			// SQL_SUCCESS (0) and SQL_SUCCESS_WITH_INFO (1)
			return result == 0 || result == 1;
		}

		/// <summary>
		/// The names of the data source's tables, from the driver's catalog (SQLTables) over a
		/// connection of its own.
		/// </summary>
		private static List<string> GetTableNames(string connectionString)
		{
			List<string> tables = new List<string>();
			IntPtr environment, connection = IntPtr.Zero, statement = IntPtr.Zero;
			NativeMethods.SQLAllocHandle(SQL_HANDLE_ENV, IntPtr.Zero, out environment);
			try
			{
				NativeMethods.SQLSetEnvAttr(environment, SQL_ATTR_ODBC_VERSION, (IntPtr)SQL_OV_ODBC3, 0);
				NativeMethods.SQLAllocHandle(SQL_HANDLE_DBC, environment, out connection);
				short length;
				if (!Succeeded(NativeMethods.SQLDriverConnect(connection, IntPtr.Zero, connectionString, SQL_NTS, null, 0, out length, SQL_DRIVER_NOPROMPT)))
					throw new LL_BadDatabaseStructure_Exception("The tables of the ODBC data source could not be listed.");
				NativeMethods.SQLAllocHandle(SQL_HANDLE_STMT, connection, out statement);
				NativeMethods.SQLTables(statement, null, 0, null, 0, null, 0, "TABLE", SQL_NTS);
				while (Succeeded(NativeMethods.SQLFetch(statement)))
				{
					StringBuilder name = new StringBuilder(256);
					IntPtr indicator;
					// Column 3 of the catalog is TABLE_NAME.
					if (Succeeded(NativeMethods.SQLGetData(statement, 3, SQL_C_WCHAR, name, (IntPtr)(name.Capacity * 2), out indicator)))
						tables.Add(name.ToString());
				}
			}
			finally
			{
				if (statement != IntPtr.Zero)
					NativeMethods.SQLFreeHandle(SQL_HANDLE_STMT, statement);
				if (connection != IntPtr.Zero)
				{
					NativeMethods.SQLDisconnect(connection);
					NativeMethods.SQLFreeHandle(SQL_HANDLE_DBC, connection);
				}
				NativeMethods.SQLFreeHandle(SQL_HANDLE_ENV, environment);
			}
			return tables;
		}
	}
}
