/*
 * Turns various data objects into a uniform enumeration of records made of name/value items, and
 * flattens object graphs into a DataSet. LlDataSource classifies its source once, and
 * LlDataSourceEnumerator walks it, wrapping each element in an LlDataRecord. Enumerating an
 * LlDataRecord captures its columns, reader fields or public members as LlDataItem pairs; a record
 * can also produce parent or child row sources through ADO.NET relations. GenericListHelper
 * reflects over objects and collections to build one table per type, linking nested members to
 * their parent rows through generated id columns and DataRelations.
 */
using evrilix.ListLabel19.DataProviders;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Reflection;

namespace evrilix.ListLabel19
{
    internal class LlDataSource : IEnumerable
    {
        /// <summary>
        /// The normalized source: a DataView for the ADO.NET cases, the list from GetList for
        /// IListSource, and otherwise the object as passed.
        /// </summary>
        internal object _Source;
        /// <summary>
        /// Set by Init: the DataView cases set both _IsDataView and _IsEnumerable, readers set only
        /// _IsDataReader, and list cases set only _IsEnumerable.
        /// </summary>
        internal bool _IsDataView;
        internal bool _IsDataReader;
        internal bool _IsEnumerable;

        public LlDataSource(object source)
        {
            Init(source, null);
        }

        public LlDataSource(object source, String member)
        {
            Init(source, member);
        }

        #region IEnumerable Members

        /// <summary>
        /// The order of the type tests matters. DataSet and DataTable implement IListSource and
        /// DataView implements IList, so they must be matched before the generic list cases to get
        /// view handling. Common reader classes are also IEnumerable, so IDataReader is tested
        /// before IEnumerable.
        /// </summary>
        public void Init(object source, String member)
        {
            if (source is DataSet)
            {
                this._IsDataView = true;
                this._IsEnumerable = true;
                DataSet ds = (DataSet)source;
                // When member is null or names no table, the first table is used; Tables[0] throws
                // when the DataSet has no tables.
                if ((member != null) && (ds.Tables[member] != null))
                {
                    this._Source = ds.Tables[member].DefaultView;
                }
                else
                {
                    this._Source = ds.Tables[0].DefaultView;
                }
            }
            else if (source is DataTable)
            {
                this._IsDataView = true;
                this._IsEnumerable = true;
                DataTable tb = (DataTable)source;
                this._Source = tb.DefaultView;
            }
            else if (source is DataView)
            {
                this._IsDataView = true;
                this._IsEnumerable = true;
                this._Source = source;
            }
            else if (source is DataViewManager)
            {
                this._IsDataView = true;
                this._IsEnumerable = true;
                DataViewManager dvm = (DataViewManager)source;
                if ((member != null) && (dvm.DataSet.Tables[member] != null))
                {
                    // The view is created through the manager, so the manager's view settings
                    // apply instead of the table's DefaultView.
                    this._Source = dvm.CreateDataView(dvm.DataSet.Tables[member]);
                }
                else
                {
                    this._Source = dvm.CreateDataView(dvm.DataSet.Tables[0]);
                }
            }
            else if (source is IDataReader)
            {
                this._IsDataReader = true;
                this._Source = source;
            }
            else if (source is IListSource)
            {
                this._IsEnumerable = true;
                // GetList is called once, here, and that list is what gets enumerated.
                this._Source = ((IListSource)source).GetList();
            }
            else if (source is IList)
            {
                this._IsEnumerable = true;
                this._Source = source;
            }
            else if (source is IEnumerable)
            {
                this._IsEnumerable = true;
                this._Source = source;
            }
            else
            {
                throw new ArgumentException("No valid DataSource; object must be enumerable");
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Each call creates a new enumerator, but a data reader is forward-only, so
            // enumerating a reader source again continues from the reader's current position.
            return new LlDataSourceEnumerator(this);
        }

        #endregion
    }

    internal class LlDataSourceEnumerator : IEnumerator
    {
        private object _Source;
        private IEnumerator _Enumerator;
        private IDataReader _DataReader;
        private DataView _dv;
        /// <summary>
        /// Scratch row shaped like the reader's schema; GetCurrentRow overwrites and returns this
        /// same instance for every record.
        /// </summary>
        private DataRow _dr;

        public LlDataSourceEnumerator(LlDataSource parent)
        {
            this._Source = parent._Source;

            // For DataView sources this enumerator yields DataRowView objects, which GetCurrentRow
            // casts.
            if (parent._IsEnumerable)
            {
                this._Enumerator = ((IEnumerable)this._Source).GetEnumerator();
            }

            if (parent._IsDataReader)
            {
                this._DataReader = this._Source as IDataReader;

                // Builds a temporary table with one typed column per schema row so that _dr has
                // the reader's column layout; when the reader reports no schema, _dr stays null
                // and GetCurrentRow returns null for this reader.
                DataTable schemaTable = _DataReader.GetSchemaTable();
                using (DataTable dt = new DataTable())
                {
                    if (schemaTable != null)
                    {
                        foreach (DataRow dsrow in schemaTable.Rows)
                        {
                            DataColumn column = new DataColumn((String)dsrow["ColumnName"], (Type)dsrow["DataType"]);
                            dt.Columns.Add(column);
                        }
                        this._dr = dt.NewRow();
                    }
                }
            }
            else if (parent._IsDataView)
            {
                this._dv = this._Source as DataView;
            }
        }

        #region IEnumerator Members

        public object Current
        {
            get
            {
                if (this._Enumerator != null)
                {
                    // A new LlDataRecord is created on each read, so two reads give distinct
                    // wrappers over the same element.
                    return new LlDataRecord(_Enumerator.Current);
                }
                else if (this._DataReader != null)
                {
                    // The reader itself is wrapped rather than copied, so the record reflects
                    // whatever row the reader is on when the record is enumerated.
                    return new LlDataRecord(_DataReader);
                }
                return null;
            }
        }

        /// <summary>
        /// Returns a DataRow for the current position: for readers, the shared _dr filled from the
        /// current record; for views, the DataRow behind the current DataRowView; for other
        /// sources, null.
        /// </summary>
        public DataRow GetCurrentRow(bool isDesignMode)
        {
            DataRow ret = null;

            if (this._DataReader != null && _dr != null)
            {
                ret = this._dr;

                // get rid of an ADO.NET- Oledb/SQLClient provider problem at design time (not HasRows but a dr is returned)
                bool isEmpty = false;
                if (isDesignMode)
                {
                    // In design mode an empty OleDb or SQL Server reader marks the row empty, so
                    // _dr is returned without reading any field.
                    if (_Source is System.Data.OleDb.OleDbDataReader && !(_Source as System.Data.OleDb.OleDbDataReader).HasRows)
                        isEmpty = true;
                    if (_Source is System.Data.SqlClient.SqlDataReader && !(_Source as System.Data.SqlClient.SqlDataReader).HasRows)
                        isEmpty = true;
                }

                // Equivalent to !(isEmpty && isDesignMode); isEmpty is set only in design mode, so
                // this reduces to !isEmpty.
                if (!isEmpty || !isDesignMode)
                {
                    for (int n = 0; n < _DataReader.FieldCount; n++)
                    {
                        // Copies by ordinal, relying on _dr's columns being in the same order as
                        // the reader's fields.
                        ret[n] = this._DataReader.GetValue(n);
                    }
                }
            }
            else if (this._dv != null)
            {
                // An empty view in design mode yields a detached blank row that still has the
                // column structure. Otherwise the enumerator's current DataRowView supplies the
                // row, which requires MoveNext to have returned true.
                if ((this._dv.Count == 0) && isDesignMode)
                {
                    ret = this._dv.Table.NewRow();
                }
                else
                {
                    ret = ((DataRowView)this._Enumerator.Current).Row;
                }
            }
            return ret;
        }

        public bool MoveNext()
        {
            if (this._Enumerator != null)
            {
                // List-like sources advance their enumerator; readers advance with Read, which
                // returns false after the last row.
                return this._Enumerator.MoveNext();
            }
            else if (this._DataReader != null)
            {
                return this._DataReader.Read();
            }
            return false;
        }

        public void Reset()
        {
            // To start over, take a new enumerator from LlDataSource.GetEnumerator.
            throw new NotSupportedException("Reset is not supported...");
        }
        #endregion
    }

    internal class LlDataRecord : IEnumerable
    {
        internal object _Record;
        internal String _Prefix;

        public LlDataRecord(object record)
        {
            this._Record = record;
        }

        public IEnumerator GetEnumerator()
        {
            return new LlDataRecordEnumerator(this);
        }

        public String Prefix
        {
            get
            {
                // Computed on first access and cached: a row from table "Orders" gives "Orders.",
                // while non-row records and unnamed tables give an empty string.
                if (this._Prefix == null)
                {
                    DataRow dr = this._Record as DataRow;
                    if ((dr == null) && (this._Record is DataRowView))
                    {
                        dr = (this._Record as DataRowView).Row;
                    }
                    if ((dr != null) && (!String.IsNullOrEmpty(dr.Table.TableName)))
                    {
                        this._Prefix = dr.Table.TableName + ".";
                    }
                    else
                    {
                        this._Prefix = String.Empty;
                    }

                }
                return this._Prefix;
            }
        }

        /// <summary>
        /// Concatenates the parent rows over every parent relation of the row's table into one
        /// list, wrapped as an IList source of DataRow objects. Returns null when the table has no
        /// parent relations or the record is not a row.
        /// </summary>
        public LlDataSource GetParentRows()
        {
            if (this._Record is DataRowView || this._Record is DataRow)
            {
                DataRowView drv = null;
                DataRow dr = null;
                ArrayList ret = new ArrayList();
                if (this._Record is DataRowView)
                {
                    drv = (DataRowView)this._Record;
                    dr = drv.Row;
                }
                else
                {
                    dr = (DataRow)this._Record;
                }
                if (dr.Table.ParentRelations.Count > 0)
                {
                    foreach (DataRelation dc in dr.Table.ParentRelations)
                    {
                        ret.AddRange(dr.GetParentRows(dc));
                    }
                    return new LlDataSource(ret);
                }
                else
                {
                    return null; // no parent rows
                }
            }
            return null; // no DataRow
        }

        /// <summary>
        /// Works like GetParentRows over ChildRelations; a table that has relations but no matching
        /// rows yields an empty source rather than null.
        /// </summary>
        public LlDataSource GetChildRows()
        {
            DataRowView drv = null;
            DataRow dr = null;
            if (this._Record is DataRowView || this._Record is DataRow)
            {
                ArrayList ret = new ArrayList();
                if (this._Record is DataRowView)
                {
                    drv = (DataRowView)this._Record;
                    dr = drv.Row;
                }
                else
                {
                    dr = (DataRow)this._Record;
                }
                if (dr.Table.ChildRelations.Count > 0)
                {
                    foreach (DataRelation dc in dr.Table.ChildRelations)
                    {
                        ret.AddRange(dr.GetChildRows(dc));
                    }
                    return new LlDataSource(ret);
                }
                else
                {
                    return null; // no child rows
                }
            }
            return null; // no DataRow
        }
    }

    internal class LlDataRecordEnumerator : IEnumerator
    {
        private Hashtable _Items;
        private IEnumerator _Enumerator;

        public LlDataRecordEnumerator(LlDataRecord parent)
        {
            // Every value is captured in a Hashtable up front, so later changes to the row or
            // reader position do not affect the items. Hashtable order is not column order, and
            // Add throws on a duplicate name, such as a reader returning two columns named Id.
            this._Items = new Hashtable();

            object o = parent._Record;
            if (o is DataRow)
            {
                DataRow dr = (DataRow)o;
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    this._Items.Add(dc.ColumnName, dr[dc]);
                }
            }
            else if (o is DataRowView)
            {
                DataRowView drv = (DataRowView)o;
                foreach (DataColumn dc in drv.Row.Table.Columns)
                {
                    // Values are read through the view, so the view's row version is used.
                    this._Items.Add(dc.ColumnName, drv[dc.ColumnName]);
                }
            }
            else if (o is IDataReader)
            {
                IDataReader dr = (IDataReader)o;
                for (int n = 0; n < dr.FieldCount; n++)
                {
                    this._Items.Add(dr.GetName(n), dr.GetValue(n));
                }
            }
            else
            {
                // For other objects, readable public instance properties come first, then public
                // instance fields; indexers are skipped because reading them needs arguments.
                Type type = o.GetType();
                PropertyInfo[] pis = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                foreach (PropertyInfo pi in pis)
                {
                    if (pi.CanRead && (pi.GetIndexParameters().Length == 0))
                    {
                        this._Items.Add(pi.Name, pi.GetValue(o, null));
                    }
                }
                FieldInfo[] fis = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
                foreach (FieldInfo fi in fis)
                {
                    if (fi.IsPublic)
                    {
                        this._Items.Add(fi.Name, fi.GetValue(o));
                    }
                }
            }

            this._Enumerator = this._Items.GetEnumerator();
        }

        #region IEnumerator Members

        public object Current
        {
            get
            {
                // The cast to string holds because each key added by the constructor is a column,
                // field or member name.
                return new LlDataItem((DictionaryEntry)this._Enumerator.Current);
            }
        }

        public bool MoveNext()
        {
            return this._Enumerator.MoveNext();
        }

        public void Reset()
        {
            // Unlike LlDataSourceEnumerator, this enumerator supports Reset, which restarts over
            // the captured values.
            this._Enumerator.Reset();
        }

        #endregion
    }

    /// <summary>
    /// Read-only name/value pair; Value may be DBNull.Value for database nulls, or null for object
    /// members.
    /// </summary>
    internal class LlDataItem
    {
        private String _Name;
        private Object _Value;

        public LlDataItem(DictionaryEntry item)
        {
            this._Name = (string)item.Key;
            this._Value = item.Value;
        }

        public String Name
        {
            get { return this._Name; }
        }

        public Object Value
        {
            get { return this._Value; }
        }
    }

    /// <summary>
    /// Owns the DataSet that ReturnDatasetFromEnumInterface fills and returns; Dispose disposes
    /// that same instance, which the caller may still be holding.
    /// </summary>
    internal class GenericListHelper : IDisposable
    {
        private DataSet resultSet = null;
        private Boolean disposed = false;
        
        public GenericListHelper()
        {
            resultSet = new DataSet();
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        ~GenericListHelper()
        {
            Dispose(false);
        }

        /// <summary>
        /// When called from the finalizer (disposing false), nothing is released and disposed stays
        /// false.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(!this.disposed)
            {
                if(disposing)
                {
                    resultSet.Dispose();
                    this.disposed = true;
                }
            }
        }
        #endregion

        /// <summary>
        /// Fills the helper's own DataSet and returns it, so a second call on the same helper
        /// appends rows to the existing tables and continues their ids.
        /// </summary>
        public DataSet ReturnDatasetFromEnumInterface(System.Collections.IEnumerable baseInterface, Type targetType, string baseTableName)
        {
            AddDataTableFromObject(resultSet, baseInterface, targetType, baseTableName, 0, null);
            return resultSet;
        }

        // These types require handling by a second call to AddDataTableFromObject()
        // Note: Images need an additional check through typeof(...).IsAssignableFrom
        private static bool TypeNeedsSecondPass(Type t)
        {
            // && binds tighter than ||, so List<T> alone qualifies. Otherwise any class or
            // IEnumerable type qualifies, except string, arrays and Image types. So int, int?,
            // string and byte[] become columns, while a Customer class or a List<Order> member
            // becomes a child table.
            return t.IsGenericType && t.GetGenericTypeDefinition().Equals(typeof(List<>)) || 
                ((t.IsClass || t.GetInterface("IEnumerable") != null) && t != typeof(string) && t.IsArray == false && !typeof(System.Drawing.Image).IsAssignableFrom(t));
        }

        // foreignKeyID is the "id" of the parent record, and is used to populate the 
        // __LL__LinkID column of the child objects (that's how they are related).
        public void AddDataTableFromObject(DataSet dataSet, Object passedObj, Type targetType, String tableName, int foreignKeyID,  List<Type> visitedTypeStack)
        {
            // If targetType is not generic but its base type is, the base type's first generic
            // argument supplies the columns; for example, class OrderList : List<Order> gives
            // Order's columns.
            Type nonNullableTargetType = targetType;
            if (!targetType.IsGenericType && targetType.BaseType != null && targetType.BaseType.IsGenericType)
            {
                nonNullableTargetType = targetType.BaseType.GetGenericArguments()[0];
            }


            PropertyInfo[] properties = null;
            FieldInfo[] fields = null;
            if (visitedTypeStack == null)
            {
                visitedTypeStack = new List<Type>();
            }

            // Becomes the __LL__ID of the next row: 1 for a new table, or the existing row count +
            // 1, so ids stay unique within a table across recursive calls for different parents.
            Int32 objCount = 1;

            // The table is looked up in dataSet but created in resultSet; these are the same
            // object when the call starts from ReturnDatasetFromEnumInterface.
            DataTable dtable = dataSet.Tables[tableName];
            if (dtable != null)
            {
                    // An existing table keeps its columns; properties and fields stay null here
                    // and are resolved inside the loop.
                    objCount = dtable.Rows.Count + 1;
            }
            else
            {
                    if (string.IsNullOrEmpty(tableName))
                    {
                        // An empty name falls back to the CLR type name.
                        tableName = targetType.Name;
                    }
                
                    dtable = new DataTable(tableName);
                    resultSet.Tables.Add(dtable);
                    
                    // __LL__ID numbers the rows within this table; __LL__LinkID holds the parent
                    // row's __LL__ID, or 0 at the top level.
                    dtable.Columns.Add("__LL__ID", typeof(Int32));
                    dtable.Columns.Add("__LL__LinkID", typeof(Int32)); 

                    properties = nonNullableTargetType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    foreach (PropertyInfo pi in properties)
                    {
                        if (pi.CanRead && (pi.GetIndexParameters().Length == 0))
                        {
                            Type propType = pi.PropertyType;
                            if (!TypeNeedsSecondPass(propType))
                            {
                                // If it's a nullable type, get the underlying type and use that instead.
                                if (propType.IsGenericType && (propType.GetGenericTypeDefinition().Equals(typeof(Nullable<>))))
                                {
                                    // DataColumn does not accept Nullable<T>, so an int? member
                                    // becomes an Int32 column whose nulls are stored as DBNull.
                                    propType = propType.GetGenericArguments()[0];
                                }

                                dtable.Columns.Add(pi.Name, propType);
                            }
                        }
                    }
                    fields = nonNullableTargetType.GetFields(BindingFlags.Public | BindingFlags.Instance);
                    foreach (FieldInfo fi in fields)
                    {
                        Type fieldType = fi.FieldType;
                        // Filter out child collections and objects encapsulated within this type.
                        if (!TypeNeedsSecondPass(fieldType))
                        {
                            // If it's a nullable type, get the underlying type and use that instead.
                            if (fieldType.IsGenericType && (fieldType.GetGenericTypeDefinition().Equals(typeof(Nullable<>))))
                            {
                                fieldType = fieldType.GetGenericArguments()[0];
                            }

                            dtable.Columns.Add(fi.Name, fieldType);
                        }
                    }
            }

            Object value = null;
            object insertValue = null;

            IEnumerable dataIterableObject=null;

            if (passedObj != null)
            {
                // Only objects whose type or base type is generic are iterated as collections; a
                // non-generic IList such as ArrayList takes the IList branch below instead.
                if (passedObj.GetType().IsGenericType || passedObj.GetType().BaseType.IsGenericType)
                 dataIterableObject = passedObj as IEnumerable;
                else dataIterableObject = null;
            }

            else dataIterableObject = null;

            IEnumerator iEnumerator = dataIterableObject == null? null: dataIterableObject.GetEnumerator();

            if (iEnumerator != null) {
                // Positions on the first element; an empty collection drops the enumerator, so the
                // loop still writes one row in which only the id columns are set.
                iEnumerator.Reset();
                bool exists = iEnumerator.MoveNext();
                if (!exists) iEnumerator = null;
            }

            // Runs at least once, so a null or single object gives exactly one row and a non-empty
            // collection gives one row per element.
            do
            {
                bool needSecondPass = false;
                List<PropertyInfo> pendingProps = new List<PropertyInfo>();
                List<FieldInfo> pendingFields = new List<FieldInfo>();

                DataRow row = dtable.NewRow();
                row["__LL__ID"] = objCount;
                row["__LL__LinkID"] = foreignKeyID;

                if (iEnumerator != null)
                {
                    value = iEnumerator.Current;
                }
                else if (passedObj is System.Collections.IList)
                {
                    // Just collect the type members only.
                    value = null;
                    properties = targetType.GetProperties();
                }

                else
                {
                    value = passedObj;
                }

                // If this is an inherited class, the properties and fields will be those of the
                // derived type rather than the base type, therefore we need to get our
                // property and field values using the actual object type.  Also, if the
                // target type reflects a collection of objects (e.g. List<Foo>), we need
                // to use the type of the first item in the collection.  As an optimization,
                // we cache the properties and fields after the first iteration.
                if (properties == null)
                {
                    if (value != null)
                    {
                        // Taken from the first element's runtime type and reused for every later
                        // element of this call.
                        properties = value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

                    }
                    else
                    {
                        properties = targetType.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                    }
                }

                if (fields == null)
                {
                    if (value != null)
                    {
                        fields = value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
                    }
                    else
                    {
                        fields = targetType.GetFields(BindingFlags.Public | BindingFlags.Instance);
                    }
                }

                foreach (PropertyInfo pi in properties)
                {
                    
                    if (pi.CanRead && (pi.GetIndexParameters().Length == 0))
                    {
                        if (TypeNeedsSecondPass(pi.PropertyType))
                        {
                            pendingProps.Add(pi);
                            needSecondPass = true;
                        }
                        else
                        {
                            insertValue = (value != null) ? pi.GetValue(value, null) : null;
                            // Null member values are stored as DBNull.Value, the value DataRow
                            // uses for a missing value.
                            row[pi.Name] = (insertValue == null) ? DBNull.Value : insertValue;
                        }
                    }

                }
                foreach (FieldInfo fi in fields)
                {
                    if (TypeNeedsSecondPass(fi.FieldType))
                    {
                        pendingFields.Add(fi);
                        needSecondPass = true;
                    }
                    else
                    {
                        insertValue = (value != null) ? fi.GetValue(value) : null;
                        row[fi.Name] = (insertValue == null) ? DBNull.Value : insertValue;
                    }
                }

                // The parent row is added before recursing, so its __LL__ID exists before child
                // rows that refer to it are written.
                dtable.Rows.Add(row);

                if (needSecondPass)
                {
                    Type pType = null;
                    Type pElementType = null;
                    foreach (PropertyInfo pi in pendingProps)
                    {
                        pType = pi.PropertyType;
                        // For List<Order>, the element type Order drives the child table; for a
                        // non-generic class such as Customer, the member type itself is used.
                        pElementType = ((pType.IsGenericType) ? pType.GetGenericArguments()[0] : pType);
                        // visitedTypeStack holds the element types on the current recursion path.
                        // A type already on the path is skipped, so a Node with a List<Node>
                        // member does not recurse forever, but that nested member then gets no
                        // table.
                        if (visitedTypeStack.Contains(pElementType))
                        {
                            continue;
                        }
                        // Pushed before and popped after the call, so sibling members of the same
                        // type are still processed; only cycles along one path are blocked.
                        visitedTypeStack.Add(pElementType);
                        // The child table is named parent + "_" + member, for example
                        // Orders_Items, and each child row's __LL__LinkID is this row's objCount.
                        AddDataTableFromObject(dataSet, (value != null) ? pi.GetValue(value, null) : null, pElementType, tableName + "_" + pi.Name, objCount, visitedTypeStack);
                        visitedTypeStack.Remove(pElementType);

                        // objCount is 1 only for the first row of a table that was new, so each
                        // parent/child relation is added once; Orders with member Items gives
                        // "Orders2Items" from Orders.__LL__ID to Orders_Items.__LL__LinkID.
                        if (objCount == 1)
                        {
                            dataSet.Relations.Add(new DataRelation(tableName + "2" + pi.Name, dataSet.Tables[tableName].Columns["__LL__ID"], dataSet.Tables[tableName + "_" + pi.Name].Columns["__LL__LinkID"]));
                        }
                    }
                    foreach (FieldInfo fi in pendingFields)
                    {

                        pType = fi.FieldType;
                        pElementType = ((pType.IsGenericType) ? pType.GetGenericArguments()[0] : pType);
                        if (visitedTypeStack.Contains(pElementType))
                        {    // This gets rid of the recursion; however disables the relationship between tables A and inner tables A1, A2, ...
                            continue;
                        }
                        visitedTypeStack.Add(pElementType);
                        AddDataTableFromObject(dataSet, (value != null) ? fi.GetValue(value) : null,
                            pElementType, tableName + "_" + fi.Name, objCount, visitedTypeStack);
                        visitedTypeStack.Remove(pElementType);

                        if (objCount == 1)
                        {
                            dataSet.Relations.Add(new DataRelation(tableName + "2" + fi.Name,
                                dataSet.Tables[tableName].Columns["__LL__ID"], dataSet.Tables[tableName + "_" + fi.Name].Columns["__LL__LinkID"]));
                        }
                    }
                     
                }

                // Advances the id for the next element of this collection.
                objCount++;

            } while (iEnumerator != null && iEnumerator.MoveNext());
        }

    }
}
