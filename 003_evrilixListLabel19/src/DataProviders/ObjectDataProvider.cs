using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Exposes an enumeration of objects (an IEnumerable, IListSource or BindingSource) as tables.
    /// The public properties of the items become the columns of a table named after the item type
    /// (or the typed list's name); each enumerable property becomes a child table, named after the
    /// property, joined by the relation "Parent2Property". A child table asked for by name holds
    /// the children of all parent rows; asked for through a row, the children of that row.
    /// </summary>
    public sealed class ObjectDataProvider : IDataProvider
    {
        private IEnumerable _source;
        private bool _initialized = false;
        private List<ITable> _tables = new List<ITable>();
        private List<ITableRelation> _relations = new List<ITableRelation>();
        private Dictionary<string, PropertyDescriptor> _relationProperties = new Dictionary<string, PropertyDescriptor>();

        public ObjectDataProvider(object dataSource)
        {
            IListSource listSource = dataSource as IListSource;
            _source = listSource != null ? listSource.GetList() : (IEnumerable)dataSource;
        }

        /// <summary>
        /// Occurs for each enumerable property before it becomes a child table; set CancelRecursion
        /// to keep it out. PropertyPath runs from the root table, e.g. "Customer.Orders.Lines".
        /// </summary>
        public event EventHandler<HandleEnumerablePropertyEventArgs> HandleEnumerableProperty;

        /// <summary>
        /// Occurs before the children of an object are read from its enumerable property, so that
        /// content loaded on demand can be loaded.
        /// </summary>
        public event EventHandler<LoadDeferredContentEventArgs> LoadDeferredContent;

        /// <summary>
        /// Runs once, on first use; the tables are found from the types, not from the data.
        /// </summary>
        private void Init()
        {
            if (_initialized)
                return;
            _initialized = true;

            Type elementType = GetElementType(_source.GetType(), _source);
            ITypedList typedList = _source as ITypedList;
            string tableName = typedList != null ? typedList.GetListName(null) : null;
            if (string.IsNullOrEmpty(tableName))
                tableName = elementType.Name;
            PropertyDescriptorCollection properties = typedList != null ? typedList.GetItemProperties(null) : TypeDescriptor.GetProperties(elementType);
            AddTable(new ObjectTable(this, tableName, elementType, properties, _source), tableName);
        }

        /// <summary>
        /// A child table whose name a table of another item type already holds is named
        /// "Parent_Property". A name met again with the same item type, as in a type that
        /// contains a list of itself, is joined to the table already there, which ends the
        /// recursion.
        /// </summary>
        private void AddTable(ObjectTable table, string path)
        {
            _tables.Add(table);
            foreach (PropertyDescriptor property in table.Properties)
            {
                if (!IsEnumerable(property.PropertyType))
                    continue;

                string propertyPath = path + "." + property.Name;
                HandleEnumerablePropertyEventArgs e = new HandleEnumerablePropertyEventArgs(propertyPath, false);
                if (HandleEnumerableProperty != null)
                    HandleEnumerableProperty(this, e);
                if (e.CancelRecursion)
                    continue;

                Type childType = GetElementType(property.PropertyType, null);
                string childName = property.Name;
                ObjectTable existing = (ObjectTable)GetTable(childName);
                if (existing != null && existing.ElementType != childType)
                {
                    childName = table.TableName + "_" + property.Name;
                    existing = (ObjectTable)GetTable(childName);
                }

                string relationName = table.TableName + "2" + property.Name;
                _relations.Add(new DbCommandTableRelation(relationName, table.TableName, childName, string.Empty, string.Empty));
                _relationProperties.Add(relationName, property);

                if (existing == null)
                    AddTable(new ObjectTable(this, childName, childType, TypeDescriptor.GetProperties(childType), GetAllChildren(table, property)), propertyPath);
            }
        }

        private IEnumerable GetAllChildren(ObjectTable parent, PropertyDescriptor property)
        {
            foreach (object item in parent.Items)
            {
                IEnumerable children = GetChildren(item, property);
                if (children != null)
                {
                    foreach (object child in children)
                        yield return child;
                }
            }
        }

        private IEnumerable GetChildren(object item, PropertyDescriptor property)
        {
            if (LoadDeferredContent != null)
                LoadDeferredContent(this, new LoadDeferredContentEventArgs(item, property.Name));
            return property.GetValue(item) as IEnumerable;
        }

        /// <summary>
        /// The children of one object; a null collection gives an empty table.
        /// </summary>
        internal ITable GetChildTable(ITableRelation relation, object item)
        {
            PropertyDescriptor property;
            if (!_relationProperties.TryGetValue(relation.RelationName, out property))
                return null;

            ObjectTable schema = (ObjectTable)GetTable(relation.ChildTableName);
            IEnumerable children = item == null ? null : GetChildren(item, property);
            return new ObjectTable(this, schema.TableName, schema.ElementType, schema.Properties, children ?? new object[0]);
        }

        /// <summary>
        /// Strings and byte arrays are values, not lists.
        /// </summary>
        internal static bool IsEnumerable(Type type)
        {
            return type != typeof(string) && type != typeof(byte[]) && typeof(IEnumerable).IsAssignableFrom(type);
        }

        /// <summary>
        /// T of IEnumerable&lt;T&gt;; for an untyped list the type of its first item, else object.
        /// </summary>
        private static Type GetElementType(Type listType, IEnumerable list)
        {
            if (listType.IsArray)
                return listType.GetElementType();
            Type enumerable = listType.IsGenericType && listType.GetGenericTypeDefinition() == typeof(IEnumerable<>)
                ? listType
                : listType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            if (enumerable != null)
                return enumerable.GetGenericArguments()[0];
            if (list != null)
            {
                foreach (object item in list)
                {
                    if (item != null)
                        return item.GetType();
                }
            }
            return typeof(object);
        }

        #region IDataProvider Members

        public bool SupportsAnyBaseTable => false;

        public ReadOnlyCollection<ITable> Tables
        {
            get
            {
                Init();
                return _tables.AsReadOnly();
            }
        }

        public ReadOnlyCollection<ITableRelation> Relations
        {
            get
            {
                Init();
                return _relations.AsReadOnly();
            }
        }

        public ITable GetTable(string tableName)
        {
            Init();
            foreach (ITable table in _tables)
            {
                if (table.TableName == tableName)
                    return table;
            }
            return null;
        }

        public ITableRelation GetRelation(string relationName)
        {
            Init();
            foreach (ITableRelation relation in _relations)
            {
                if (relation.RelationName == relationName)
                    return relation;
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// A table over a sequence of objects. Sort and filter apply while the rows are read.
    /// </summary>
    internal class ObjectTable : ITable
    {
        private ObjectDataProvider _provider;
        private string _tableName;
        private string _sort;
        private string _filter;

        public ObjectTable(ObjectDataProvider provider, string tableName, Type elementType, PropertyDescriptorCollection properties, IEnumerable items)
        {
            _provider = provider;
            _tableName = tableName;
            ElementType = elementType;
            Properties = properties;
            Items = items;
        }

        internal ObjectDataProvider Provider { get { return _provider; } }

        internal Type ElementType { get; private set; }

        internal PropertyDescriptorCollection Properties { get; private set; }

        /// <summary>
        /// The objects, unsorted and unfiltered.
        /// </summary>
        internal IEnumerable Items { get; private set; }

        #region ITable Members

        public bool SupportsCount => Items is ICollection && string.IsNullOrEmpty(_filter);

        public bool SupportsSorting => true;

        public bool SupportsAdvancedSorting => false;

        public bool SupportsFiltering => true;

        /// <summary>
        /// Entries of <see cref="SortDescriptions"/>, several of them tab-separated; an empty one
        /// restores the original order.
        /// </summary>
        public void ApplySort(string sortDescription)
        {
            _sort = sortDescription;
        }

        /// <summary>
        /// A drilldown filter "col1\tcol2=value1\tvalue2" keeps the objects whose properties hold
        /// these values, compared as invariant strings; an empty filter keeps all objects.
        /// </summary>
        public void ApplyFilter(string filter)
        {
            _filter = filter;
        }

        public int Count => SupportsCount ? ((ICollection)Items).Count : GetItems().Count();

        public string TableName => _tableName;

        public IEnumerable<ITableRow> Rows
        {
            get
            {
                foreach (object item in GetItems())
                {
                    yield return new ObjectTableRow(this, item);
                }
            }
        }

        /// <summary>
        /// Two entries, "Name ASC" and "Name DESC", per column of a comparable type.
        /// </summary>
        public ReadOnlyCollection<string> SortDescriptions
        {
            get
            {
                List<string> sortOrders = new List<string>();
                foreach (PropertyDescriptor property in Properties)
                {
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    if (!ObjectDataProvider.IsEnumerable(type) && typeof(IComparable).IsAssignableFrom(type))
                    {
                        sortOrders.Add(property.Name + " ASC");
                        sortOrders.Add(property.Name + " DESC");
                    }
                }
                return sortOrders.AsReadOnly();
            }
        }

        /// <summary>
        /// A row without an object: the columns carry their types and null content.
        /// </summary>
        public ITableRow SchemaRow => new ObjectTableRow(this, null);

        #endregion

        private IEnumerable<object> GetItems()
        {
            IEnumerable<object> items = Items.Cast<object>();

            if (!string.IsNullOrEmpty(_filter))
            {
                int equals = _filter.IndexOf('=');
                string[] columns = _filter.Substring(0, equals).Split('\t');
                string[] values = _filter.Substring(equals + 1).Split('\t');
                for (int i = 0; i < columns.Length; i++)
                {
                    PropertyDescriptor property = Properties.Find(columns[i], false);
                    string value = values[i];
                    items = items.Where(item => property != null && Convert.ToString(property.GetValue(item), CultureInfo.InvariantCulture) == value);
                }
            }

            if (!string.IsNullOrEmpty(_sort))
            {
                IOrderedEnumerable<object> sorted = null;
                foreach (string part in _sort.Split('\t'))
                {
                    int blank = part.LastIndexOf(' ');
                    PropertyDescriptor property = Properties.Find(blank > 0 ? part.Substring(0, blank) : part, false);
                    if (property == null)
                        continue;
                    bool descending = blank > 0 && part.Substring(blank + 1) == "DESC";
                    Func<object, object> key = item => property.GetValue(item);
                    if (sorted == null)
                        sorted = descending ? items.OrderByDescending(key, Comparer<object>.Default) : items.OrderBy(key, Comparer<object>.Default);
                    else
                        sorted = descending ? sorted.ThenByDescending(key, Comparer<object>.Default) : sorted.ThenBy(key, Comparer<object>.Default);
                }
                if (sorted != null)
                    items = sorted;
            }
            return items;
        }
    }

    /// <summary>
    /// One object of an <see cref="ObjectTable"/>. Its columns are its non-enumerable properties,
    /// with the field type of a <see cref="FieldType"/> attribute where there is one.
    /// </summary>
    internal class ObjectTableRow : ITableRow
    {
        private ObjectTable _table;
        private object _item;

        public ObjectTableRow(ObjectTable table, object item)
        {
            _table = table;
            _item = item;
        }

        #region ITableRow Members

        /// <summary>
        /// The parent object is the row of the parent table being printed, so it is not asked for.
        /// </summary>
        public bool SupportsGetParentRow => false;

        public string TableName => _table.TableName;

        public ReadOnlyCollection<ITableColumn> Columns
        {
            get
            {
                List<ITableColumn> columns = new List<ITableColumn>();
                foreach (PropertyDescriptor property in _table.Properties)
                {
                    if (ObjectDataProvider.IsEnumerable(property.PropertyType))
                        continue;
                    FieldType fieldType = (FieldType)property.Attributes[typeof(FieldType)];
                    columns.Add(new ObjectTableColumn(property.Name, property.PropertyType, _item == null ? null : property.GetValue(_item),
                        fieldType == null ? LlFieldType.Unknown : fieldType.LlFieldType));
                }
                return columns.AsReadOnly();
            }
        }

        public ITable GetChildTable(ITableRelation relation)
        {
            return _table.Provider.GetChildTable(relation, _item);
        }

        public ITableRow GetParentRow(ITableRelation relation)
        {
            throw new NotSupportedException();
        }

        #endregion
    }

    internal class ObjectTableColumn : ITableColumn
    {
        public ObjectTableColumn(string columnName, Type dataType, object content, LlFieldType fieldType)
        {
            ColumnName = columnName;
            DataType = dataType;
            Content = content;
            FieldType = fieldType;
        }

        public string ColumnName { get; private set; }

        public Type DataType { get; private set; }

        public object Content { get; private set; }

        public LlFieldType FieldType { get; private set; }
    }
}
