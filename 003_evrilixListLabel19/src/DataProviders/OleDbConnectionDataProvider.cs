using System;
using System.Data;
using System.Data.OleDb;

namespace evrilix.ListLabel19.DataProviders
{
	/// <summary>
	/// Offers every table of an OleDb data source as "SELECT * FROM [table]" and its foreign keys
	/// as relations.
	/// </summary>
	public sealed class OleDbConnectionDataProvider : DbConnectionDataProvider
	{
		public OleDbConnectionDataProvider(OleDbConnection connection)
		{
			Connection = connection;
		}

		protected override void Init()
		{
			if (this.Initialized)
				return;

			OleDbConnection connection = (OleDbConnection)Connection;
			// A connection the caller opened stays open.
			bool wasOpen = connection.State == ConnectionState.Open;
			DbCommandSetDataProviderHelper.SafeOpen(connection);
			try
			{
				DataTable schemaTable = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
				foreach (DataRow row in schemaTable.Rows)
				{
					string tableName = row["TABLE_NAME"].ToString();
					OleDbCommand cmd = connection.CreateCommand();
					cmd.CommandText = string.Format("SELECT * FROM [{0}]", tableName);
					// OleDb takes positional "?" markers; naming the format spares AddCommand the
					// schema query that would close the connection.
					Provider.AddCommand(cmd, tableName, "[{0}]", "?");
				}

				// Providers without foreign key information give no relations.
				DataTable foreignKeys = null;
				try
				{
					foreignKeys = connection.GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, null);
				}
				catch (OleDbException)
				{
				}
				catch (ArgumentException)
				{
				}
				if (foreignKeys != null)
					SqlConnectionDataProvider.AddRelations(Provider, foreignKeys);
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
