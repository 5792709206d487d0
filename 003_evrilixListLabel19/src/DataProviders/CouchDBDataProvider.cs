/*
 * Exposes parsed JSON as report tables and parent-child relations through IDataProvider. On the
 * first read of Tables or Relations, Init walks the JSON once through BuildDom. That walk creates
 * one JsonTable for each nested object or non-empty array that cannot be flattened, plus one
 * JsonTableRelation linking it to its parent, with names made unique across the whole tree. Row
 * data is not copied: each JsonTable keeps its JsonData node, JsonEnumerator turns that node into
 * rows, and JsonTableRow builds its columns lazily, turning flattenable nested objects into dotted
 * column names. Child rows are reached through GetChildTable, which looks up the relation's
 * original key in the current row.
 */
namespace evrilix.ListLabel19.DataProviders
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using System.Collections.ObjectModel;
  using System.Globalization;
  using LitJson;

  public sealed class JsonDataProvider : IDataProvider
  {
    /// <summary>
    /// _initialized makes Init run at most once. _tables and _relations are filled only by BuildDom
    /// and are never cleared.
    /// </summary>
    private bool _initialized;
    private List<ITable> _tables = new List<ITable>();
    private List<ITableRelation> _relations = new List<ITableRelation>();

    private JsonData _data;

    public JsonDataProvider(string json)
    {
      // Parsing happens in the constructor, so malformed JSON fails here rather than on first
      // table access. The three settings below can still be changed until Tables or Relations is
      // first read.
      this._data = JsonMapper.ToObject(json);
      this.RootTableName = "Table";
      this.ArrayValueName = "ArrayValue";
      this.FlattenStructure = true;
    }

    public JsonDataProvider(TextReader reader)
    {
      this._data = JsonMapper.ToObject(reader);
      // The reader is closed once it has been parsed, so the caller cannot keep using it after
      // construction.
      reader.Close();
      this.RootTableName = "Table";
      this.ArrayValueName = "ArrayValue";
      this.FlattenStructure = true;
    }

    /// <summary>
    /// A root object becomes the root table directly. A non-empty root array is wrapped in a new
    /// object under ArrayValueName, so the root table has one row and the array becomes its child.
    /// For example, [1,2] gives the tables "Table" and "ArrayValue", linked by "Table2ArrayValue".
    /// Any other root, such as a scalar or an empty array, throws.
    /// </summary>
    private void Init()
    {
      if (this._initialized)
        return;

      if (this._data.IsObject)
      {
        BuildDom(this._data, this.RootTableName);
      }
      else if (this._data.IsArray && this._data.Count > 0)
      {
        JsonData newJson = new JsonData();
        newJson[this.ArrayValueName] = this._data;
        this.BuildDom(newJson, this.RootTableName);
      }
      else
        throw new LL_BadDatabaseStructure_Exception("JSON data needs to be an object or non-empty array on the root level.");

      this._initialized = true;
    }

    /// <summary>
    /// Builds parent + "2" + child and, while that name is taken, appends 1, 2, 3 and so on. For
    /// example, with "Table2Items" and "Table2Items1" already present it returns "Table2Items2".
    /// Lookups scan the relations added so far through GetRelation.
    /// </summary>
    private string GetUniqueRelationName(string parentTableName, string childTableName)
    {
      string relationName = parentTableName + "2" + childTableName;

      if ((this as IDataProvider).GetRelation(relationName) == null)
        return relationName;


      int counter = 1;
      string format = relationName + "{0}";
      do
      {
        relationName = string.Format(format, counter);
        counter++;
      } while ((this as IDataProvider).GetRelation(relationName) != null);

      return relationName;
    }

    /// <summary>
    /// Uses the same suffixing scheme, checked against every table built so far anywhere in the
    /// tree. A key "Items" that becomes a table at two different depths therefore gives the tables
    /// "Items" and "Items1".
    /// </summary>
    private string GetUniqueTableName(string tableName)
    {
      if ((this as IDataProvider).GetTable(tableName) == null)
        return tableName;

      int counter = 1;
      string format = tableName + "{0}";
      do
      {
        tableName = string.Format(format, counter);
        counter++;
      } while ((this as IDataProvider).GetTable(tableName) != null);

      return tableName;
    }

    /// <summary>
    /// Decides whether a nested value is merged into its parent's row as dotted columns instead of
    /// becoming a child table. The result is false when FlattenStructure is off, or when any value
    /// inside, at any depth, is an array, even an empty one; nested objects are checked
    /// recursively. BuildDom and JsonTableRow.Columns both call this, which keeps the table
    /// structure and the row columns in agreement.
    /// </summary>
    internal bool IsFlattableR(JsonData data)
    {
      if (!this.FlattenStructure)
        return false;

      if (data.IsArray && data.Count > 0)
        foreach (JsonData row in data)
          if (!IsFlattableR(row))
            return false;

      foreach (KeyValuePair<string, JsonData> iter in data)
      {
        if (iter.Value.IsArray)
          return false;

        if (iter.Value.IsObject)
        {
          if (!IsFlattableR(iter.Value))
            return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Adds a table for data. Then, for each key of an object, it adds a relation and recurses when
    /// the value is a non-flattenable object or a non-empty array. Flattenable objects, scalars,
    /// nulls and empty arrays add nothing here. Each table is added before its children are
    /// visited, so names are claimed depth-first in key order.
    /// </summary>
    private void BuildDom(JsonData data, string tableName)
    {
      JsonTable t = new JsonTable(tableName, data, this);
      _tables.Add(t);

      if (data.IsObject)
      {
        IDictionary dictionary = (IDictionary)data;

        foreach (object key in dictionary.Keys)
        {
          string name = key.ToString();

          if (data[name] == null)
            continue;

          // A unique name is computed for every key but is only claimed when BuildDom below adds
          // the table, so scalar keys never use up a name.
          string childTableName = GetUniqueTableName(name);

          if (data[name].IsObject)
          {
            if (!IsFlattableR(data[name]))
            {
              // The relation keeps the original key as ChildKey, so GetChildTable still finds the
              // data when the table name got a suffix.
              JsonTableRelation r = new JsonTableRelation(GetUniqueRelationName(tableName, childTableName), tableName, childTableName, name);

              _relations.Add(r);
              BuildDom(data[name], childTableName);
            }
          }
          else if (data[name].IsArray && data[name].Count > 0)
          {
            JsonTableRelation r = new JsonTableRelation(GetUniqueRelationName(tableName, childTableName), tableName, childTableName, name);
            _relations.Add(r);

            //  we only need one of those
            JsonData firstItem = data[name][0];
            // The child schema comes from the first element only, so objects or arrays that appear
            // only in later elements get no child table or relation. If the first element is a
            // scalar or an array, the child table has no children of its own.
            BuildDom(firstItem, childTableName);
          }
        }
      }
    }

    /// <summary>
    /// Gets or sets the name of the root table.
    /// </summary>
    /// <value>The name of the root table.</value>
    public string RootTableName
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the name of the array value.
    /// </summary>
    /// <value>The name of the array value.</value>
    public string ArrayValueName
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets a value indicating whether object are flattened.
    /// </summary>
    /// <value><c>true</c> if object are flattened; otherwise, <c>false</c>.</value>
    public bool FlattenStructure
    {
      get;
      set;
    }

    #region IDataProvider Members

    bool IDataProvider.SupportsAnyBaseTable
    {
      get { return false; }
    }

    ReadOnlyCollection<ITable> IDataProvider.Tables
    {
      get
      {
        Init();
        return this._tables.AsReadOnly();
      }
    }

    ReadOnlyCollection<ITableRelation> IDataProvider.Relations
    {
      get
      {
        Init();
        return this._relations.AsReadOnly();
      }
    }

    /// <summary>
    /// Linear scan with an exact, case-sensitive name match that returns null when absent. It does
    /// not call Init, which lets BuildDom use it while the list is still filling; outside callers
    /// read Tables first.
    /// </summary>
    ITable IDataProvider.GetTable(string tableName)
    {
      foreach (ITable table in this._tables)
        if (table.TableName == tableName)
          return table;
      return null;
    }

    ITableRelation IDataProvider.GetRelation(string relationName)
    {
      foreach (ITableRelation relation in this._relations)
        if (relation.RelationName == relationName)
          return relation;
      return null;
    }

    #endregion
  }

  /// <summary>
  /// Table view over one JsonData node: an array node yields one row per element, and any other
  /// node yields a single row.
  /// </summary>
  internal class JsonTable : ITable, IEnumerable<ITableRow>
  {
    private JsonData _data;
    private JsonDataProvider _provider;

    public JsonTable(string tableName, JsonData data, JsonDataProvider provider)
    {
      this.TableName = tableName;
      this._data = data;
      this._provider = provider;
    }

    public override string ToString()
    {
      return this.TableName;
    }

    #region ITable Members

    public bool SupportsCount
    {
      get { return true; }
    }

    public bool SupportsSorting
    {
      get { return false; }
    }

    public bool SupportsAdvancedSorting
    {
      get { return false; }
    }

    public bool SupportsFiltering
    {
      get { return false; }
    }

    /// <summary>
    /// Sorting and filtering are reported as unsupported, and these methods throw if called anyway.
    /// </summary>
    public void ApplySort(string sortDescription)
    {
      throw new NotImplementedException();
    }

    public void ApplyFilter(string filter)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Matches what the enumerator yields: the element count for an array (0 if it is empty), and 1
    /// for anything else.
    /// </summary>
    public int Count
    {
      get
      {
        if (this._data.IsArray)
          return this._data.Count;
        else
          return 1;
      }
    }

    /// <summary>
    /// Gets the current table name
    /// </summary>
    public string TableName
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the row enumerator
    /// </summary>
    public IEnumerable<ITableRow> Rows
    {
      // The table is its own row sequence, and each enumeration creates a fresh JsonEnumerator, so
      // Rows can be iterated repeatedly.
      get {return this;}
    }

    /// <summary>
    /// Gets a collection of table sort descriptions
    /// </summary>
    public ReadOnlyCollection<string> SortDescriptions
    {
      get { throw new NotImplementedException(); }
    }

    public ITableRow SchemaRow
    {
      get { throw new NotImplementedException(); }
    }
    #endregion

    #region IEnumerable<ITableRow> Members

    public IEnumerator<ITableRow> GetEnumerator()
    {
      return new JsonEnumerator(this._data, this, this._provider);
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    #endregion
  }

  internal class JsonTableRelation : ITableRelation
  {
    /// <summary>
    /// Gets the name the relation
    /// </summary>
    public string RelationName
    {
      get;
      private set;
    }

    /// <summary>
    /// Parent and child rows are linked by nesting through ChildKey rather than by key columns, so
    /// both column names are empty.
    /// </summary>
    public string ParentColumnName
    {
      //  we don't need that
      get { return string.Empty; }
    }

    public string ChildColumnName
    {
      //  we don't need that
      get { return string.Empty; }
    }

    /// <summary>
    /// Gets the current parent table name
    /// </summary>
    public string ParentTableName
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the current child table name
    /// </summary>
    public string ChildTableName
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the key the child rows are stored under in the parent row. It differs from the child
    /// table name where that name got a suffix, such as "Items1" for the key "Items".
    /// </summary>
    internal string ChildKey
    {
      get;
      private set;
    }

    public JsonTableRelation(string relationName, string parentTableName, string childTableName, string childKey)
    {
      this.RelationName = relationName;
      this.ParentTableName = parentTableName;
      this.ChildTableName = childTableName;
      this.ChildKey = childKey;
    }
  }

  /// <summary>
  /// Walks an array node's elements, or returns any other node once as the single row. Current
  /// wraps the element in a new JsonTableRow on every access, so the column cache is not shared
  /// between accesses.
  /// </summary>
  internal class JsonEnumerator : IEnumerator<ITableRow>
  {
    private JsonData _data;
    private IEnumerator _enumerator;
    private JsonTable _table;
    private JsonDataProvider _provider;

    public JsonEnumerator(JsonData data, JsonTable table, JsonDataProvider provider)
    {
      this._data = data;
      this._table = table;
      this._provider = provider;

      if (this._data.IsArray)
        this._enumerator = ((IEnumerable)data).GetEnumerator();
    }

    #region IEnumerator<ITableRow> Members

    public ITableRow Current
    {
      get
      {
        if (this._enumerator != null)
          return new JsonTableRow(this._enumerator.Current as JsonData, this._table.TableName, this._provider);
        else
          return new JsonTableRow(this._data, this._table.TableName, this._provider);
      }
    }

    #endregion

    #region IDisposable Members
    // flag: Has Dispose already been called? 
    private bool disposed = false;

    public void Dispose()
    {
      Dispose(true);
      // Suppress finalization.
      GC.SuppressFinalize(this);
    }

    ~JsonEnumerator()
    {
      Dispose(false);
    }

    /// <summary>
    /// Holds no resources; disposing only records the flag.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        this.disposed = true;
      }
    }
    #endregion

    #region IEnumerator Members

    object System.Collections.IEnumerator.Current
    {
      get { return this.Current; }
    }

    public bool _hasMoved;
    /// <summary>
    /// Without an array enumerator, the first call returns true and every later call returns false,
    /// giving exactly one row. Reset is not supported, so restarting needs a new enumerator from
    /// GetEnumerator.
    /// </summary>
    public bool MoveNext()
    {
      if (this._enumerator != null)
        return this._enumerator.MoveNext();
      else
      {
        if (this._hasMoved)
          return false;
        else
        {
          this._hasMoved = true;
          return true;
        }
      }
    }

    public void Reset()
    {
      throw new NotImplementedException();
    }

    #endregion
  }

  internal class JsonTableRow : ITableRow
  {
    private JsonData _data;
    private JsonDataProvider _provider;
    private List<ITableColumn> _columns;

    public JsonTableRow(JsonData data, string tableName, JsonDataProvider provider)
    {
      this._data = data;
      this.TableName = tableName;
      this._provider = provider;
    }

    #region ITableRow Members

    /// <summary>
    /// Returns true if the current data provider supports the GetParentRow method.
    /// </summary>
    public bool SupportsGetParentRow
    {
      get { return false; }
    }

    /// <summary>
    /// Gets the current table name
    /// </summary>
    public string TableName
    {
      get;
      private set;
    }

    /// <summary>
    /// Tests bool, string, double, int and long in that order. A null value becomes a string column
    /// holding "(NULL)", while objects and arrays match no test and return null, which callers
    /// drop. A string containing "-" is tried as an invariant timestamp with an offset, using the
    /// milliseconds format when it also contains "."; if the exact parse fails it stays a string,
    /// so "a-b" remains text.
    /// </summary>
    private static JsonTableColumn ColumnFromJsonData(string columnName, JsonData data)
    {
      if (data == null)
      {
        return new JsonTableColumn(columnName, typeof(string), "(NULL)");
      }

      if (data.IsBoolean)
        return new JsonTableColumn(columnName, typeof(bool), (bool)data);

      if (data.IsString)
      {
        string value = data.ToString();
        if (value.Contains("-"))
        {
          DateTime dateTimeResult;
          string format;

          if (value.Contains("."))
            format = "yyyy-MM-ddTHH:mm:ss.fffzzz";
          else
            format = "yyyy-MM-ddTHH:mm:sszzz";

          if (DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out dateTimeResult))
            return new JsonTableColumn(columnName, typeof(DateTime), dateTimeResult);
          else
            return new JsonTableColumn(columnName, typeof(string), value);
        }
        else
          return new JsonTableColumn(columnName, typeof(string), value);
      }

      if (data.IsDouble)
        return new JsonTableColumn(columnName, typeof(double), (double)(double)data);

      if (data.IsInt)
        return new JsonTableColumn(columnName, typeof(int), (int)data);

      if (data.IsLong)
        return new JsonTableColumn(columnName, typeof(long), (long)data);

      return null;
    }

    /// <summary>
    /// Recursively adds each leaf under its dotted path. For example, prefix "a" with {"b":{"c":1}}
    /// yields an int column "a.b.c". Only objects already accepted by IsFlattableR reach this
    /// method.
    /// </summary>
    private void AddFlattenedColumns(string prefix, JsonData data)
    {
      foreach (KeyValuePair<string, JsonData> iter in data)
      {
        string columnName = prefix + "." + iter.Key;
        if (iter.Value != null && iter.Value.IsObject)
        {
          AddFlattenedColumns(columnName, iter.Value);
          continue;
        }
        JsonTableColumn col = ColumnFromJsonData(columnName, iter.Value);
        if (col != null)
          this._columns.Add(col);
      }
    }

    /// <summary>
    /// Gets a collection of table column.
    /// </summary>
    public ReadOnlyCollection<ITableColumn> Columns
    {
      // Built once on first read and then cached. A non-object row, such as a scalar array
      // element, yields a single column named ArrayValueName; for example, the elements of [3,4]
      // each give an int column "ArrayValue".
      get
      {
        if (this._columns != null)
          return this._columns.AsReadOnly();

        this._columns = new List<ITableColumn>();
        if (!this._data.IsObject)
        {
          JsonTableColumn valueCol = ColumnFromJsonData(this._provider.ArrayValueName, this._data);
          if (valueCol != null)
            this._columns.Add(valueCol);
          return this._columns.AsReadOnly();
        }

        IDictionary dictionary = this._data;
        foreach (string key in dictionary.Keys)
        {
          // Flattenable objects become dotted columns at every depth, so {"addr":{"city":"X"}}
          // gives "addr.city". Values mapped to null are skipped, because they are child tables.
          if (this._data[key] != null && this._data[key].IsObject && this._provider.IsFlattableR(this._data[key]))
          {
            AddFlattenedColumns(key, this._data[key]);
          }
          else
          {
            JsonTableColumn col = ColumnFromJsonData(key, this._data[key]);
            if (col != null)
              this._columns.Add(col);
          }
        }
        return this._columns.AsReadOnly();
      }
    }

    /// <summary>
    /// Gets the current row's child table.
    /// </summary>
    /// <param name="relation">The relation to use.</param>
    /// <returns>An <see cref="ITable"/> interface.</returns>
    public ITable GetChildTable(ITableRelation relation)
    {
      try
      {
        // Reads the nested value stored under the relation's key, which the child table's name
        // may carry a suffix on. A missing key yields null instead of an exception.
        JsonData childData = this._data[((JsonTableRelation)relation).ChildKey];
        if (childData == null)
          return null;
        // The child table wraps the whole stored value, so for an array every element becomes a
        // row, even though the schema was taken from the first element only.
        return new JsonTable(relation.ChildTableName, childData, this._provider);
      }
      catch (KeyNotFoundException)
      {
        return null;
      }
    }
    /// <summary>
    /// Gets the current row's parent row.
    /// </summary>
    /// <param name="relation">The relation to use.</param>
    /// <returns>An <see cref="ITableRow"/> interface.</returns>
    public ITableRow GetParentRow(ITableRelation relation)
    {
      throw new NotImplementedException();
    }

    #endregion
  }

  internal class JsonTableColumn: ITableColumn
  {
    #region ITableColumn Members

    public string ColumnName
    {
      get;
      private set;
    }

    public Type DataType
    {
      get;
      private set;
    }

    public object Content
    {
      get;
      private set;
    }

    /// <summary>
    /// Always Unknown; the CLR type is carried by DataType instead.
    /// </summary>
    public LlFieldType FieldType
    {
      get { return LlFieldType.Unknown; }
    }

    public JsonTableColumn(string columnName, Type dataType, object content)
    {
      this.ColumnName = columnName;
      this.DataType = dataType;
      this.Content = content;
    }

    #endregion
  }
}
