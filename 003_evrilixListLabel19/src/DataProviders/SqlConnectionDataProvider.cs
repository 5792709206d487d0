using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace evrilix.ListLabel19.DataProviders
{
	/// <summary>
	/// Offers every base table of a SQL Server database as "SELECT * FROM [schema].[table]" and its
	/// foreign keys as relations.
	/// </summary>
	public sealed class SqlConnectionDataProvider : DbConnectionDataProvider
	{
		/// <summary>
		/// Foreign key columns, one row per key column in key order, with the column names of
		/// OleDb's Foreign_Keys schema.
		/// </summary>
		private const string ForeignKeysQuery =
			"SELECT rc.CONSTRAINT_NAME AS FK_NAME, pk.TABLE_NAME AS PK_TABLE_NAME, pk.COLUMN_NAME AS PK_COLUMN_NAME, " +
			"fk.TABLE_NAME AS FK_TABLE_NAME, fk.COLUMN_NAME AS FK_COLUMN_NAME, fk.ORDINAL_POSITION AS ORDINAL " +
			"FROM INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS rc " +
			"JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE fk ON fk.CONSTRAINT_SCHEMA = rc.CONSTRAINT_SCHEMA AND fk.CONSTRAINT_NAME = rc.CONSTRAINT_NAME " +
			"JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE pk ON pk.CONSTRAINT_SCHEMA = rc.UNIQUE_CONSTRAINT_SCHEMA AND pk.CONSTRAINT_NAME = rc.UNIQUE_CONSTRAINT_NAME " +
			"AND pk.ORDINAL_POSITION = fk.ORDINAL_POSITION";

		public SqlConnectionDataProvider(SqlConnection connection)
		{
			Connection = connection;
		}

		protected override void Init()
		{
			if (this.Initialized)
				return;

			SqlConnection connection = (SqlConnection)Connection;
			// A connection the caller opened stays open.
			bool wasOpen = connection.State == ConnectionState.Open;
			DbCommandSetDataProviderHelper.SafeOpen(connection);
			try
			{
				DataTable schemaTable = connection.GetSchema("Tables", new string[] { null, null, null, "BASE TABLE" });
				foreach (DataRow row in schemaTable.Rows)
				{
					string tableName = row["TABLE_NAME"].ToString();
					// A name found again in another schema keeps its first table.
					if (Provider.GetTable(tableName) != null)
						continue;

					SqlCommand cmd = connection.CreateCommand();
					cmd.CommandText = string.Format("SELECT * FROM [{0}].[{1}]", row["TABLE_SCHEMA"].ToString().Replace("]", "]]"), tableName.Replace("]", "]]"));
					Provider.AddCommand(cmd, tableName);
				}

				DataTable foreignKeys = new DataTable();
				using (SqlCommand cmd = new SqlCommand(ForeignKeysQuery, connection))
				using (SqlDataReader reader = cmd.ExecuteReader())
				{
					foreignKeys.Load(reader);
				}
				AddRelations(Provider, foreignKeys);
			}
			finally
			{
				if (!wasOpen)
					connection.Close();
				this.Initialized = true;
			}
		}

		/// <summary>
		/// Adds one relation per foreign key, named after it, between tables the provider holds.
		/// The rows (FK_NAME, PK_TABLE_NAME, PK_COLUMN_NAME, FK_TABLE_NAME, FK_COLUMN_NAME,
		/// ORDINAL) of a key with several columns give tab-separated column lists in ORDINAL order.
		/// </summary>
		internal static void AddRelations(DbCommandSetDataProvider provider, DataTable foreignKeys)
		{
			DataView keyColumns = new DataView(foreignKeys, string.Empty, "FK_NAME, ORDINAL", DataViewRowState.CurrentRows);
			List<string> names = new List<string>();
			Dictionary<string, string[]> relations = new Dictionary<string, string[]>();
			foreach (DataRowView row in keyColumns)
			{
				string name = row["FK_NAME"].ToString();
				string[] relation;
				if (relations.TryGetValue(name, out relation))
				{
					relation[2] += "\t" + row["PK_COLUMN_NAME"];
					relation[3] += "\t" + row["FK_COLUMN_NAME"];
				}
				else
				{
					names.Add(name);
					relations.Add(name, new string[] { row["PK_TABLE_NAME"].ToString(), row["FK_TABLE_NAME"].ToString(), row["PK_COLUMN_NAME"].ToString(), row["FK_COLUMN_NAME"].ToString() });
				}
			}

			foreach (string name in names)
			{
				string[] relation = relations[name];
				if (provider.GetRelation(name) == null && provider.GetTable(relation[0]) != null && provider.GetTable(relation[1]) != null)
					provider.AddRelation(name, relation[0], relation[1], relation[2], relation[3]);
			}
		}
	}
}
