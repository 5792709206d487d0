using System;
using System.Data.OleDb;
using System.Data.Odbc;
using evrilix.ListLabel19.DataProviders;
using System.Collections.ObjectModel;
using System.Data;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

namespace evrilix.ListLabel19.DataProviders
{
  /// <summary>
  /// Abstract base class for DbConnection based data providers like OleDbConnectionDataProvider and OdbcDataProvider.
  /// </summary>
  [Serializable()]
  abstract public class DbConnectionDataProvider : IDataProvider, ICanHandleUsedIdentifiers, ISerializable, IDisposable
  {
    #region IDisposable

    private bool disposed = false;
    [NonSerialized]
    private DbCommandSetDataProvider _provider = null;
    [NonSerialized]
    private IDbConnection _connection = null;
    [NonSerialized]
    private bool _initialized = false;

    /// <summary>
    /// Called by each IDataProvider member while Initialized is false, so it runs again on every
    /// such call until Initialized is set.
    /// </summary>
    protected abstract void Init();

    [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The version key lets the deserializing constructor read only the fields written by version
      // 1 or later.
      info.AddValue("DbConnectionDataProvider.Version", 1);

      info.AddValue("SupportGetParentRow", this.SupportGetParentRow);
      info.AddValue("SupportSorting", this.SupportSorting);
      info.AddValue("MinimalSelect", this.MinimalSelect);
    }

    protected DbConnectionDataProvider()
    {
    }

    /// <summary>
    /// Only the three option flags are restored, and setting them creates the command set; the
    /// connection stays null and Initialized false.
    /// </summary>
    protected DbConnectionDataProvider(SerializationInfo info, StreamingContext context)
    {
      if (info.GetInt32("DbConnectionDataProvider.Version") >= 1)
      {
        SupportGetParentRow = info.GetBoolean("SupportGetParentRow");
        SupportSorting = info.GetBoolean("SupportSorting");
        MinimalSelect = info.GetBoolean("MinimalSelect");
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~DbConnectionDataProvider()
    {
      this.Dispose(false);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        if (disposing)
        {
          // dispose managed resources
          this.Connection.Dispose();
          this._provider.Dispose();
        }

        this.disposed = true;
      }
    }
    #endregion

    /// <summary>
    /// Created on first access, so option flags can be set before Init runs.
    /// </summary>
    protected DbCommandSetDataProvider Provider
    {
      get
      {
        if (this._provider == null)
          _provider = new DbCommandSetDataProvider();
        return _provider;
      }
    }

    protected IDbConnection Connection
    {
      get
      {
        return _connection;
      }
      set
      {
        _connection = value;
      }
    }

    /// <summary>
    /// Not serialized, so a deserialized instance always starts uninitialized.
    /// </summary>
    protected bool Initialized
    {
      get
      {
        return _initialized;
      }
      set
      {
        _initialized = value;
      }
    }

    /// <summary>
    /// Gets or sets a value whether the provider should support asking tables for their parent entries.
    /// </summary>
    public bool SupportGetParentRow
    {
      set
      {
        Provider.SupportGetParentRow = value;
      }
      get
      {
        return Provider.SupportGetParentRow;
      }
    }

    /// <summary>
    /// Gets or sets a value whether the provider should support sorting.
    /// </summary>
    public bool SupportSorting
    {
      set
      {
        Provider.SupportSorting = value;
      }
      get
      {
        return Provider.SupportSorting;
      }
    }

    /// <summary>
    /// Gets or sets a value whether the database commands will be optimized for sending data to List &amp; Label in the most
    /// efficient way possible.
    /// </summary>
    public bool MinimalSelect
    {
      set
      {
        Provider.MinimalSelect = value;
      }
      get
      {
        return Provider.MinimalSelect;
      }
    }

    /// <summary>
    /// Hidden from IntelliSense; when on, enumerators reuse the same column objects from row to
    /// row.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ColumnCaching {
      get {
        return Provider.ColumnCaching;
      }
      set {
        Provider.ColumnCaching = value;
      }
    }

    #region IDataProvider Members

    public bool SupportsAnyBaseTable
    {
      get
      {
        if (!this.Initialized)
          this.Init();

        return ((IDataProvider)this.Provider).SupportsAnyBaseTable;
      }
    }

    /// <summary>
    /// Returns a collection with commands (tables) that are supported by this provider.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ReadOnlyCollection<ITable> Tables
    {
      get
      {
        if (!this.Initialized)
          this.Init();

        return ((IDataProvider)this.Provider).Tables;
      }
    }

    /// <summary>
    /// Returns a collection with relations that are supported by this provider.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ReadOnlyCollection<ITableRelation> Relations
    {
      get
      {
        if (!this.Initialized)
          this.Init();
        return ((IDataProvider)this.Provider).Relations;
      }
    }

    /// <summary>
    /// Gets an instance of ITable by name.
    /// </summary>
    /// <param name="tableName">Name of desired table</param>
    /// <returns>An ITable instance with the desired table name.</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ITable GetTable(string tableName)
    {
      if (!this.Initialized)
        this.Init();
      return ((IDataProvider)this.Provider).GetTable(tableName);
    }

    /// <summary>
    /// Gets an instance of ITableRelation by name.
    /// </summary>
    /// <param name="relationName">Name of desired table relation</param>
    /// <returns>An ITableRelation instance with the desired name.</returns>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ITableRelation GetRelation(string relationName)
    {
      if (!this.Initialized)
        this.Init();

      return ((IDataProvider)this.Provider).GetRelation(relationName);
    }
    #endregion

    /// <summary>
    /// Forwarded without running Init first.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetUsedIdentifiers(ReadOnlyCollection<string> identifiers)
    {
      ((ICanHandleUsedIdentifiers)this.Provider).SetUsedIdentifiers(identifiers);
    }
  }
}
