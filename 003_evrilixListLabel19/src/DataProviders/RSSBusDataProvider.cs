/*
 * Exposes tables from an ADO.NET provider, chosen by an RSSBus enum member, as report data. The
 * constructors create a DbConnection through DbProviderFactories and record which tables and
 * element types to use. On first use, Init opens the connection, reads its "Tables" schema and
 * registers one SELECT command per accepted table with the base Provider.
 * GetInvariantNameFromString maps a provider name string back to an enum member. GetObjectData and
 * the private serialization constructor must use the same key names, since together they rebuild
 * the connection, the table filter and the element types.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Runtime.Serialization;
using System.Text;

namespace evrilix.ListLabel19.DataProviders
{
	#region RSSBus
    [Serializable]
	public sealed class RSSBusDataProvider : DbConnectionDataProvider, ISerializable
	{
		/// <summary>
		/// Filter applied in Init: an empty collection means every table the schema lists;
		/// otherwise only exact, case-sensitive name matches are used. It is never null after the
		/// public constructors.
		/// </summary>
		public ReadOnlyCollection<string> TableNames { get; private set; }
		private RSSBusProviderInvariantName ProviderInvariantName { get; set; }

		private RSSBusDataProvider()
		{
		}

		/// <summary>
		/// ISerializable constructor
		/// </summary>
		private RSSBusDataProvider(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Only streams written with version 1 or later are read; for an older version the
			// connection, table list and element types stay unset.
			if (info.GetInt32("RSSBusConnectionDataProvider.Version") >= 1)
			{
				this.ProviderInvariantName = (RSSBusProviderInvariantName)info.GetValue("ProviderInvariantName", typeof(RSSBusProviderInvariantName));
                // The stored enum member is converted to a provider name with StringValueOf before
                // the factory lookup, as in the public constructor.
                Connection = CreateDbConnection(DbCommandSetDataProviderHelper.StringValueOf(ProviderInvariantName), info.GetString("ConnectionString"));
				Connection.ConnectionString = info.GetString("ConnectionString");
				this.TableNames = (ReadOnlyCollection<string>)info.GetValue("TableNames", typeof(ReadOnlyCollection<string>));
				this.SupportedElementTypes = (DbConnectionElementTypes)info.GetInt32("SupportedElementTypes");
				this.Provider.CancelBeforeClose = false;
			}
		}

		public RSSBusDataProvider(string connectionString, RSSBusProviderInvariantName providerInvariantName, ReadOnlyCollection<string> tableNames)
		{
			// A null list becomes an empty one, so Init can read Count without a null check, and
			// an empty list selects every table.
			this.TableNames = tableNames == null
						? new List<string>().AsReadOnly()
						: tableNames;

            Connection = CreateDbConnection(DbCommandSetDataProviderHelper.StringValueOf(providerInvariantName), connectionString);

			// Only tables are accepted by default; Init skips views unless the View flag is added
			// to SupportedElementTypes before initialization.
			this.SupportedElementTypes = DbConnectionElementTypes.Table;
			this.Provider.CancelBeforeClose = false;
			this.Provider.SupportGetCount = false;
			this.ProviderInvariantName = providerInvariantName;
		}
        
		public RSSBusDataProvider(string connectionString, RSSBusProviderInvariantName providerInvariantName)
			: this(connectionString, providerInvariantName, null)
		{
        }

        /// <summary>
        /// Flags tested in Init against each schema row: a row whose TABLE_TYPE contains "VIEW" in
        /// any letter case needs the View bit, and any other row needs the Table bit.
        /// </summary>
        public DbConnectionElementTypes SupportedElementTypes { get; set; }

		public enum RSSBusProviderInvariantName
		{
			[Description("System.Data.RSSBus.Excel")]
			Excel,
			[Description("System.Data.RSSBus.Core")]
			Core,
			[Description("System.Data.RSSBus.QuickBooks")]
			QuickBooks,
			[Description("System.Data.RSSBus.SharePoint")]
			SharePoint,
			[Description("System.Data.RSSBus.OData")]
			OData,
			[Description("System.Data.RSSBus.PowerShell")]
			PowerShell,
			[Description("System.Data.RSSBus.GoogleSheets")]
			GoogleSheets,
			[Description("System.Data.RSSBus.Twitter")]
			Twitter,
			[Description("System.Data.RSSBus.Salesforce")]
			Salesforce,
			[Description("System.Data.RSSBus.Google")]
			Google,
			[Description("System.Data.RSSBus.SAP")]
			SAP,
			[Description("System.Data.RSSBus.OFX")]
			OFX,
			[Description("System.Data.RSSBus.SimpleDB")]
			SimpleDB,
			[Description("System.Data.RSSBus.Email")]
			Email,
			[Description("System.Data.RSSBus.DynamicsCRM")]
			DynamicsCRM,
			[Description("System.Data.RSSBus.LDAP")]
			LDAP,
			[Description("System.Data.RSSBus.Facebook")]
			Facebook,
			[Description("System.Data.RSSBus.RSS")]
			RSS,
			[Description("System.Data.RSSBus.Gmail")]
			GMAIL,
			[Description("System.Data.RSSBus.GoogleApps")]
			GoogleApps,
			[Description("System.Data.RSSBus.QuickBooksIDS")]
			QuickBooksIDS,
		}

		/// <summary>
		/// Scans every enum member and returns the first whose Description equals invariantName
		/// exactly; for example "System.Data.RSSBus.Excel" gives Excel, while an unknown or
		/// differently cased string gives null.
		/// </summary>
		public static RSSBusProviderInvariantName? GetInvariantNameFromString(string invariantName)
		{
			RSSBusProviderInvariantName[] providerList = (RSSBusProviderInvariantName[])Enum.GetValues(typeof(RSSBusProviderInvariantName));

			foreach (RSSBusProviderInvariantName provider in providerList)
			{
				System.Reflection.MemberInfo memberInfo = provider.GetType().GetMember(provider.ToString())[0];

				if (memberInfo != null)
				{
					// Indexing [0] relies on every member carrying a DescriptionAttribute, as each
					// one above does.
					DescriptionAttribute attribute = (DescriptionAttribute)memberInfo.GetCustomAttributes(typeof(DescriptionAttribute), false)[0];
					if (invariantName == attribute.Description)
						return provider;
				}
			}

            return null;
		}

        /// <summary>
        /// Returns null for a null connection string. When factory lookup or connection creation
        /// fails, the failure is written to the console and the exception is rethrown.
        /// </summary>
        private static DbConnection CreateDbConnection(string providerName, string connectionString)
        {
            // Assume failure.
            DbConnection connection = null;

            // Create the DbProviderFactory and DbConnection.
            if (connectionString != null)
            {
                // GetFactory throws when no factory is registered under providerName; that
                // exception reaches the catch below and is rethrown to the caller after its
                // message is printed.
                try
                {
                    DbProviderFactory factory = DbProviderFactories.GetFactory(providerName);

                    connection = factory.CreateConnection();
                    connection.ConnectionString = connectionString;
                }
                catch (Exception ex)
                {
                    // Set the connection to null if it was created.
                    if (connection != null)
                    {
						connection = null;
					}
					// Display the exception message.
					Console.WriteLine(ex.Message);
					throw;
                }
            }

            return connection;
        }

		/// <summary>
		/// IDataProvider implementation
		/// </summary>
		protected override void Init()
		{
			// Initialized is set in the finally block, even when Init fails part way, so commands
			// are registered at most once and a failed attempt is not retried.
			if (this.Initialized)
			{
                return;
			}

			// Tables in this list are never turned into commands, even when named in TableNames.
			List<string> IgnoreTables = new List<string>();
			IgnoreTables.Add ("AuthorizationServer");
			IgnoreTables.Add ("BusinessProcessFlowInstance");
			IgnoreTables.Add ("CalendarRule");
			IgnoreTables.Add ("DocumentsACL");
			IgnoreTables.Add ("GDrive");
			IgnoreTables.Add ("GDriveACL");
			IgnoreTables.Add ("MailMessages");

			DbCommand cmd;
			DbConnection con = (DbConnection)Connection;
            // The connection is open only for the schema read and is closed again in the finally
            // block; the stored commands are run later through the Provider.
            if (Connection.State != ConnectionState.Open)
                Connection.Open();
			try
			{
				// Retrieve comprehensive schema information DataTable
				DataTable schemaTable = ((DbConnection)Connection).GetSchema("Tables");
				if (schemaTable == null)
				{
					// Returning here still passes through the finally block, which closes the
					// connection and marks the provider initialized with no commands.
					return;
				}

				// Reading only table form a schema table, and also selected type if it was defined
				foreach (DataRow row in schemaTable.Rows)
				{
					string tableName = row["TABLE_NAME"].ToString();
					string tableType = row["TABLE_TYPE"].ToString();

					// Skipping table according by Supported Element Types
					if (tableType.ToUpper().Contains("VIEW"))
					{
						if ((this.SupportedElementTypes & DbConnectionElementTypes.View) == 0)
							continue;
					}
					else
					{
						if ((this.SupportedElementTypes & DbConnectionElementTypes.Table) == 0)
							continue;
					}

					// Process only selected tables
					if (this.TableNames.Count <= 0 || this.TableNames.Contains(tableName))
					{
						// Create a Command and add it to the Provider.
						cmd = con.CreateCommand();
						if (!IgnoreTables.Contains(tableName))
						{
							// Doubling a closing bracket keeps the name inside the bracket quotes;
							// for example a]b becomes [a]]b] in the query.
							string quotedTableName = tableName.Replace("]", "]]");
							if (tableName == "MailMessages")
								cmd.CommandText = string.Format("SELECT * FROM [{0}] WHERE IncludeMessage=true", quotedTableName);
							else
								cmd.CommandText = string.Format("SELECT * FROM [{0}]", quotedTableName);

							// Set the command's Connection.
							if (!string.IsNullOrEmpty(cmd.CommandText))
								cmd.Connection = con;

							// The table name is the key under which the base Provider exposes this
							// command's results.
							Provider.AddCommand(cmd, tableName);
						}
					}
				}
			}
			finally
			{
                Connection.Close();
				this.Initialized = true;
			}
		}

		/// <summary>
		/// ISerializable implementation
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// The deserialization constructor checks this version before reading the keys that
			// follow, so they are read back only while the number stays at 1 or above.
			info.AddValue("RSSBusConnectionDataProvider.Version", 1);
			// TableNames is stored with its runtime type, and the deserialization constructor
			// casts it back to ReadOnlyCollection<string>.
			info.AddValue("TableNames", this.TableNames, this.TableNames.GetType());
			info.AddValue("ProviderInvariantName", this.ProviderInvariantName);
			info.AddValue("ConnectionString", Connection.ConnectionString);
			info.AddValue("SupportedElementTypes", (int)this.SupportedElementTypes);
		}
	}
	#endregion
}
