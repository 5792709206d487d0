/*
 * Loads JSON from a CouchDB view or a MongoDB collection over HTTP and serves it through an inner
 * JsonDataProvider. CouchDbDatabase lists the database's design documents, records one ViewInfo
 * per view, and later runs a chosen view. CouchDbDataProvider resolves the view by name in its
 * constructor and runs it only on the first read of Tables or Relations. MongoDbDataProvider
 * builds its collection URL and makes its single request in the same lazy way. Both hand their
 * FlattenStructure setting and a root table name to the JsonDataProvider and forward the interface
 * calls to it.
 */
namespace evrilix.ListLabel19.DataProviders
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using System.Collections.ObjectModel;
  using LitJson;

  /// <summary>
  /// Identifies one view by the design document's id and revision from the listing, plus the view's
  /// key inside that document's "views" object.
  /// </summary>
  internal class ViewInfo
  {
    public string Id
    {
      get;
      set;
    }

    public string Revision
    {
      get;
      set;
    }

    public string ViewName
    {
      get;
      set;
    }

  }

  internal sealed class CouchDbDatabase
  {
    public string ServerUrl
    {
      get;
      private set;
    }

    public string DatabaseName
    {
      get;
      private set;
    }

    public string Port
    {
      get;
      set;
    }

    public int ConnectionTimeout
    {
      get;
      private set;
    }

    public string Username
    {
      get;
      private set;
    }

    public string Password
    {
      get;
      private set;
    }

    public string Domain
    {
      get;
      private set;
    }

    public CouchDbDatabase(string serverUrl, string databaseName, int connectionTimeout, string username, string password, string domain)
    {
      this.ServerUrl = serverUrl;
      this.DatabaseName = databaseName;
      this.Port = "5984";
      this.ConnectionTimeout = connectionTimeout;
      this.Username = username;
      this.Password = password;
      this.Domain = domain;
    }

    public ReadOnlyCollection<ViewInfo> GetAllViews()
    {
      if (!this.ServerUrl.StartsWith("http://") && !this.ServerUrl.StartsWith("https://"))
        this.ServerUrl = "http://" + this.ServerUrl;

      this.ServerUrl = this.ServerUrl.TrimEnd(new char[] { '/' }) + ":" + this.Port;

      string resultAsJson = string.Empty;
      string fullServerName = this.ServerUrl + "/" + this.DatabaseName + "/_all_docs?startkey=\"_design/\"&endkey=\"_design0\"&include_docs=true";
      using (StreamReader reader = WebHelper.DoWebRequest(fullServerName, this.ConnectionTimeout, this.Username, this.Password, this.Domain))
      {
        resultAsJson = reader.ReadToEnd();
      }

      List<ViewInfo> views = new List<ViewInfo>();

      JsonData data = JsonMapper.ToObject(resultAsJson);
      foreach (JsonData row in (IEnumerable)data["rows"])
      {
        JsonData doc = row["doc"];
        foreach (object viewKey in ((IDictionary)doc["views"]).Keys)
        {
          string viewName = viewKey.ToString();
          var view = new ViewInfo {Id = doc["_id"].ToString(), Revision = doc["_rev"].ToString(), ViewName = viewName};
          views.Add(view);
        }
      }

      return views.AsReadOnly();
    }

    /// <summary>
    /// Builds the URL from ServerUrl as GetAllViews left it, so the scheme and port are present
    /// only after GetAllViews has run, as it does in the CouchDbDataProvider constructor.
    /// QueryParameters are appended as given after "?".
    /// </summary>
    public StreamReader ExecuteView(ViewInfo view, string queryParameters)
    {
      string viewUrl = this.ServerUrl + "/" + this.DatabaseName + "/" + view.Id + "/_view/" + view.ViewName;
      if (!string.IsNullOrEmpty(queryParameters))
        viewUrl += "?" + queryParameters;

      return WebHelper.DoWebRequest(viewUrl, this.ConnectionTimeout, this.Username, this.Password, this.Domain);
    }
  }

  public sealed class CouchDbDataProvider : IDataProvider
  {
    private JsonDataProvider _provider;
    private CouchDbDatabase _dataBase;
    private ViewInfo _viewInfo;
    private bool _initialized;

    public bool FlattenStructure
    {
      get;
      set;
    }

    public int ConnectionTimeout
    {
      get;
      set;
    }

    public string Username
    {
      get;
      set;
    }

    public string Password
    {
      get;
      set;
    }

    public string Domain
    {
      get;
      set;
    }

    /// <summary>
    /// Contacts the server during construction to list the views, keeping the first whose name
    /// equals viewName exactly and throwing LL_BadDatabaseStructure_Exception when none does. The
    /// timeout and credentials are copied into CouchDbDatabase here, so setting ConnectionTimeout,
    /// Username, Password or Domain later does not change the requests.
    /// </summary>
    public CouchDbDataProvider(string serverUrl, string databaseName, string viewName, string serverPort, string username, string password, string domain)
    {
      this.FlattenStructure = true;
      this.ConnectionTimeout = 10;
      this.Username = username;
      this.Password = password;
      this.Domain = domain;

      this._dataBase = new CouchDbDatabase(serverUrl, databaseName, this.ConnectionTimeout, username, password, domain);
      // Replaces the 5984 default set by CouchDbDatabase before GetAllViews builds the URL from
      // it.
      this._dataBase.Port = serverPort;
      ReadOnlyCollection<ViewInfo> views = this._dataBase.GetAllViews();
      foreach (ViewInfo viewInfo in views)
      {
        if (viewInfo.ViewName == viewName)
        {
          this._viewInfo = viewInfo;
          break;
        }
      }

      if (this._viewInfo == null)
        throw new LL_BadDatabaseStructure_Exception(string.Format("View \"{0}\" not found in database \"{1}\"", viewName, databaseName));
    }

    public CouchDbDataProvider(string serverUrl, string databaseName, string viewName, string serverPort)
        : this(serverUrl, databaseName, viewName, serverPort, string.Empty, string.Empty, string.Empty)
    {
    }

    public CouchDbDataProvider(string serverUrl, string databaseName, string viewName)
        : this(serverUrl, databaseName, viewName, "5984")
    {
    }

    public string QueryParameters
    {
      get;
      set;
    }

    /// <summary>
    /// Runs the view once; JsonDataProvider closes the returned reader after parsing.
    /// QueryParameters and FlattenStructure are read at this point, so changing them after the
    /// first Tables or Relations access has no effect. The view name becomes the root table name.
    /// </summary>
    private void Init()
    {
      this._provider = new JsonDataProvider(this._dataBase.ExecuteView(this._viewInfo, this.QueryParameters));
      this._provider.RootTableName = this._viewInfo.ViewName;
      this._provider.FlattenStructure = this.FlattenStructure;
      this._initialized = true;
    }

    #region IDataProvider Members

    /// <summary>
    /// This property and the GetTable and GetRelation forwards use _provider without calling Init,
    /// and _provider exists only after Tables or Relations has been read.
    /// </summary>
    bool IDataProvider.SupportsAnyBaseTable
    {
      get { return ((IDataProvider)this._provider).SupportsAnyBaseTable; }
    }

    ReadOnlyCollection<ITable> IDataProvider.Tables
    {
      get
      {
        if (!this._initialized)
          this.Init();
        return ((IDataProvider)this._provider).Tables;
      }
    }

    ReadOnlyCollection<ITableRelation> IDataProvider.Relations
    {
      get
      {
        if (!this._initialized)
          this.Init();
        return ((IDataProvider)this._provider).Relations;
      }
    }

    ITable IDataProvider.GetTable(string tableName)
    {
      return ((IDataProvider)this._provider).GetTable(tableName);
    }

    ITableRelation IDataProvider.GetRelation(string relationName)
    {
      return ((IDataProvider)this._provider).GetRelation(relationName);
    }

    #endregion
  }

  public sealed class MongoDbDataProvider : IDataProvider
  {
    private JsonDataProvider _provider;
    private bool _initialized;

    private bool _flattenStructure = true;

    public string ServerUrl
    {
      get;
      set;
    }

    public string DatabaseName
    {
      get;
      set;
    }

    public string CollectionName
    {
      get;
      set;
    }

    public string Port
    {
      get;
      set;
    }

    public string Username
    {
      get;
      set;
    }

    public string Password
    {
      get;
      set;
    }

    public string Domain
    {
      get;
      private set;
    }

    public int ConnectionTimeout
    {
      get;
      set;
    }

    public bool FlattenStructure
    {
      get
      {
        return this._flattenStructure;
      }
      set
      {
        this._flattenStructure = value;
      }
    }

    /// <summary>
    /// Delegates with empty credentials; the port defaults to 28017.
    /// </summary>
    public MongoDbDataProvider(string serverUrl, string databaseName, string collectionName)
        : this(serverUrl, databaseName, collectionName, string.Empty, string.Empty, string.Empty)
    {
    }

    public MongoDbDataProvider(string serverUrl, string databaseName, string collectionName, string username, string password, string domain)
    {
      this.ServerUrl = serverUrl;
      this.DatabaseName = databaseName;
      this.CollectionName = collectionName;
      this.Port = "28017";
      this.ConnectionTimeout = 10;
      this.Username = username;
      this.Password = password;
      this.Domain = domain;
    }

    private void Init()
    {
      string fullServerName = this.ServerUrl;
      if (!fullServerName.StartsWith("http://") && !fullServerName.StartsWith("https://"))
        fullServerName = "http://" + fullServerName;

      fullServerName = fullServerName.TrimEnd(new char[] { '/' });
      fullServerName = fullServerName + ":" + this.Port;
      fullServerName += "/" + this.DatabaseName + "/" + this.CollectionName + "/";

      this._provider = new JsonDataProvider(WebHelper.DoWebRequest(fullServerName, this.ConnectionTimeout, this.Username, this.Password, this.Domain));
      this._provider.RootTableName = this.CollectionName;
      this._provider.FlattenStructure = this.FlattenStructure;
      this._initialized = true;
    }

    #region IDataProvider Members

    /// <summary>
    /// Like GetTable and GetRelation, this forwards to _provider without calling Init, so Tables or
    /// Relations must be read first.
    /// </summary>
    bool IDataProvider.SupportsAnyBaseTable
    {
      get { return ((IDataProvider)this._provider).SupportsAnyBaseTable; }
    }

    ReadOnlyCollection<ITable> IDataProvider.Tables
    {
      get
      {
        if (!this._initialized)
          this.Init();
        return ((IDataProvider)this._provider).Tables;
      }
    }

    ReadOnlyCollection<ITableRelation> IDataProvider.Relations
    {
      get
      {
        if (!this._initialized)
          this.Init();
        return ((IDataProvider)this._provider).Relations;
      }
    }

    ITable IDataProvider.GetTable(string tableName)
    {
      return ((IDataProvider)this._provider).GetTable(tableName);
    }

    ITableRelation IDataProvider.GetRelation(string relationName)
    {
      return ((IDataProvider)this._provider).GetRelation(relationName);
    }

    #endregion
  }
}
