/*
 * Represents one OData entity as columns built from the provider's column list for its table. The
 * row also follows relations. GetFilter turns this row's key values either into a "columns=values"
 * string for ODataTable.ApplyFilter or into comma-joined OData literals for a navigation path.
 * GetChildTable and GetParentRow choose between these depending on whether the related table is
 * derived.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace evrilix.ListLabel19.DataProviders
{
	internal class ODataTableRow : ITableRow
	{
		private ODataDataProvider _provider;

		public bool SupportsGetParentRow { get { return true; } }
		public string TableName { get; private set; }
		public ReadOnlyCollection<ITableColumn> Columns { get; private set; }

		/// <summary>
		/// Linear search by exact name. It returns null when no column matches.
		/// </summary>
		public ITableColumn this[string columnName]
		{
			get
			{
				foreach (ITableColumn column in Columns)
				{
					if (column.ColumnName == columnName)
						return column;
				}

				return null;
			}
		}
		
		public ODataTableRow(string tableName, ODataDataProvider provider)
			: this(tableName, provider, null)
		{
		}

		public ODataTableRow(string tableName, ODataDataProvider provider, Dictionary<string, object> content)
		{
			this.TableName = tableName;
			_provider = provider;

			Dictionary<string, string> columns = provider.GetTableColumns(tableName);
			List<ITableColumn> odataColumns = new List<ITableColumn>();
			foreach (KeyValuePair<string,string> columnValue in columns)
			{
				// With content, provider columns that are missing from it are left out of the row.
				// With null content, every column gets a type default. An empty dictionary
				// therefore gives a row with no columns.
				if (content != null && content.ContainsKey(columnValue.Key))
					odataColumns.Add(new ODataTableColumn(columnValue.Key, columnValue.Value, content[columnValue.Key]));
				else if (content == null)
					odataColumns.Add(new ODataTableColumn(columnValue.Key, columnValue.Value, ODataHelpers.GetDefaultValueForEdmType( columnValue.Value, this.TableName+"."+columnValue.Key )));
			}
			this.Columns = odataColumns.AsReadOnly();
		}

		public ITable GetChildTable(ITableRelation relation)
		{
			// The child table comes from the provider, and for non-derived children ApplyFilter is
			// called on that same returned object.
			ODataTable child = ((IDataProvider)_provider).GetTable(relation.ChildTableName) as ODataTable;

			string filter = GetFilter(relation, false, child.IsDerivedTable);
			LlCore.LlDebugOutput(".NET GetChildTable filter: " + filter);

			if (child.IsDerivedTable)
			{
				// Addresses the children through navigation from this row's key. For example,
				// parent "Customers" with key 'ALFKI' gives "Customers('ALFKI')/" followed by the
				// child's entity type.
				string path = relation.ParentTableName + "(" + filter + ")" + "/" + _provider.GetEntityType(relation.ChildTableName);
				// derived tables need custom path -> filter can't be applied here without target-dialect
				return new ODataTable(relation.ChildTableName, _provider, path);
			}
			else
			{
				child.ApplyFilter(filter);
				return child;
			}

		}

		/// <summary>
		/// Returns null when the parent table holds only placeholder data or when this row gives no
		/// key value. In designer mode, a non-derived parent yields its first row.
		/// </summary>
		public ITableRow GetParentRow(ITableRelation relation)
		{
			ODataTable parentTable = ((IDataProvider)_provider).GetTable(relation.ParentTableName) as ODataTable;
			if (parentTable.InitializedWithDefaultValues)
				return null;

			// The navigation path starts at this row's own entity path, and this row's key selects
			// the related parent.
			string fromEntityType = _provider.GetFullTablePath(this.TableName);
			string filter = GetFilter(relation, true, parentTable.IsDerivedTable);
			LlCore.LlDebugOutput(".NET GetParentRow filter: " + filter);
			if (string.IsNullOrEmpty(filter))
				return null;

			if (parentTable.IsDerivedTable)
			{
				// derived tables need custom path -> filter can't be applied here without target-dialect
				string path = fromEntityType + "(" + filter + ")" + "/" + _provider.GetEntityType(relation.ParentTableName);
				return new ODataTable(relation.ParentTableName, _provider, path)[0];
			}
			else
			{
				if (_provider.IsDesignerMode)
				{
					return parentTable[0];
				}

				// Outside designer mode, the parent is looked up through the provider with typed
				// criteria rather than a new filtered query.
				Dictionary<string, object> whereCriterias = GetParentRowCriterias(relation);
				List<ITableRow> rows = _provider.GetRowsForCriteria(relation.ParentTableName, whereCriterias, null);
				if (rows.Count > 0)
				{
					return rows[0];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Pairs child and parent key columns by position over the tab-separated names. It maps
		/// each parent column to this row's value for the matching child column and skips child
		/// columns this row lacks.
		/// </summary>
		private Dictionary<string, object> GetParentRowCriterias(ITableRelation relation)
		{
			Dictionary<string, object> whereCriterias = new Dictionary<string, object>();
			string[] childColumnNameParts = relation.ChildColumnName.Split(new string[]{"\t"}, StringSplitOptions.RemoveEmptyEntries);
			string[] parentColumnNameParts = relation.ParentColumnName.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < childColumnNameParts.Length; i++)
			{
				foreach (ITableColumn column in this.Columns)
				{
					if (childColumnNameParts[i] == column.ColumnName)
					{
						whereCriterias.Add(parentColumnNameParts[i], column.Content);
						break;
					}
				}
			}

			return whereCriterias;
		}

		/// <summary>
		/// Reads this row's values for its side of the relation. With swapParentAndChild set, this
		/// row is the child, and the result names the parent's columns.
		/// </summary>
		private string GetFilter(ITableRelation relation, bool swapParentAndChild, bool isDerivedFilter)
		{
			string myColumnFilter = relation.ParentColumnName;
			string foreignColumnFilter = relation.ChildColumnName;
			string foreignTableName = relation.ParentTableName;
			if (swapParentAndChild)
			{
				myColumnFilter = relation.ChildColumnName;
				foreignColumnFilter = relation.ParentColumnName;
				foreignTableName = relation.ChildTableName;
			}
			
			string[] columnParts = myColumnFilter.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
			string[] values = new string[columnParts.Length];
			for (int i=0; i<columnParts.Length; i++)
			{
				foreach (ITableColumn column in this.Columns)
				{
					if (columnParts[i] == column.ColumnName)
					{
						// A missing column leaves the value null, and a null value becomes empty
						// text. Both join as empty text.
						values[i] = column.Content == null ? string.Empty : column.Content.ToString();

						if (!isDerivedFilter)
							break;

						// For paths, each value is quoted by type using the related table's schema
						// row. For example, a string key becomes 'ALFKI'.
						values[i] = ODataHelpers.ModifyFilterValueForType(((IDataProvider)_provider).GetTable(foreignTableName).SchemaRow, values[i], columnParts[i], null);
						break;
					}
				}
			}

			if (isDerivedFilter)
				return string.Join(",", values);
			else
			{
				string joinedVals = string.Join("\t", values);
				// Only a completely empty join counts as no filter, for example a single key
				// column with a null value. With several columns, the tabs keep the string
				// non-empty.
				if (joinedVals.Length == 0)
					return string.Empty;
				// Matches the format ApplyFilter parses. For example, "CustomerID=ALFKI" or
				// "A\tB=1\t2".
				return foreignColumnFilter + "=" + joinedVals;
			}
			
		}
	}
}
