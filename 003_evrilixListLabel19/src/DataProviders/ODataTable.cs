/*
 * Presents one OData entity set as a table. Rows are downloaded as JSON, following skip tokens,
 * and cached in _rows. ApplySort, ApplyFilter and SetUsedIdentifiers store the $orderby, $filter
 * and $select text that BuildQueryString puts into each request. A sort or selection change
 * empties the cache. A filter is applied either on the server or, once every row is cached,
 * locally through the provider using the typed criteria. A custom path replaces the entity set in
 * the URL, which is how related rows of derived tables are reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net;
using System.Text.RegularExpressions;
using LitJson;

namespace evrilix.ListLabel19.DataProviders
{
	[DesignerDataType(UseTableSchemaForDesignMode = true)]
	internal class ODataTable : ITable, ICanHandleUsedIdentifiers
	{
		public bool SupportsCount { get { return true; } }
		public bool SupportsSorting { get { return true; } }
		public bool SupportsAdvancedSorting { get { return true; } }
		public bool SupportsFiltering { get { return true; } }

		/// <summary>
		/// Typed filter values keyed by column. Rows passes them to the provider to filter the
		/// cached rows locally.
		/// </summary>
		private Dictionary<string, object> _whereFilterCriterias = new Dictionary<string, object>();

		private string _sortOrderDescription;
		private string _selectIdentifiers;
		private string _whereFilter;

		/// <summary>
		/// Path appended to the provider URL in place of the entity set. It is empty for ordinary
		/// tables.
		/// </summary>
		private string _customTablePath;
		private ODataDataProvider _provider;
		private List<ITableRow> _rows;
		/// <summary>
		/// True only after a complete, unfiltered, non-designer download. Only then can _rows stand
		/// in for the whole set.
		/// </summary>
		private bool _allRowsAreLoaded;

		public string TableName { get; private set; }
		public ITableRow SchemaRow { get; private  set; }
		public bool InitializedWithDefaultValues { get; set; }
		/// <summary>
		/// True when the provider knows a full table path for this name. Relations to such tables
		/// go through a navigation path instead of a filter.
		/// </summary>
		public bool IsDerivedTable { get { return !string.IsNullOrEmpty(_provider.GetFullTablePath(TableName)); } }
		public int Count { get; private set; }

		public ODataTable(string tableName, ODataDataProvider provider)
			: this(tableName, provider, string.Empty)
		{
		}

		public ODataTable(string tableName, ODataDataProvider provider, string customTablePath)
		{
			_provider = provider;
			this.TableName = tableName;

			_customTablePath = customTablePath;

			// When real data is wanted, the first downloaded row becomes the schema row. Otherwise
			// a row of type defaults supplies the column types.
			if (_provider.RetrieveRealValuesForDesigner)
			{
				List<ITableRow> rows = GetRows(true);
				if (rows.Count > 0)
					this.SchemaRow = rows[0];
				else // if no data available, create fake SchemaRow from table-schema -> provides types for proper field example generation
				{
					this.SchemaRow = new ODataTableRow(this.TableName, _provider);
					InitializedWithDefaultValues = true;
				}
			}
			else  // if no data should be loaded, create fake SchemaRow from table-schema -> provides types for proper field example generation
			{
				this.SchemaRow = new ODataTableRow(this.TableName, _provider);
				InitializedWithDefaultValues = true;
			}

			LlCore.LlDebugOutput(".NET TableName: " + TableName + " InitializedWithDefaultValues: " + InitializedWithDefaultValues.ToString() + " CustomTablePath: " + customTablePath);
		}

		public override string ToString()
		{
			return this.TableName;
		}

		public void ApplySort(string sortDescription)
		{
			LlCore.LlDebugOutput(".NET ApplySort in: " + sortDescription);

			if (string.IsNullOrEmpty(sortDescription))
				return;

			// Converts tab-separated sort text into OData $orderby syntax. For example, "Name
			// ASC\tCity DESC" becomes "Name asc,City desc". An empty description keeps the
			// previous sort.
			string newSortOrder = sortDescription.Replace(" DESC", " desc").Replace(" ASC", " asc").Replace("\t", ",");

			if (_sortOrderDescription != newSortOrder)
			{
				_sortOrderDescription = newSortOrder;
				// The cached rows were fetched in the old order, so they are discarded and the
				// next Rows access downloads again.
				if (_rows != null)
				{
					_rows.Clear();
					_allRowsAreLoaded = false;
				}
			}

			LlCore.LlDebugOutput(".NET ApplySort out: " + _sortOrderDescription);
		}

		public void ApplyFilter(string filter)
		{
			LlCore.LlDebugOutput(".NET ApplyFilter in: " + filter);

			// Cleared before parsing, because each column is added again with Dictionary.Add.
			_whereFilterCriterias.Clear();

			if (string.IsNullOrEmpty(filter))
			{
				_whereFilter = string.Empty;
				return;
			}

			// Expects column names and values as two tab-separated lists around one '='. For
			// example, "Id\tName=5\tBob" becomes "Id eq 5 and Name eq 'Bob'" when Id is numeric
			// and Name is a string.
			string[] splitFilter = filter.Split('=');
			string[] where = splitFilter[0].Split('\t');
			string[] values = splitFilter[1].Split('\t');

			for (int i = 0; i < where.Length; i++)
			{
				string val = ODataHelpers.ModifyFilterValueForType(this.SchemaRow, values[i], where[i], _whereFilterCriterias);
				where[i] += " eq " + val;
			}

			_whereFilter = String.Join(" and ", where);

			LlCore.LlDebugOutput(".NET ApplyFilter out: " + _whereFilter);
		}

		/// <summary>
		/// Reduces the identifiers the report uses to top-level property names for $select. An
		/// empty collection leaves the current selection as it is.
		/// </summary>
		public void SetUsedIdentifiers(ReadOnlyCollection<string> identifiers)
		{
			if (identifiers.Count == 0)
				return;
			List<string> selectStatement = new List<string>();
			foreach (string ident in identifiers)
			{
				// Takes the text before the first dot, so "Address.City" selects "Address".
				// Identifiers without a dot are added without the duplicate check.
				System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(ident, "([^.]+)[.]");
				if (m.Success)
				{
					if (!selectStatement.Contains(m.Groups[1].Value))
						selectStatement.Add(m.Groups[1].Value);
				}
				else
					selectStatement.Add(ident);
			}

			string[] selectCols = new string[selectStatement.Count];
			selectStatement.CopyTo(selectCols, 0);
			string tmpStr = string.Join(",", selectCols);
			// An unchanged selection keeps the cache. A new one forces a fresh download with the
			// new $select.
			if (tmpStr == _selectIdentifiers)
				return;

			_selectIdentifiers = tmpStr;

			LlCore.LlDebugOutput(".NET SetUsedIdentifiers: " + _selectIdentifiers);

			if (_rows != null)
			{
				_rows.Clear();
				_allRowsAreLoaded = false;
			}
		}

		/// <summary>
		/// Walks Rows to reach the index, so each access may trigger a download. An index out of
		/// range gives null.
		/// </summary>
		public ITableRow this[int index]
		{
			get
			{
				int i = 0;
				foreach (ITableRow row in Rows)
				{
					if (i == index)
						return row;
					i++;
				}

				return null;
			}
		}


		public IEnumerable<ITableRow> Rows
		{
			get
			{
				// The cache is returned as it is only when it holds everything and neither a
				// filter nor a custom path is in effect.
				if (_allRowsAreLoaded && string.IsNullOrEmpty(_whereFilter) && string.IsNullOrEmpty(_customTablePath))
					return _rows;
				else if (_allRowsAreLoaded && !string.IsNullOrEmpty(_whereFilter))
				{
					// A complete cache plus a filter means the provider filters the cached rows in
					// memory instead of querying the service again.
					List<ITableRow> rows = _provider.GetRowsForCriteria(TableName, _whereFilterCriterias, _rows);
					Count = rows.Count;
					return rows;
				}
				else
					return _rows = GetRows(false);
			}
		}

		/// <summary>
		/// Downloads all pages of the current query and returns them as rows. It also updates Count
		/// and whether the cache is complete. With getOnlyFirstRecord set, and always in designer
		/// mode, only one record per request is asked for.
		/// </summary>
		private List<ITableRow> GetRows(bool getOnlyFirstRecord)
		{
			TimeoutWebClient client = new TimeoutWebClient(_provider.ConnectionTimeout);
			if (!string.IsNullOrEmpty(_provider.Username))
				client.Credentials = new NetworkCredential(_provider.Username, _provider.Password, _provider.Domain);
			List<ITableRow> rows = new List<ITableRow>();

			string skipToken = string.Empty;
			while (true)
			{
				string queryString = BuildQueryString(skipToken);
				// A custom path always returns its full result outside designer mode, even when
				// only the first record is wanted.
				if ((getOnlyFirstRecord && string.IsNullOrEmpty(_customTablePath)) || _provider.IsDesignerMode)
					queryString += "&$top=1";
				LlCore.LlDebugOutput(".NET Query: " + queryString);
				string results;

				try
				{
					results = client.DownloadString(queryString);
				}
				catch (WebException caughtException)
				{
					// Any network failure is reported as a database structure mismatch, with the
					// original exception kept as the inner one.
					throw new LL_BadDatabaseStructure_Exception(string.Format("The OData select query {0} failed, probably the project's database structure didn't match or the service is currently unavailable", queryString), caughtException);
				}

				Dictionary<string, object> values = new Dictionary<string, object>();
				Dictionary<string, string> columns = _provider.GetTableColumns(TableName);

				JsonData js = JsonMapper.ToObject(results);
				// A JSON object whose second member is an array is taken as a list of entities.
				// Any other response is treated as a single entity.
				if (js.IsObject && js[1] != null && js[1].IsArray)
				{
					js = js[1];

					foreach (JsonData j in js)
					{
						values = new Dictionary<string, object>();
						FillValuesR(columns, values, j);
						rows.Add(new ODataTableRow(this.TableName, _provider, values));
					}
				}
				else
				{
					values = new Dictionary<string, object>();
					FillValuesR(columns, values, js);
					rows.Add(new ODataTableRow(this.TableName, _provider, values));
				}

				// js["odata.nextLink"] doesn't work if we do paging
				Match nextSkipTokenMatch = Regex.Match(results, "odata.nextLink\":.+skiptoken=(.+)\"");
				// The next page is found by searching the raw text for a skip token. The loop ends
				// on the first response that has none.
				if (!nextSkipTokenMatch.Success)
					break;

				skipToken = nextSkipTokenMatch.Groups[1].Value;
			}

			Count = rows.Count;

			// A filtered, single-record or designer result is never marked complete, so later Rows
			// calls query the service again.
			_allRowsAreLoaded = string.IsNullOrEmpty(_whereFilter) && !getOnlyFirstRecord && !_provider.IsDesignerMode;

			return rows;
		}

		private void FillValuesR(Dictionary<string, string> columns, Dictionary<string, object> values, JsonData jsObject)
		{
			FillValuesR(columns, values, jsObject, string.Empty);
		}

		/// <summary>
		/// Flattens nested JSON objects into dotted keys. For example, {"Address":{"City":"X"}}
		/// yields "Address.City" when that name is a known column and "Address" is not. Keys that
		/// are neither known columns nor nested objects are dropped.
		/// </summary>
		private void FillValuesR(Dictionary<string, string> columns, Dictionary<string, object> values, JsonData jsObject, string prefix)
		{
			ICollection keys = ((IDictionary)jsObject).Keys;

			if (!string.IsNullOrEmpty(prefix))
				prefix += ".";

			foreach (string key in keys)
			{
				if (jsObject[key] != null && jsObject[key].IsObject && !columns.ContainsKey(prefix + key))
					FillValuesR(columns, values, jsObject[key], prefix + key);
				else if (columns.ContainsKey(prefix + key))
				{
					Type t = ODataHelpers.GetClrDataType(columns[prefix + key]);
					// Values of unmapped Edm types keep their JSON text. All others are converted
					// from their string form; numbers and booleans from their JSON text, which does
					// not depend on the culture.
					if (t == typeof(object))
						values.Add(prefix + key, jsObject[key] == null ? null : jsObject[key].ToJson());
					else
					{
						// String values are passed as their text, and every other value as its
						// JSON text, before conversion.
						object o = ODataHelpers.ConvertType(jsObject[key] == null ? null : jsObject[key].IsString ? jsObject[key].ToString() : jsObject[key].ToJson(), t);
						values.Add(prefix + key, o);
					}
				}
			}
		}

		/// <summary>
		/// Builds the request URL from the provider URL, the entity set or custom path,
		/// "?$format=json", and any filter, select, order and skip-token options. For example, Url
		/// + "Orders?$format=json&amp;$filter=...&amp;$orderby=Name asc".
		/// </summary>
		private string BuildQueryString(string skipToken)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(_provider.Url);
			if (!string.IsNullOrEmpty(_customTablePath)) // assoc relation -> use custom path
			{
				sb.Append(_customTablePath);
				sb.Append("?$format=json");
			}
			else // normal request with custom entity type if neccessary
			{
				string entityType = _provider.GetFullTablePath(TableName);
				// With no full table path, the table name itself is the entity set.
				entityType = (string.IsNullOrEmpty(entityType)) ? this.TableName : entityType;

				sb.Append(entityType);
				sb.Append("?$format=json");

				// The filter is added only for the plain entity set. A custom path, or an entity
				// path that differs from the table name, is sent without it.
				if (!string.IsNullOrEmpty(_whereFilter) && TableName == entityType)
				{
					sb.Append("&$filter=");
					// Only the filter is URL-escaped. The select, order and skip-token text is
					// appended as it is.
					sb.Append(Uri.EscapeDataString(_whereFilter));
				}
			}

			if (!string.IsNullOrEmpty(_selectIdentifiers))
			{
				sb.Append("&$select=");
				sb.Append(_selectIdentifiers);
			}

			if (!string.IsNullOrEmpty(_sortOrderDescription))
			{
				sb.Append("&$orderby=");
				sb.Append(_sortOrderDescription);
			}

			if (!string.IsNullOrEmpty(skipToken))
			{
				sb.Append("&$skiptoken=");
				sb.Append(skipToken);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Offers two sort choices per schema column, "Col ASC" and "Col DESC", which ApplySort
		/// later accepts.
		/// </summary>
		public ReadOnlyCollection<string> SortDescriptions
		{
			get
			{
				List<string> sortDescriptions = new List<string>();
				foreach (ODataTableColumn column in this.SchemaRow.Columns)
				{
					sortDescriptions.Add(column.ColumnName + " ASC");
					sortDescriptions.Add(column.ColumnName + " DESC");
				}

				return sortDescriptions.AsReadOnly();
			}
		}
	}
}
