using System;
using System.Data;
using System.Data.Odbc;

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
				DataTable schemaTable = connection.GetSchema("Tables");
				foreach (DataRow row in schemaTable.Rows)
				{
					if (row["TABLE_TYPE"].ToString() != "TABLE")
						continue;

					string tableName = row["TABLE_NAME"].ToString();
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
	}
}
