/*
 * Exposes a set of ADO.NET commands to a report engine as named tables linked by parent/child
 * relations. AddCommand wraps each IDbCommand in a DbCommandWrapper, stores the same command under
 * its table name and records one parameter-marker format per connection type. GetChildTable,
 * GetParentRow and ApplyFilter use SqlTokenizer to rebuild the command's SELECT with a keyed WHERE
 * clause and named parameters. The provider and its wrapper share one IDbCommand, so its text is
 * changed in place; Reset restores the saved base text and trims added parameters, and GetTable
 * calls it before handing out a table. Column narrowing changes that base text, so the
 * per-relation SQL caches are cleared whenever it runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;

namespace evrilix.ListLabel19.DataProviders
{
	/// <summary>
	/// Table names are unique keys: a second AddCommand with the same name makes the Dictionary.Add
	/// on _commandMap throw ArgumentException.
	/// </summary>
	public sealed class DbCommandSetDataProvider : IDataProvider, ICanHandleUsedIdentifiers, IDisposable
	{
		private bool disposed;
    
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

    
		~DbCommandSetDataProvider()
		{
			Dispose(false);
		}

		/// <summary>
		/// Only the managed path does work: it disposes every registered command. The finalizer
		/// path just sets the flag.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					foreach (var v in _commandMap.Values)
						if (v != null) v.Dispose(); 
				}

				disposed = true;
			}
		}

		private EventHandler<ExecuteDbCommandEventArgs> ExecuteDbCommandEvent;

		public event EventHandler<ExecuteDbCommandEventArgs> ExecuteDbCommand
		{
			add
			{
				// Lock-free add: it combines the handler into a snapshot and swaps it in only if
				// the field still holds that snapshot. Otherwise it retries with the value another
				// thread stored meanwhile.
				EventHandler<ExecuteDbCommandEventArgs> eventHandler = ExecuteDbCommandEvent;
				EventHandler<ExecuteDbCommandEventArgs> newValue, oldValue;
				do
				{
					oldValue = eventHandler;
					newValue = (EventHandler<ExecuteDbCommandEventArgs>)Delegate.Combine(oldValue, value);
					eventHandler = Interlocked.CompareExchange(ref ExecuteDbCommandEvent, newValue, oldValue);
				} while ((object)eventHandler != oldValue);
			}
			remove
			{
				// The same compare-exchange retry loop as in add, with Delegate.Remove in place of
				// Delegate.Combine.
				EventHandler<ExecuteDbCommandEventArgs> eventHandler = ExecuteDbCommandEvent;
				EventHandler<ExecuteDbCommandEventArgs> newValue, oldValue;
				do
				{
					oldValue = eventHandler;
					newValue = (EventHandler<ExecuteDbCommandEventArgs>)Delegate.Remove(oldValue, value);
					eventHandler = Interlocked.CompareExchange(ref ExecuteDbCommandEvent, newValue, oldValue);
				} while ((object)eventHandler != oldValue);
			}
		}


		internal void OnExecuteDbCommand(ref IDbCommand command)
		{
			// Copies the delegate to a local so a concurrent remove between the null check and the
			// call cannot null it. A handler may replace args.Command, and the caller's ref
			// variable receives that replacement.
			EventHandler<ExecuteDbCommandEventArgs> ev = ExecuteDbCommandEvent;
			if (ev != null)
			{
				ExecuteDbCommandEventArgs args = new ExecuteDbCommandEventArgs(command);
				ev(this, args);
				command = args.Command;
			}
		}


		internal static DbCommandType GetCommandTypeFromType(Type type)
		{
			DbCommandType commandType = DbCommandType.Generic;
			if (type == typeof(SqlCommand))
				return DbCommandType.SqlCommand;
			// AdomdCommand is matched by its simple type name, so no reference to its assembly is
			// needed here. Every other type, including other providers, maps to Generic.
			if (type.Name == "AdomdCommand")
				return DbCommandType.AdomdCommand;

			return commandType;
		}

		/// <summary>
		/// Holds a DbCommandWrapper for each registered table. AddCommand is the only code that
		/// adds to it, which is why SetUsedIdentifiers and GetTable cast each entry without
		/// checking.
		/// </summary>
		private List<ITable> _tables = new List<ITable>();
		private Dictionary<string, IDbCommand> _commandMap = new Dictionary<string, IDbCommand>();
		/// <summary>
		/// Maps a connection type to a composite-format string that turns a parameter name into
		/// SQL. The first registration for a type wins, and a type with no entry makes BuildSql and
		/// ApplyFilter throw.
		/// </summary>
		private Dictionary<Type, string> _parameterFormatMap = new Dictionary<Type, string>();

		private List<ITableRelation> _relations = new List<ITableRelation>();

		private bool _supportGetParentRow = true;

		private bool _minimalSelect = true;

		private bool _supportSorting = true;

		private bool _supportGetCount = true;

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool _cancelBeforeClose = true;

		private bool _caseSensitive = true;


		/// <summary>
		/// Generated relation SQL cached per relation, one map for child queries and one for parent
		/// queries. The SQL is built from the command text as it stands, so it goes stale when
		/// column narrowing changes that text.
		/// </summary>
		private Dictionary<ITableRelation, string> _sqlQueryMap = new Dictionary<ITableRelation, string>();
		private Dictionary<ITableRelation, string> _sqlParentQueryMap = new Dictionary<ITableRelation, string>();
		public DbCommandSetDataProvider()
		{
		}
			
		public bool SupportGetParentRow
		{
			get { return _supportGetParentRow; }
			set { _supportGetParentRow = value; }
		}

		public bool MinimalSelect
		{
			get { return _minimalSelect; }
			set { _minimalSelect = value; }
		}

		public bool SupportSorting
		{
			get { return _supportSorting; }
			set { _supportSorting = value; }
		}

		public bool SupportGetCount
		{
			get { return _supportGetCount; }
			set { _supportGetCount = value; }
		}

		public bool CancelBeforeClose
		{
			get { return _cancelBeforeClose; }
			set { _cancelBeforeClose = value; }
		}

		public bool CaseSensitive
		{
			get { return _caseSensitive; }
			set { _caseSensitive = value; }
		}

		private bool _columnCaching = true;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ColumnCaching
		{
			get { return _columnCaching; }
			set { _columnCaching = value; }
		}




		[EditorBrowsable(EditorBrowsableState.Never)]
		public void SetUsedIdentifiers(ReadOnlyCollection<string> identifiers)
		{
			// Narrowing is skipped entirely when MinimalSelect is off. AddCommand turns it off for
			// ADOMD commands and in-memory databases.
			if (!MinimalSelect)
				return;

			UsedIdentifierHelper helper = new UsedIdentifierHelper(identifiers);

			foreach (var t in _tables)
			{
				ReadOnlyCollection<string> ids = helper.GetIdentifiersForTable(t.TableName);
				((DbCommandWrapper)t).SetUsedIdentifiers(ids);
			}

			// Cached relation SQL was built from the old select list, so it is dropped and rebuilt
			// on the next GetChildTable or GetParentRow.
			_sqlQueryMap.Clear();
			_sqlParentQueryMap.Clear();
		}


		internal Dictionary<Type, string> ParameterFormatMap
		{
			get { return _parameterFormatMap; }
		}


		public void AddCommand(IDbCommand command, string tableName, string identifierDelimiterFormat, string parameterMarkerFormat)
		{
			if (command.Connection == null)
				throw new ArgumentException("The passed IDbCommand cannot be used without a valid IDbConnection assigned.");
			if (string.IsNullOrEmpty(tableName))
				throw new ArgumentNullException(tableName, "Please provide a valid table name.");


			// ADOMD commands turn off MinimalSelect for the whole provider, not only for this
			// table.
			if (GetCommandTypeFromType(command.GetType()) == DbCommandType.AdomdCommand)
				_minimalSelect = false;

			DbCommandWrapper commandWrapper = new DbCommandWrapper(this, command, tableName, identifierDelimiterFormat, GetCommandTypeFromType(command.GetType()));
			// Provider flags are copied into the wrapper here. Changing SupportGetParentRow,
			// SupportSorting or SupportGetCount later does not affect tables already added.
			commandWrapper.SupportGetParentRow = _supportGetParentRow;
			commandWrapper.SupportSorting = _supportSorting;
			// For an in-memory database, counting is disabled for this table and MinimalSelect is
			// turned off globally.
			if (DbCommandSetDataProviderHelper.IsInMemoryDatabase(command.Connection))
			{
				commandWrapper.SupportGetCount = false;
				MinimalSelect = false;
			}
			else
				commandWrapper.SupportGetCount = _supportGetCount;
			_tables.Add(commandWrapper);
			_commandMap.Add(tableName, command);

			// The marker format is resolved once per connection type. Order of preference: the
			// caller's format, then "@{0}" for SqlCommand, then the provider's
			// DataSourceInformation schema. Example: "@{0}" with the name LLKeyVal0 yields
			// @LLKeyVal0.
			if (!_parameterFormatMap.ContainsKey(command.Connection.GetType()))
			{
				if (string.IsNullOrEmpty(parameterMarkerFormat))
				{
					if (command.GetType() == typeof(SqlCommand))
					{
						_parameterFormatMap.Add(command.Connection.GetType(), "@{0}");
					}
					else
					{
						// A connection that is not a DbConnection gets no entry, so relations and
						// drilldown filters on it fail later in BuildSql or ApplyFilter.
						DbConnection conn = command.Connection as DbConnection;
						if (conn != null)
						{
							// The schema query needs an open connection. One it opened is closed
							// again unless the database is in-memory.
							bool wasOpen = conn.State == ConnectionState.Open;
							DbCommandSetDataProviderHelper.SafeOpen(conn);
							DataTable dt = conn.GetSchema("DataSourceInformation");
							if (!wasOpen && !DbCommandSetDataProviderHelper.IsInMemoryDatabase(conn))
								conn.Close();
							// The marker format is read from the first row of the schema table
							// returned by GetSchema.
							string marker = dt.Rows[0]["ParameterMarkerFormat"].ToString();
							_parameterFormatMap.Add(command.Connection.GetType(), marker);
						}
					}
				}
				else
				{
					_parameterFormatMap.Add(command.Connection.GetType(), parameterMarkerFormat);
				}
			}
		}

		public void AddCommand(IDbCommand command, string tableName)
		{
			// The overload picks the identifier quoting: bracketed for OleDb, else ANSI double
			// quotes. Example: column Name becomes [Name] or "Name".
			if (command.Connection is OleDbConnection)
				AddCommand(command, tableName, "[{0}]", null);	// obviously an OleDb connection - brackets possible
			else
				AddCommand(command, tableName, "\"{0}\"", null);	// assume regular ANSI
		}

		public bool SupportsAnyBaseTable
		{
			get { return true; }
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public ReadOnlyCollection<ITable> Tables
		{
			get
			{
				return _tables.AsReadOnly();
			}
		}


		public void AddRelation(string relationName, string parentTableName, string childTableName, string parentColumnName, string childColumnName)
		{
			_relations.Add(new DbCommandTableRelation(relationName, parentTableName, childTableName, parentColumnName, childColumnName));
		}



		[EditorBrowsable(EditorBrowsableState.Never)]
		public ReadOnlyCollection<ITableRelation> Relations
		{
			get
			{
				return _relations.AsReadOnly();
			}
		}



		[EditorBrowsable(EditorBrowsableState.Never)]
		public ITable GetTable(string tableName)
		{
			// Linear search with ordinal string equality. The Reset undoes any SQL or parameters
			// left by a previous relation, sort or filter, so callers always start from the base
			// query.
			foreach (var t in _tables)
			{
				if (t.TableName == tableName)
				{
					((DbCommandWrapper)t).Reset();
					return t;
				}
			}
			return null;
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public ITableRelation GetRelation(string relationName)
		{
			foreach (var r in _relations)
			{
				if (r.RelationName == relationName)
					return r;
			}
			return null;
		}


		/// <summary>
		/// Builds a SELECT that keeps the command's select list, FROM and ORDER BY, and adds one
		/// equality per key column. The original WHERE is ANDed on in parentheses. The relation's
		/// column names are tab-separated for composite keys, and key i binds to the parameter
		/// LLKeyVal{i}.
		/// </summary>
		private string BuildSql(IDbCommand command, ITableRelation relation, bool targetParent, string identifierDelimiterFormat)
		{
			if (!_parameterFormatMap.ContainsKey(command.Connection.GetType()))
				throw new LL_BadDatabaseStructure_Exception("Only DbConnection descendants can be used as subitem in a report container.");

			LlCore.LlDebugOutput(1, ".NET: BuildSql({0},{1},{2},{3}", command.CommandText, relation.RelationName, targetParent, identifierDelimiterFormat);

			if (command.CommandType != CommandType.StoredProcedure)
			{
				string parameterFormat = _parameterFormatMap[command.Connection.GetType()];

				SqlTokenizer tokenizer = new SqlTokenizer(command.CommandText);

				string sql;
				string cond = "WHERE (";
				// Example: columns "A\tB", delimiter "\"{0}\"", marker "@{0}", and tokenizer parts
				// x, T and y>1 give: SELECT x FROM T WHERE ("A"=@LLKeyVal0 AND "B"=@LLKeyVal1) AND
				// (y>1).
				string[] ssc = targetParent ? relation.ParentColumnName.Split('\t') : relation.ChildColumnName.Split('\t');
				int i = 0;
				foreach (var fieldName in ssc)
				{
					if (i > 0)
						cond += " AND ";
					string sqlParam = string.Format(parameterFormat, string.Format("LLKeyVal{0}", i));
					cond += string.Format(identifierDelimiterFormat, fieldName) + "=" + string.Format("{0}", sqlParam);
					i++;
				}
				cond += ")";
				sql = string.Format("SELECT {0} FROM {1} {2}", tokenizer.Select, tokenizer.From, cond);
				if (!string.IsNullOrEmpty(tokenizer.Where))
					sql += " AND (" + tokenizer.Where + ")";
				if (!string.IsNullOrEmpty(tokenizer.OrderBy))
					sql += " ORDER BY " + tokenizer.OrderBy;

				LlCore.LlDebugOutput(-1, ".NET: ->{0}", sql);
				return sql;
			}
			else
			{
				// Stored procedure text cannot be rewritten into a keyed SELECT, so relations on
				// them are rejected.
				LlCore.LlDebugOutput(-1, ".NET: -> ERR: relation used for stored procedure");
				throw new LL_BadDatabaseStructure_Exception("Stored procedures cannot be used with relations. Use a view instead where possible.");
			}
		}


		internal ITable GetChildTable(ITableRelation relation, ReadOnlyCollection<object> keyValues)
		{
			// Works on the child's shared command rather than a copy. GetTable has just reset it,
			// and the parameters appended below come after the original ones, so the next Reset
			// trims them again.
			ITable childTable = GetTable(relation.ChildTableName);
			IDbCommand command = _commandMap[relation.ChildTableName];
			string sql;
			if (!_sqlQueryMap.TryGetValue(relation, out sql))
			{
				sql = BuildSql(command, relation, false, ((DbCommandWrapper)childTable).IdentifierDelimiterFormat);
				_sqlQueryMap[relation] = sql;
			}

			command.CommandText = sql;
			int i = 0;
			// Key values must be in the same order as the relation's child columns, because the
			// i-th value binds to LLKeyVal{i}. The name is set without the marker format, unlike
			// the SQL text.
			foreach (var keyVal in keyValues)
			{
				IDbDataParameter parameter = command.CreateParameter();
				parameter.ParameterName = string.Format("LLKeyVal{0}", i);
				// ODBC commands get an explicit DbType derived from the key value's runtime type.
				if (command is OdbcCommand)
					parameter.DbType = DbCommandSetDataProviderHelper.DbTypeFromType(keyVal.GetType());
				parameter.Value = keyVal;
				command.Parameters.Add(parameter);
				i++;
			}
			return childTable;
		}


		internal ITableRow GetParentRow(ITableRelation relation, ReadOnlyCollection<object> keyValues)
		{
			ITable parentTable = GetTable(relation.ParentTableName);
			// A clone is used so the parent table's shared command, which may be enumerating,
			// keeps its text and parameters. GetTable still resets that shared command.
			IDbCommand command = DbCommandSetDataProviderHelper.CloneCommand(_commandMap[relation.ParentTableName]);
			string sql;
			if (!_sqlParentQueryMap.TryGetValue(relation, out sql))
			{
				sql = BuildSql(command, relation, true, ((DbCommandWrapper)parentTable).IdentifierDelimiterFormat);
				_sqlParentQueryMap[relation] = sql;
			}

			command.CommandText = sql;
			int i = 0;
			foreach (var k in keyValues)
			{
				IDbDataParameter parameter = command.CreateParameter();
				parameter.ParameterName = string.Format("LLKeyVal{0}", i);
				parameter.Value = k;
				// DBNull keys keep the default DbType, so no type is derived from DBNull.
				if (command is OdbcCommand && k != DBNull.Value)
					parameter.DbType = DbCommandSetDataProviderHelper.DbTypeFromType(k.GetType());
				command.Parameters.Add(parameter);
				i++;
			}
			// Only the first matching row is used; it returns null when the query yields none. The
			// using block disposes the enumerator even on early return.
			using (IEnumerator<ITableRow> it = new DbCommandEnumeratorWrapper(this, command, relation.ParentTableName, _supportGetParentRow, GetCommandTypeFromType(command.GetType())))
			{
				if (it.MoveNext())
					return it.Current;
			}
			return null;
		}
	}

	/// <summary>
	/// A named link between a parent and a child table. The column names may hold several
	/// tab-separated names for composite keys; BuildSql splits them.
	/// </summary>
	internal class DbCommandTableRelation : ITableRelation
	{
		private string _relationName;

		private string _parentTableName;
		private string _childTableName;

		public DbCommandTableRelation(string relationName, string parentTableName, string childTableName, string parentColumnName, string childColumnName)
		{
			_relationName = relationName;

			ParentColumnName = parentColumnName;
			ChildColumnName = childColumnName;

			_parentTableName = parentTableName;
			_childTableName = childTableName;
		}

		public string RelationName
		{
			get { return _relationName; }
		}

		public string ParentColumnName
		{
			get;
			set;
		}

		public string ChildColumnName
		{
			get;
			set;
		}

		public string ParentTableName
		{
			get { return _parentTableName; }
		}

		public string ChildTableName
		{
			get { return _childTableName; }
		}
	}

	/// <summary>
	/// Table view over one shared IDbCommand. The command text is rewritten in place for column
	/// narrowing, sorting, filtering and relations, and _commandText plus _originalParameterCount
	/// record the state Reset returns to.
	/// </summary>
	internal class DbCommandWrapper : ITable, IEnumerable<ITableRow>
	{
		private string _tableName;
		/// <summary>
		/// Base command text restored by Reset. SetUsedIdentifiers replaces it with the narrowed
		/// SELECT.
		/// </summary>
		private string _commandText;
		private int _originalParameterCount;

		private IDbCommand _dbCommand;

		private bool _supportGetParentRow;

		private DbCommandSetDataProvider _commandSet;
		private DbCommandType _dbCommandType;


		private string _identifierDelimiterFormat;

		private List<string> _sortOrders;
		/// <summary>
		/// Schema row cached together with the command text it was read for
		/// (_lastCommandForSchemaRow), and reused while that text is unchanged.
		/// </summary>
		private DataReaderTableRow _cachedSchemaRow;

		internal DbCommandWrapper(DbCommandSetDataProvider commandSet, IDbCommand command, string tableName, string identifierDelimiterFormat, DbCommandType dbCommandType)
		{
			_dbCommand = command;
			_commandText = command.CommandText;
			_originalParameterCount = command.Parameters.Count;
			_tableName = tableName;
			_commandSet = commandSet;
			_identifierDelimiterFormat = identifierDelimiterFormat;
			_dbCommandType = dbCommandType;
		}

		internal DbCommandWrapper(IDbCommand command, string tableName, string identifierDelimiterFormat, DbCommandType dbCommandType)
			: this(null, command, tableName, identifierDelimiterFormat, dbCommandType)
		{
		}

		internal void Reset()
		{
			// Parameters are trimmed only when the text differs from the base. Each caller that
			// appends parameters also replaces the text, so this is enough to undo them.
			if (_dbCommand.CommandText != _commandText)
			{
				_dbCommand.CommandText = _commandText;
				while (_dbCommand.Parameters.Count > _originalParameterCount)
				{
					// Removes from the end, so parameters the caller registered before AddCommand
					// stay in place.
					_dbCommand.Parameters.Remove(_dbCommand.Parameters[_dbCommand.Parameters.Count - 1]);
				}
			}
		}

		internal string IdentifierDelimiterFormat
		{
			get { return _identifierDelimiterFormat; }
		}

		internal bool SupportGetParentRow
		{
			get { return _supportGetParentRow; }
			// Stored procedures can never support parent-row lookup, whatever value is assigned.
			set { _supportGetParentRow = _dbCommand.CommandType == CommandType.StoredProcedure ? false : value; }
		}

		private bool _supportSorting = true;

		private bool _supportGetCount = true;


		internal bool SupportSorting
		{
			get { return _supportSorting; }
			set { _supportSorting = _dbCommand.CommandType == CommandType.StoredProcedure ? false : value; }
		}

		internal bool SupportGetCount
		{
			get { return _supportGetCount; }
			set { _supportGetCount = _dbCommand.CommandType == CommandType.StoredProcedure ? false : value; }
		}

		public bool SupportsCount
		{
			// Counting is advertised only when MinimalSelect is on, which is also when Count
			// rewrites the query to COUNT(*).
			get { return _dbCommand.CommandType != CommandType.StoredProcedure && _commandSet.MinimalSelect && _supportGetCount; }
		}

		public bool SupportsSorting
		{
			get
			{
				return _dbCommand.CommandType != CommandType.StoredProcedure && _supportSorting;
			}
		}

		public bool SupportsAdvancedSorting
		{
			get
			{
				return _dbCommand.CommandType != CommandType.StoredProcedure;
			}
		}

		public bool SupportsFiltering
		{
			get
			{
				return _dbCommand.CommandType != CommandType.StoredProcedure;
			}
		}

		internal void SetUsedIdentifiers(ReadOnlyCollection<string> identifiers)
		{
			// Reset first so the tokenizer sees the base text, not one left by a filter or
			// relation.
			Reset();

			if (identifiers.Count == 0)
				return;

			// Builds a comma-separated, delimited select list. Example: identifiers Name and Id
			// with "[{0}]" give SELECT [Name],[Id] FROM followed by the original FROM, WHERE and
			// ORDER BY.
			string clause = string.Empty;
			foreach (var identifier in identifiers)
			{
				if (!string.IsNullOrEmpty(clause))
					clause += ",";
				clause += string.Format(_identifierDelimiterFormat, identifier);
			}

			SqlTokenizer tokenizer = new SqlTokenizer(_dbCommand.CommandText);
			_dbCommand.CommandText = string.Format("SELECT {0} FROM {1}", clause, tokenizer.From);
			if (!string.IsNullOrEmpty(tokenizer.Where))
				_dbCommand.CommandText += " WHERE " + tokenizer.Where;
			if (!string.IsNullOrEmpty(tokenizer.OrderBy))
				_dbCommand.CommandText += " ORDER BY " + tokenizer.OrderBy;

			// The narrowed text becomes the new base, so later Resets keep the reduced column
			// list.
			_commandText = _dbCommand.CommandText;
		}


		public void ApplySort(string sortDescription)
		{
			if (string.IsNullOrEmpty(sortDescription))
				return;

			// Multiple sort keys arrive tab-separated. Example: "A ASC\tB DESC" becomes ORDER BY A
			// ASC, B DESC, and any existing ORDER BY is appended after the new keys.
			if (sortDescription.Contains("\t"))
				sortDescription = sortDescription.Replace("\t", ", ");

			// There is no Reset here, so the sort applies to the current text, including any
			// filter or narrowing already in place.
			SqlTokenizer tokenizer = new SqlTokenizer(_dbCommand.CommandText);
			_dbCommand.CommandText = string.Format("SELECT {0} FROM {1}", tokenizer.Select, tokenizer.From);
			if (!string.IsNullOrEmpty(tokenizer.Where))
				_dbCommand.CommandText += " WHERE " + tokenizer.Where;
			if (!string.IsNullOrEmpty(tokenizer.OrderBy))
				_dbCommand.CommandText += " ORDER BY " + sortDescription + ", " + tokenizer.OrderBy;
			else
				_dbCommand.CommandText += " ORDER BY " + sortDescription;
		}

		public void ApplyFilter(string filter)
		{
			// Reset clears a previous filter, and an empty filter leaves the base query unchanged.
			Reset();
			if (string.IsNullOrEmpty(filter))
			{
				return;
			}
			string sql = string.Empty;
			int i = 0;
			// Expected form is fieldNames=values, each side tab-separated. Example: "A\tB=1\t2"
			// binds A to LLDrillDownVal0 = "1" and B to LLDrillDownVal1 = "2".
			var fieldListValList = filter.Split('=');
			var fieldNames = fieldListValList[0].Split('\t');
			var keyVals = fieldListValList[1].Split('\t');

			if (!_commandSet.ParameterFormatMap.ContainsKey(_dbCommand.Connection.GetType()))
				throw new LL_BadDatabaseStructure_Exception("Only DbConnection descendants can be used for drilldown reports.");

			string parameterFormat = _commandSet.ParameterFormatMap[_dbCommand.Connection.GetType()];

			// Tokenizes the base text in _commandText rather than the live command text, so
			// filters do not stack.
			SqlTokenizer tokenizer = new SqlTokenizer(_commandText);

			string cond = "WHERE (";
			foreach (var fieldName in fieldNames)
			{
				if (i > 0)
					cond += " AND ";
				string sqlParam = string.Format(parameterFormat, string.Format("LLDrillDownVal{0}", i));
				cond += string.Format(IdentifierDelimiterFormat, fieldName) + "=" + string.Format("{0}", sqlParam);
				i++;
			}
			cond += ")";
			sql = string.Format("SELECT {0} FROM {1} {2}", tokenizer.Select, tokenizer.From, cond);
			if (!string.IsNullOrEmpty(tokenizer.Where))
				sql += " AND (" + tokenizer.Where + ")";
			if (!string.IsNullOrEmpty(tokenizer.OrderBy))
				sql += " ORDER BY " + tokenizer.OrderBy;
			i = 0;

			// Values are strings, so the ODBC DbType is the one derived from string. An existing
			// parameter with the same name is updated instead of added again.
			foreach (string keyVal in keyVals)
			{
				string parameterName = string.Format("LLDrillDownVal{0}", i);
				if (!_dbCommand.Parameters.Contains(parameterName))
				{
					IDbDataParameter parameter = _dbCommand.CreateParameter();
					parameter.ParameterName = parameterName;
					if (_dbCommand is OdbcCommand)
						parameter.DbType = DbCommandSetDataProviderHelper.DbTypeFromType(keyVal.GetType());
					parameter.Value = keyVal;
					_dbCommand.Parameters.Add(parameter);
				}
				else
				{
					((IDbDataParameter)_dbCommand.Parameters[parameterName]).Value = keyVal;
				}
				i++;
			}
			// The text is assigned after the parameters, which makes it differ from the base so
			// the next Reset trims the added parameters.
			_dbCommand.CommandText = sql;
		}

		public int Count
		{
			get
			{
				bool temporaryCommand = false;
				IDbCommand command = _dbCommand;
				// A connection that is not closed may be serving an open reader on the shared
				// command, so a clone is counted instead.
				if (command.Connection.State != ConnectionState.Closed)
				{
					command = DbCommandSetDataProviderHelper.CloneCommand(command);
					temporaryCommand = true;
				}

				string oldCommandText = command.CommandText;
				// With MinimalSelect, the query becomes SELECT COUNT(*) over the original FROM and
				// WHERE; the select list and ORDER BY are dropped. Otherwise the command runs
				// unchanged and the first column of its first row is used.
				if (_commandSet.MinimalSelect)
				{
					SqlTokenizer tokenizer = new SqlTokenizer(oldCommandText);
					command.CommandText = "SELECT COUNT(*) FROM " + tokenizer.From;
					if (!string.IsNullOrEmpty(tokenizer.Where))
						command.CommandText += " WHERE " + tokenizer.Where;
				}

				DbCommandSetDataProviderHelper.SafeOpen(command.Connection);
				// CloseConnection makes closing the reader also close the connection that SafeOpen
				// opened.
				IDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
				try
				{
					int count;
					if (reader.Read())
					{
						count = Convert.ToInt32(reader[0]);
					}
					else
					{
						throw new ListLabelException(string.Format("Count failed. Attempted query: {0}", command.CommandText));
					}
					return count;
				}
				finally
				{
					// On the shared command the original text is put back afterwards; a clone is
					// disposed instead.
					if (_commandSet.CancelBeforeClose)
						command.Cancel();
					reader.Close();
					if (temporaryCommand)
					{
						command.Dispose();
					}
					else
					{
						command.CommandText = oldCommandText;
					}
				}
			}
		}

		public string TableName
		{
			get { return _tableName; }
		}

		public IEnumerable<ITableRow> Rows
		{
			get { return this; }
		}



		public ReadOnlyCollection<string> SortDescriptions
		{
			get
			{
				// Built once on first use, with two entries per column in the form
				// display|SQL|column. Example with "[{0}]": "Name [+]|[Name] ASC|Name" and "Name
				// [-]|[Name] DESC|Name".
				if (_sortOrders == null)
				{
					_sortOrders = new List<string>();
					foreach (var c in SchemaRow.Columns)
					{
						_sortOrders.Add(c.ColumnName + " [+]" + "|" + string.Format(_identifierDelimiterFormat, c.ColumnName) + " ASC" + "|" + c.ColumnName);
						_sortOrders.Add(c.ColumnName + " [-]" + "|" + string.Format(_identifierDelimiterFormat, c.ColumnName) + " DESC" + "|" + c.ColumnName);
					}
				}
				return _sortOrders.AsReadOnly();
			}
		}


		private string _lastCommandForSchemaRow = string.Empty;


		public ITableRow SchemaRow
		{
			get
			{
				IDbCommand schemaCommand = _dbCommand;

				bool temporaryCommand = false;

				// The cache is keyed on the exact command text, so any sort, filter or narrowing
				// forces a new schema query.
				if (schemaCommand.CommandText == _lastCommandForSchemaRow)
				{
					// if cached data can be used, done
					return _cachedSchemaRow;
				}

				// last command different: execute again and cache
				_lastCommandForSchemaRow = schemaCommand.CommandText;

				// An open connection may belong to an active reader, so the schema is read through
				// a clone.
				if (schemaCommand.Connection.State == ConnectionState.Open)
				{
					schemaCommand = DbCommandSetDataProviderHelper.CloneCommand(schemaCommand);
					temporaryCommand = true;
				}

				DbCommandSetDataProviderHelper.SafeOpen(schemaCommand.Connection);
				// SchemaOnly returns column metadata without fetching rows.
				IDataReader reader = schemaCommand.ExecuteReader(CommandBehavior.SchemaOnly);

				try
				{
					DataTable schemaTable = reader.GetSchemaTable();
					var columns = new List<ITableColumn>();
					var columnNames = new List<string>();
					var doubleColumnNames = new List<string>();
					foreach (DataRow dr in schemaTable.Rows)
					{
						string columnName = dr["ColumnName"].ToString();
						if (!columnNames.Contains(columnName))
							columnNames.Add(columnName);
						else
							doubleColumnNames.Add(columnName);
					}

					// A name seen more than once is removed entirely, not just its repeats.
					// Example: two Id columns yield no Id column at all.
					foreach (var name in doubleColumnNames)
					{
						columnNames.Remove(name);
					}

					foreach (DataRow dr in schemaTable.Rows)
					{
						string columnName = dr["ColumnName"].ToString();
						if (columnNames.Contains(columnName))
							columns.Add(new DataColumnWrapper(new DataColumn(columnName, dr["DataType"] as Type), DBNull.Value));
					}
					_cachedSchemaRow = new DataReaderTableRow(_commandSet, _tableName, columns, _supportGetParentRow);
					return _cachedSchemaRow;
				}
				finally
				{
					if (_commandSet.CancelBeforeClose)
						schemaCommand.Cancel();
					reader.Close();
					// Connections to in-memory databases stay open after the schema read. Only
					// otherwise is the connection closed and a clone disposed.
					if (!DbCommandSetDataProviderHelper.IsInMemoryDatabase(schemaCommand.Connection))
					{
						schemaCommand.Connection.Close();
						if (temporaryCommand)
						{
							schemaCommand.Dispose();
						}
					}
				}
			}
		}



		public IEnumerator<ITableRow> GetEnumerator()
		{
			// Each call returns a fresh enumerator over the shared command as it stands, with
			// whatever sort, filter or relation SQL was last applied.
			DbCommandEnumeratorWrapper eW = new DbCommandEnumeratorWrapper(_commandSet, _dbCommand, _tableName, _supportGetParentRow, _dbCommandType);
			return eW;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}


}
