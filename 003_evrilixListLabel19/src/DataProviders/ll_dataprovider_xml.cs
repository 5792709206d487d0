/*
 * Exposes an XML document as related tables for the data-provider interfaces. On the first read of
 * Tables or Relations, Init loads the document from the URI if no document was given. It then
 * walks the elements to decide which names become tables, which parent/child relations link them
 * and, when flattening, which rows fold their descendants into dotted column names. Each XmlTable
 * selects its rows relative to a stored navigator, XmlEnumerator numbers them from 1, and each
 * XmlTableRow builds its columns lazily, adds a synthetic ID column and opens child tables beneath
 * itself. Serialization stores only the source and the option flags, so the table model is rebuilt
 * after deserialization.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Permissions;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

namespace evrilix.ListLabel19.DataProviders
{
	#region Class XmlDataProvider
	/// <summary>
	/// Represents a flat data provider for XML documents. The XML document needs to be readable by .NET SOAP Serializer.
	/// </summary>
	/// <example>
	/// An example of the XML document that is be read by ll_dataprovider_xml
	/// <code>
	/// <![CDATA[
	/// <Root xmlns="">
	///     <Customer CustomerID="Customer 0" CompanyName="Company AABBB 0" CompanyTitle="Eigentmer" CompanyURL="/catalog/company/cust0.htm" WantsMailing="False" LastContact="2001-03-11T15:47:06.7202739Z" IsBankrupt="False" ShoppingCartTotal="78.5" Balance="121.79" />
	///     <Customer CustomerID="Customer 1" CompanyName="Company AABBB 1" CompanyTitle="Eigentmer" CompanyURL="/catalog/company/cust1.htm" WantsMailing="False" LastContact="2001-07-12T17:01:14.5015601Z" IsBankrupt="False" ShoppingCartTotal="137.375" Balance="190.664" />
	///     <Customer CustomerID="Customer 2" CompanyName="Company AABBB 2" CompanyTitle="Eigentmer" CompanyURL="/catalog/company/cust2.htm" WantsMailing="False" LastContact="2004-08-21T21:13:13.0622948Z" IsBankrupt="False" ShoppingCartTotal="201.23" Balance="255.533" />
	/// </Root>
	/// ]]>
	/// </code>
	/// </example>
	[Serializable]
	public sealed class XmlDataProvider : IDataProvider, ICanHandleUsedIdentifiers, ISerializable, IFileList
	{
		/// <summary>
		/// Navigator on the document's root node, captured by Init; ApplyFilter starts its descent
		/// from here.
		/// </summary>
		[NonSerialized]
		XPathNavigator _rootNavigator = null;
		/// <summary>
		/// Takes precedence over _uri when loading: Init reads the URI only while this is null.
		/// </summary>
		[NonSerialized]
		IXPathNavigable _document = null;
		/// <summary>
		/// Passed to the XmlExpressionCache created in Init; null when no resolver was given, and
		/// after deserialization, because the deserialization constructor does not restore it.
		/// </summary>
		[NonSerialized]
		IXmlNamespaceResolver _resolver;
		[NonSerialized]
		string _uri = null;
		/// <summary>
		/// Placed before each table name in the row-select expression built by
		/// XmlTable.GetEnumerator; empty or null means no prefix. It is not restored on
		/// deserialization.
		/// </summary>
		[NonSerialized]
		string _defaultNamespacePrefix;

		/// <summary>
		/// Set only at the end of Init; because it is not serialized, a deserialized provider
		/// rebuilds its tables on first use.
		/// </summary>
		[NonSerialized]
		bool _initialized = false;
		[NonSerialized]
		XmlColumnCache _columnCache = null;
		/// <summary>
		/// Names that BuildDom classified as structural, with their parent navigator and navigation
		/// ID; in FlattenStructure mode Init turns the remaining ones into tables whose rows are
		/// flattened.
		/// </summary>
		[NonSerialized]
		FlatItemList _flatItems;
		/// <summary>
		/// Names BuildDom has classified as database nodes; IsFlattable refuses to flatten any
		/// element with one of these names.
		/// </summary>
		[NonSerialized]
		List<string> _nonFlatItems;
		[NonSerialized]
		XmlExpressionCache _expressionCache;
		/// <summary>
		/// Name table of the document, used by XmlTableRow to compare column names as atomized
		/// references.
		/// </summary>
		[NonSerialized]
		XmlNameTable _nameTable = null;
		/// <summary>
		/// Column name used for an element's text content; defaults to "value" and is serialized.
		/// </summary>
		string _valueFieldName = "value";
		/// <summary>
		/// Filled during Init; GetTable scans it linearly by exact name.
		/// </summary>
		List<ITable> _tables = new List<ITable>();
		/// <summary>
		/// Relations named parent + "2" + child, added at most once per name by
		/// CheckAddTableAndRelation.
		/// </summary>
		List<ITableRelation> _relations = new List<ITableRelation>();

		/// <summary>
		/// These accessors return null until Init has run.
		/// </summary>
		internal XPathNavigator RootNavigator { get { return _rootNavigator; } }
		internal XmlColumnCache ColumnCache { get { return _columnCache; } }
		internal XmlExpressionCache ExpressionCache { get { return _expressionCache; } }
		internal XmlNameTable NameTable { get { return _nameTable; } }

		#region .ctors
		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDataProvider"/> class.
		/// </summary>
		/// <param name="uri">The URI to read from.</param>
		/// <param name="resolver">The namespace resolver.</param>
		/// <param name="defaultNamespacePrefix">The namespace prefix.</param>
		public XmlDataProvider(string uri, IXmlNamespaceResolver resolver, string defaultNamespacePrefix)
		{
			// Only stores the arguments; nothing is read until Tables or Relations triggers Init.
			_uri = uri;
			_document = null;
			_resolver = resolver;
			_defaultNamespacePrefix = defaultNamespacePrefix;
			ParseFirstElementOnly = false;
			FlattenStructure = false;
			FlattenNodesWithNoAttributes = false;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDataProvider"/> class.
		/// </summary>
		/// <param name="uri">The URI to read from.</param>
		/// <param name="resolver">The namespace resolver.</param>
		public XmlDataProvider(string uri, IXmlNamespaceResolver resolver)
			: this(uri, resolver, String.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDataProvider"/> class.
		/// </summary>
		/// <param name="uri">The URI to read from.</param>
		public XmlDataProvider(string uri)
			: this(uri, (IXmlNamespaceResolver)null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDataProvider"/> class.
		/// </summary>
		/// <param name="document">The data.</param>
		/// <param name="resolver">The namespace resolver.</param>
		/// <param name="defaultNamespacePrefix">The namespace prefix.</param>
		public XmlDataProvider(IXPathNavigable document, IXmlNamespaceResolver resolver, string defaultNamespacePrefix)
		{
			// Nothing is parsed here and Uri stays null, so this provider can be serialized only
			// if the document itself implements ISerializable.
			_document = document;
			ParseFirstElementOnly = false;
			FlattenStructure = false;
			FlattenNodesWithNoAttributes = false;
			_resolver = resolver;
			_defaultNamespacePrefix = defaultNamespacePrefix;
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDataProvider"/> class.
		/// </summary>
		/// <param name="document">The data.</param>
		/// <param name="resolver">The namespace resolver.</param>
		public XmlDataProvider(IXPathNavigable document, IXmlNamespaceResolver resolver)
			: this(document, resolver, String.Empty)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDataProvider"/> class.
		/// </summary>
		/// <param name="document">The data.</param>
		public XmlDataProvider(IXPathNavigable document)
			: this(document, (IXmlNamespaceResolver)null)
		{
		}

		internal IXmlNamespaceResolver Resolver { get { return _resolver; } }

		internal string DefaultNamespacePrefix { get { return _defaultNamespacePrefix; } }



		/// <summary>
		/// Requires Init to have run, because _flatItems is created there.
		/// </summary>
		internal bool ItemIsFlat(string itemName)
		{
			return _flatItems.ContainsItem(itemName);
		}


		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Without a URI the document object itself must be written, which needs it to be
			// ISerializable.
			if (_uri == null && !(_document is ISerializable))
			{
				throw new SerializationException("Serialization cannot be used for XmlDataProvider classes constructed from IXPathNavigable. " +
					"Use the string constructor overload for the XmlDataProvider or provide an object that also supports ISerializable.");
			}

			// Version 3 is the newest layout; the deserialization constructor reads the fields
			// added in versions 2 and 3 only when the stored version is at least that high.
			info.AddValue("XmlDataProvider.Version", 3);
			// The URI wins when both are set: the document is written only when no URI exists.
			info.AddValue("SerializationType", _uri == null ? (int)XmlDataProviderSerialization.Document : (int)XmlDataProviderSerialization.Uri);
			if (_uri == null)
				info.AddValue("Document", _document, typeof(IXPathNavigable));
			else
				info.AddValue("Uri", _uri);
			info.AddValue("ParseFirstElementOnly", ParseFirstElementOnly);
			info.AddValue("ValueFieldName", ValueFieldName);
			info.AddValue("FlattenStructure", FlattenStructure);
			info.AddValue("FlattenNodesWithNoAttributes", FlattenNodesWithNoAttributes);
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDataProvider"/> class.
		/// </summary>
		public XmlDataProvider()
		{
			// With neither Uri nor Document set, Init throws LL_NoData_Exception, so one of them
			// must be assigned before Tables or Relations is read.
			ParseFirstElementOnly = false;
			FlattenStructure = false;
			FlattenNodesWithNoAttributes = false;
		}

		/// <summary>
		/// Gets or sets the URI to read from.
		/// </summary>
		/// <value>The URI to read from.</value>
		public string Uri
		{
			get { return _uri; }
			// Read only by Init while Document is null, and Init runs once, so setting it after
			// the tables were built reloads nothing.
			set { _uri = value; }
		}

		/// <summary>
		/// Gets or sets the document to read from. This property must be set if <see cref="Uri"/> is not set.
		/// </summary>
		/// <value>The document to read from.</value>
		public IXPathNavigable Document
		{
			get { return _document; }
			set { _document = value; }
		}

		/// <summary>
		/// Reads the layout written by GetObjectData; fields absent from the stored version keep
		/// their defaults (false flags, "value" as value field name), and the resolver and
		/// namespace prefix stay null.
		/// </summary>
		private XmlDataProvider(SerializationInfo info, StreamingContext context)
		{
			if ((int)info.GetInt32("XmlDataProvider.Version") >= 1)
			{
				// An unknown SerializationType fails the whole deserialization instead of yielding
				// a provider with no source.
				switch (info.GetInt32("SerializationType"))
				{
				case (int)XmlDataProviderSerialization.Document:
					_document = (IXPathNavigable)info.GetValue("Document", typeof(IXPathNavigable));
					break;

				case (int)XmlDataProviderSerialization.Uri:
					_uri = info.GetString("Uri");
					break;

				default:
					throw new SerializationException("Invalid or unknown SerializationType value.");
				}
			
				ParseFirstElementOnly = info.GetBoolean("ParseFirstElementOnly");
				ValueFieldName = info.GetString("ValueFieldName");
			}
			if ((int)info.GetInt32("XmlDataProvider.Version") >= 2)
			{
				FlattenStructure = info.GetBoolean("FlattenStructure");
			}
			if ((int)info.GetInt32("XmlDataProvider.Version") >= 3)
			{
				FlattenNodesWithNoAttributes = info.GetBoolean("FlattenNodesWithNoAttributes");
			}
		}

		/// <summary>
		/// Reports whether an element carries attributes that should become data. It counts
		/// attributes but stops at two; when lltype is the only attribute it returns false and,
		/// unless ignoreFieldTypeParsing is set, parses that attribute into fieldType. E.g.
		/// &lt;Customer ID="1"/&gt; yields true, an element with lltype alone yields false, and
		/// lltype beside another attribute yields true with fieldType untouched.
		/// </summary>
		internal static bool HasAttributes(XPathNavigator item, ref LlFieldType fieldType, bool ignoreFieldTypeParsing)
		{
			bool result = true;

			// we are only intereted at dealing with flat items, i.e. item with one or zero attributes and no child elements.
			if (item.HasAttributes)
			{
				int count = 0;
				XPathNavigator nav = item.Clone();
				nav.MoveToFirstAttribute();
				// The loop runs at most twice: two attributes are enough to know that lltype is
				// not alone.
				do
				{
					count++;
				} while (count <= 1 && nav.MoveToNextAttribute());

				string typeAttr = item.GetAttribute("lltype", String.Empty);

				if (count == 1 && !String.IsNullOrEmpty(typeAttr))
				{
					result = false;
					if (!ignoreFieldTypeParsing)
					{
						try
						{
							// An lltype value naming no LlFieldType member (matching is
							// case-sensitive) falls back to Unknown instead of throwing.
							fieldType = (LlFieldType)Enum.Parse(typeof(LlFieldType), typeAttr.ToString());
						}
						catch (ArgumentNullException)
						{
							fieldType = LlFieldType.Unknown;
						}
						catch (ArgumentException)
						{
							fieldType = LlFieldType.Unknown;
						}
					}									
				}
			}
			else
				result = false;

			return result;
		}

		/// <summary>
		/// Builds the table model once; Tables and Relations call it before answering, and
		/// _initialized is only set after the walk has finished.
		/// </summary>
		private void Init()
		{
			if (_initialized)
				return;

			if (_document == null)  // no 'Document' but 'Uri' set?
			{
				if (!String.IsNullOrEmpty(_uri))
				{
					// The reader parses DTDs but has no XmlResolver, so external DTDs and entities
					// are not fetched.
					XmlReaderSettings settings = new XmlReaderSettings();
					settings.DtdProcessing = DtdProcessing.Parse;
					settings.XmlResolver = null;
					using (XmlReader reader = XmlReader.Create(_uri, settings))
					{
						_document = new XPathDocument(reader);
					}
				}
				else
				{
					throw new LL_NoData_Exception("Pass either a valid uri or a valid document");
				}
			}

			_columnCache = new XmlColumnCache(this);
			_expressionCache = new XmlExpressionCache(_resolver);
			_flatItems = new FlatItemList();
			_nonFlatItems = new List<string>();
			// The root navigator is cloned before moving, so it stays on the document root while
			// nav moves to the first top-level child, which BuildDom takes with navigation ID "1".
			XPathNavigator nav = _document.CreateNavigator();
			_nameTable = nav.NameTable;
			nav.MoveToRoot();
			_rootNavigator = nav.Clone();
			nav.MoveToFirstChild();
			BuildDom(nav, _rootNavigator, "1");
			// Flat items become tables only after the whole walk, once BuildDom has removed every
			// name that turned out to be a database node.
			if (FlattenStructure)
			{
				foreach (FlatItem fi in _flatItems)
				{
					CheckAddTableAndRelation(fi.TableName, fi.ParentItem, fi.NavigationId);
				}
			}
			_initialized = true;
		}

		/// <summary>
		/// Gets or sets if only the first element should be parsed.
		/// </summary>
		public bool ParseFirstElementOnly { get; set; }

		/// <summary>
		/// Flattens the structure.
		/// </summary>
		public bool FlattenStructure { get; set; }

		/// <summary>
		/// Flattens the nodes with no attributes.
		/// </summary>
		public bool FlattenNodesWithNoAttributes { get; set; }
		
		/// <summary>
		/// Gets or sets name of the value field for tables of 'flat structure'.
		/// </summary>
		/// <value></value>
		public string ValueFieldName
		{
			get { return _valueFieldName; }
			set { _valueFieldName = value; }
		}

		/// <summary>
		/// Registers a table for tableName under parentItem if none exists yet; otherwise, unless
		/// ParseFirstElementOnly is set, runs InitColumns on every row of this further occurrence
		/// through a throwaway table. Then it adds the relation from the parent table. A parent
		/// that is the document root yields no parent table and no relation.
		/// </summary>
		private void CheckAddTableAndRelation(string tableName, XPathNavigator parentItem, string navigationId)
		{
			bool isRoot = parentItem.NodeType == XPathNodeType.Root;

			string parentTableName = isRoot ? String.Empty : parentItem.Name;

			if (((IDataProvider)this).GetTable(tableName) == null)
			{
				XmlTable parentTable = isRoot ? null : ((IDataProvider)this).GetTable(parentTableName) as XmlTable;
				// When flattening, the direct parent may have no table of its own, so the nearest
				// ancestor that has one becomes the parent and lends its name to the relation;
				// e.g. for Customer/Address/Order with no Address table, Order is linked as
				// Customer2Order.
				if (parentTable == null && !isRoot && FlattenStructure)
				{
					XPathNavigator upperParent = parentItem.Clone();
					while (upperParent.MoveToParent() && parentTable == null)
					{
						parentTable = ((IDataProvider)this).GetTable(upperParent.Name) as XmlTable;
						if (parentTable != null)
						{
							parentTableName = upperParent.Name;
							break;
						}
					}
				}
				XmlTable table = new XmlTable(this, parentItem, tableName, navigationId, parentTable);
				// The parent is set in order to be able to access the parentitem/table
				// if a nested table gets filtered while browsing the dataset. Normally,
				// the parent is accessed through the GetParentRow, which doesn't make
				// sense in this case.
				_tables.Add(table);
			}
			else if (!ParseFirstElementOnly)
			{
				// The extra table is not stored; it exists only so this occurrence's rows run
				// InitColumns.
				XmlTable table2 = new XmlTable(this, parentItem, tableName, navigationId, parentTableName.Length == 0 ? null : ((IDataProvider)this).GetTable(parentTableName) as XmlTable);
				foreach (ITableRow row in table2)
					((XmlTableRow)row).InitColumns();
			}

			if (!String.IsNullOrEmpty(parentTableName))
			{
				// E.g. parent Customer and child Order give the relation name Customer2Order.
				string relationName = parentTableName + "2" + tableName;
				if (((IDataProvider)this).GetRelation(relationName) == null)
					_relations.Add(new XmlTableRelation(parentTableName, tableName, relationName));
			}
		}

		/// <summary>
		/// Decides whether an element may be folded into its parent's row. The result is false when
		/// FlattenStructure is off or the name is already a database node, and true for
		/// non-elements and for childless elements. Otherwise the first child is examined, plus
		/// each next sibling when checkForFollowingNodes is set; a sibling with the same name means
		/// repeating rows and so false.
		/// </summary>
		internal bool IsFlattable(XPathNavigator item, bool checkForFollowingNodes, string navigationId)
		{
			if (!FlattenStructure)
				return false;

			if (_nonFlatItems.Contains(item.Name))
				return false;

			if (item.NodeType != XPathNodeType.Element)
				return true;

			XPathNavigator nav = item.Clone();

			if (checkForFollowingNodes)
			{
				if (nav.MoveToNext())
				{
					if (nav.Name == item.Name)
						return false;
					// A sibling that cannot be flattened is walked by BuildDom right here, under
					// this item's parent, so its tables exist; the result for this item is then
					// decided by its own children.
					if (!IsFlattable(nav, true, navigationId))
					{
						// we must find out if one of the descendants is something real (e.g. element with attributes)
						XPathNavigator parent = item.Clone();
						parent.MoveToParent();
						BuildDom(nav, parent, navigationId + ".1");
					}
					else
						return true;
				}
				// Re-cloned because MoveToNext above may have moved nav off the item.
				nav = item.Clone();
			}
			if (!item.HasChildren)
				return true;
			if (!nav.MoveToFirstChild())
				return true;
			return IsFlattable(nav, true, navigationId);
		}

		/// <summary>
		/// Walks element nodes and classifies each as structural (a flat item) or database (may get
		/// a table). An element gets a table when its first non-comment child is an element, when
		/// it has real attributes, or when its next sibling has the same name. Only at the top
		/// level, where the parent is the root node, does the loop move on to following siblings;
		/// deeper levels are iterated by the caller, and every child of one element gets the same
		/// ID, the parent's plus ".1".
		/// </summary>
		private void BuildDom(XPathNavigator item, XPathNavigator parentItem, string navigationId)
		{
			do
			{
				string itemName = item.Name;

				if (item.NodeType == XPathNodeType.Element)
				{
					bool isFlattable = IsFlattable(item, false, navigationId);

					// GetNodeType handlers may override the default, which is Structural only for
					// elements IsFlattable accepts.
					NodeType nodeType = OnGetNodeType(item, isFlattable ? NodeType.Structural : NodeType.Database);

					if (nodeType == NodeType.Structural)
					{
						_flatItems.AddItem(itemName, parentItem, navigationId);
						// continue jumps to the loop condition, so a structural element at the top
						// level moves on to its next sibling and its children are not walked.
						continue;
					}
					// A name seen once as a database node is dropped from the flat list entirely
					// and recorded, so IsFlattable later rejects every element with that name.
					while (_flatItems.ContainsItem(itemName))
					{
						_flatItems.RemoveItem(itemName);
					}
					_nonFlatItems.Add(itemName);
					LlFieldType fieldType = LlFieldType.Unknown;
					if (item.HasChildren)
					{
						XPathNavigator child = item.Clone();
						child.MoveToFirstChild();

						// skip comments.
						while (child.NodeType == XPathNodeType.Comment)
						{
							if (!child.MoveToNext())
								break;
						}

						// Field types are ignored here; only the presence of real attributes
						// matters.
						bool isFlat = child.NodeType == XPathNodeType.Element || HasAttributes(item, ref fieldType, true);

						if (!isFlat)
						{
							XPathNavigator nav = item.Clone();
							if (nav.MoveToNext())
							{
								isFlat = nav.Name == item.Name;
							}
						}

						if (isFlat)
						{
							CheckAddTableAndRelation(itemName, parentItem, navigationId);
							do
							{
								// Children are walked with this item as parent; non-element
								// children are skipped by the NodeType check in the recursive
								// call.
								BuildDom(child.Clone(), item, navigationId + ".1");
							}
							while (child.MoveToNext());
						}
					}
					else if (HasAttributes(item, ref fieldType, true))
						CheckAddTableAndRelation(itemName, parentItem, navigationId);
				}

			}
			while (parentItem.NodeType == XPathNodeType.Root && item.MoveToNext());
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
				// Init runs at most once, so later reads return views of the same lists.
				Init();
				return _tables.AsReadOnly(); 
			}
		}

		ReadOnlyCollection<ITableRelation> IDataProvider.Relations
		{
			get 
			{
				Init();
				return _relations.AsReadOnly();
			}
		}

		/// <summary>
		/// Linear lookup by exact name returning the first match. It does not call Init, because
		/// CheckAddTableAndRelation uses it while Init is still running, so before Init it finds
		/// nothing.
		/// </summary>
		ITable IDataProvider.GetTable(string tableName)
		{
			foreach (ITable t in _tables)
			{
				if (t.TableName == tableName)
					return t;
			}
			return null;
		}

		ITableRelation IDataProvider.GetRelation(string relationName)
		{
			foreach (ITableRelation tr in _relations)
			{
				if (tr.RelationName == relationName)
					return tr;
			}
			return null;
		}

		#endregion

		/// <summary>
		/// Occurs before a table row is parsed using default processing.
		/// </summary>
		public event EventHandler<PreParseXPathNavigatorEventArgs> PreParseXPathNavigator;

		/// <summary>
		/// Returns true when a handler asked to skip default processing, and only then overwrites
		/// parsedType and parsedContent; with several handlers, the shared event args carry the
		/// last handler's choice.
		/// </summary>
		internal bool OnPreParseXPathNavigator(XPathNavigator navigator, ref Type parsedType, ref object parsedContent)
		{
			if (PreParseXPathNavigator != null)
			{
				PreParseXPathNavigatorEventArgs e = new PreParseXPathNavigatorEventArgs(navigator);
				PreParseXPathNavigator(this, e);
				if (e.SkipDefaultProcessing)
				{
					parsedType = e.ParsedType;
					parsedContent = e.ParsedContent;
				}
				return e.SkipDefaultProcessing;
			}
			return false;
		}

		/// <summary>
		/// Occurs when the provider tries to determine the node type (data row or structural) for a table row.
		/// Assign the NodeType value of the event args to override the default node detection.
		/// </summary>
		public event EventHandler<GetNodeTypeEventArgs> GetNodeType;

		/// <summary>
		/// Without handlers the default is returned; with handlers, whatever NodeType the event
		/// args hold after they ran.
		/// </summary>
		internal NodeType OnGetNodeType(XPathNavigator node, NodeType defaultNodeType)
		{
			if (this.GetNodeType != null)
			{
				GetNodeTypeEventArgs e = new GetNodeTypeEventArgs(node, defaultNodeType);
				this.GetNodeType(this, e);
				return e.NodeType;
			}
			return defaultNodeType;
		}

		/// <summary>
		/// Hands each already built table the identifiers that belong to it, without calling Init.
		/// Tables created later, such as those from GetChildTable, keep a null list and so take
		/// every column.
		/// </summary>
		void ICanHandleUsedIdentifiers.SetUsedIdentifiers(ReadOnlyCollection<string> identifiers)
		{
			UsedIdentifierHelper helper = new UsedIdentifierHelper(identifiers);
			foreach (ITable table in _tables)
			{
				ReadOnlyCollection<string> ids = helper.GetIdentifiersForTable(table.TableName);
				if (ids.Count > 0)
				{
					((XmlTable)table).SetUsedIdentifiers(ids);
				}
			}
		}

		/// <summary>
		/// Returns null rather than an empty list when the provider has no URI, e.g. when it was
		/// built from a document.
		/// </summary>
		public ReadOnlyCollection<string> GetFileList()
		{
			if (this.Uri == null)
				return null;
			return new List<string> { this.Uri }.AsReadOnly();
		}

		/// <summary>
		/// Only the first entry is used; an empty list makes the indexer throw.
		/// </summary>
		public void SetFileList(ReadOnlyCollection<string> fileList)
		{
			this.Uri = fileList[0];
		}
	}
	#endregion
	#region XmlTableRelation
	/// <summary>
	/// Links two tables by name; both sides use XmlTableRow's synthetic ID column as their key
	/// column.
	/// </summary>
	internal class XmlTableRelation : ITableRelation
	{
		public XmlTableRelation(string parentTableName, string childTableName, string relationName)
		{
			ParentTableName = parentTableName;
			ChildTableName = childTableName;
			RelationName = relationName;
			ParentColumnName = XmlTableRow.IDColumnName;
			ChildColumnName = XmlTableRow.IDColumnName;
		}

		#region ITableRelation Members

		public string RelationName
		{
			get;
			set;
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
			get;
			set;
		}

		public string ChildTableName
		{
			get;
			set;
		}
		#endregion
	}
	#endregion
	#region XmlTable
	/// <summary>
	/// One table of the provider: a stored navigator plus a table name, whose rows are that
	/// navigator's children named tableName. The parent table and navigation ID let ApplyFilter
	/// re-locate the navigator from the document root and let rows build their ID values.
	/// </summary>
	internal class XmlTable : ITable, IEnumerable<ITableRow>, ICanHandleUsedIdentifiers
	{
		XPathNavigator _item;
		XPathNavigator _itemBackup;
		XmlDataProvider _provider;
		string _tableName;
		XmlTable _parentTable;
		string _navigationId;
		string _navigationIdBackup;

		internal XmlTable ParentTable { get { return _parentTable; } }
		internal string NavigationId { get { return _navigationId; } }

		private ReadOnlyCollection<string> _usedIdentifiers;

		public XmlTable(XmlDataProvider provider, XPathNavigator item, string tableName, string navigationId, XmlTable parentTable)
		{
			// Cloned, so later moves of the caller's navigator do not shift this table.
			_item = item.Clone();
			_tableName = tableName;
			_provider = provider;
			_navigationId = navigationId;
			_parentTable = parentTable;
		}

		#region ITable Members

		public bool SupportsCount {  get { return false; } }

		public bool SupportsSorting { get { return false; } }

		public bool SupportsAdvancedSorting { get { return false; } }

		/// <summary>
		/// Filtering works only in the form handled by ApplyFilter, which positions the table under
		/// one parent row rather than testing each row.
		/// </summary>
		public bool SupportsFiltering { get { return true; } }

		public void ApplySort(string sortDescription)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Positions the table under the parent row whose ID follows '='; an empty filter restores
		/// the navigator and navigation ID saved by the last non-empty filter.
		/// </summary>
		public void ApplyFilter(string filter)
		{
			if (String.IsNullOrEmpty(filter))
			{
				if (_itemBackup != null)
				{
					_item = _itemBackup;
				}
				if (!String.IsNullOrEmpty(_navigationIdBackup))
				{
					_navigationId = _navigationIdBackup;
				}
				return;
			}

			// E.g. for table Order below Customer below Root, the value 1.1.3 gives ids 1, 1, 3
			// and names Root, Customer, Order. The first Root under the document root is chosen,
			// then the third Customer under it; Order rows are then read below that Customer, with
			// 1.1.3 as the new navigation ID.
			string navId = filter.Split('=')[1];
			string[] ids = navId.Split('.');
			ArrayList tabs = new ArrayList();
			// Names are collected from the outermost parent down to this table, matching the order
			// of the ID parts after the leading one.
			tabs.Insert(0, _tableName);
			for (XmlTable tab = _parentTable; tab != null; tab = tab.ParentTable)
			{
				tabs.Insert(0, tab.TableName);
			}
			string[] itemNames = (string[])tabs.ToArray(typeof(string));

			_itemBackup = _item.Clone();
			_navigationIdBackup = _navigationId;





			XPathNavigator navTmp = _provider.RootNavigator;
			// The last name is this table itself, so the loop stops one short. An XPath iterator
			// starts before its first node, so moving it n times lands on the n-th match, matching
			// XmlEnumerator's 1-based record numbers.
			for (int i = 0; i < itemNames.GetUpperBound(0); i++)
			{
				XPathNodeIterator iter = navTmp.Select("./" + itemNames[i]);
				for (int j = 0; j < Convert.ToInt32(ids[i + 1]); j++)
					iter.MoveNext();
				navTmp = iter.Current;
			}

			_navigationId = navId;
			_item = navTmp;
		}

		public int Count
		{
			get { throw new NotSupportedException(); }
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
			get { throw new NotSupportedException(); }
		}

		public ITableRow SchemaRow
		{
			get { throw new NotSupportedException(); }
		}

		#endregion

		#region IEnumerable<ITableRow> Member

		/// <summary>
		/// Rows are the stored navigator's children named tableName, prefixed when a default
		/// namespace prefix is set: e.g. ./Customer, or ./p:Customer for prefix p. The expression
		/// object comes from the provider's expression cache.
		/// </summary>
		public IEnumerator<ITableRow> GetEnumerator()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("./");
			if (!String.IsNullOrEmpty(_provider.DefaultNamespacePrefix))
			{
				sb.Append(_provider.DefaultNamespacePrefix);
				sb.Append(":");
			}
			sb.Append(_tableName);
			string expr = sb.ToString();
			return new XmlEnumerator(_provider, _item.Select(_provider.ExpressionCache.GetExpression(expr)), this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion

		internal ReadOnlyCollection<string> UsedIdentifiers { get { return _usedIdentifiers; } }

		/// <summary>
		/// A null list means every column is included.
		/// </summary>
		public void SetUsedIdentifiers(ReadOnlyCollection<string> identifiers)
		{
			_usedIdentifiers = identifiers;
		}
	}
	#endregion
	#region XmlEnumerator
	/// <summary>
	/// Adapts an XPath node iterator to table rows, creating a new XmlTableRow on each Current read
	/// and numbering rows from 1.
	/// </summary>
	internal class XmlEnumerator : IEnumerator<ITableRow>
	{
		XPathNodeIterator _iter;
		XmlTable _table;
		XmlDataProvider _provider;
		int _currentRecord;

		public XmlEnumerator(XmlDataProvider provider, XPathNodeIterator iter, XmlTable table)
		{
			// Cloned so enumerating does not advance the iterator passed in.
			_iter = iter.Clone();
			_table = table;
			_provider = provider;
		}

		#region IEnumerator<ITableRow> Member

		public ITableRow Current
		{
			// Each read builds a fresh row object, so columns built on one instance are not reused
			// by the next read of the same position.
			get { return new XmlTableRow(_provider, _iter.Current, _table, _currentRecord); }
		}

		#endregion

		#region IDisposable Member

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~XmlEnumerator()
		{
			Dispose(false);
		}

		/// <summary>
		/// No resources are held; Dispose and the finalizer only follow the dispose pattern.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion

		#region IEnumerator Member

		object IEnumerator.Current
		{
			get { return Current; }
		}

		public bool MoveNext()
		{
			// Incremented before moving, so the first row gets record 1; after the last row it is
			// incremented once more while MoveNext returns false.
			_currentRecord++;
			return _iter.MoveNext();
		}

		public void Reset()
		{
			throw new NotSupportedException();
		}

		#endregion
	}
	#endregion
	#region XmlTableRow
	/// <summary>
	/// One row of an XmlTable, backed by a navigator on its element; columns are built on first
	/// access to Columns, or earlier when the provider calls InitColumns, and always include the ID
	/// column.
	/// </summary>
	internal class XmlTableRow : ITableRow
	{
		/// <summary>
		/// Column holding the row's navigation ID plus its record number, e.g. 1.1.3; relations
		/// name it as the key on both sides.
		/// </summary>
		internal const string IDColumnName = "__LL__ID";

		XPathNavigator _item;
		XmlDataProvider _provider;
		XmlTable _table;
		int _record;
		List<ITableColumn> _columns;

		public XmlTableRow(XmlDataProvider provider, XPathNavigator item, XmlTable table, int record)
		{
			_item = item.Clone();
			_provider = provider;
			_table = table;
			_record = record;
		}

		#region ITableRow Members

		public bool SupportsGetParentRow
		{
			get { return false; }
		}

		public string TableName
		{
			get { return _table.TableName; }
		}

		/// <summary>
		/// Folds an element and its non-table descendants into dotted column names. Attributes
		/// become path.name columns, and child elements without a table of their own recurse with
		/// the extended path. Text becomes a path.value column, or just the path when the element
		/// has no real attributes and FlattenNodesWithNoAttributes is set; e.g. a Customer row with
		/// &lt;Name&gt;X&lt;/Name&gt; yields Name.value, or Name with that option.
		/// </summary>
		internal void PassFlattenedNode(XPathNavigator navigator, string tableName, string path)
		{
			LlFieldType fieldType = LlFieldType.Unknown;
			bool hasAttributes = XmlDataProvider.HasAttributes(navigator, ref fieldType, false);
			if (hasAttributes)
			{
				XPathNavigator childNav = navigator.Clone();
				childNav.MoveToFirstAttribute();
				do
				{
					string fieldPath = String.IsNullOrEmpty(path) ? childNav.Name : path + "." + childNav.Name;
					if (_table.UsedIdentifiers == null || _table.UsedIdentifiers.Contains(fieldPath))
					{
						_columns.Add(new XmlTableColumn(_provider, tableName, fieldPath, childNav, fieldType));
					}
				} while (childNav.MoveToNextAttribute());
			}
			if (navigator.HasChildren)
			{
				XPathNavigator childNav = navigator.Clone();
				childNav.MoveToFirstChild();
				do
				{
					if (childNav.NodeType == XPathNodeType.Element)
					{
						if (((IDataProvider)_provider).GetTable(childNav.Name) == null)		// no table (means this is the parent table)
						{
							string fieldPath = String.IsNullOrEmpty(path) ? childNav.Name : path + "." + childNav.Name;
							PassFlattenedNode(childNav, tableName, fieldPath);
						}
					}
					else if (childNav.NodeType == XPathNodeType.Text)
					{
						string fieldPath = String.Empty;
						if (!hasAttributes && _provider.FlattenNodesWithNoAttributes)
						{
							fieldPath = String.IsNullOrEmpty(path) ? navigator.Name : path;
						}
						else
						{
							fieldPath = String.IsNullOrEmpty(path) ? _provider.ValueFieldName : path + "." + _provider.ValueFieldName;
						}
						if (_table.UsedIdentifiers == null || _table.UsedIdentifiers.Contains(fieldPath))
						{
							_columns.Add(new XmlTableColumn(_provider, tableName, fieldPath, childNav, fieldType));
						}
					}
				}
				while (childNav.MoveToNext());
			}
		}

		/// <summary>
		/// Builds the column list. Flattened rows go through PassFlattenedNode; otherwise real
		/// attributes, text-only or empty child elements without real attributes, and direct text
		/// become columns, each filtered by the table's used identifiers. The ID column is always
		/// added, and missing names known to the column cache are appended with DBNull values.
		/// </summary>
		internal void InitColumns()
		{
			string tableName = TableName;
			_columns = new List<ITableColumn>();
			XPathNavigator childNav = _item.Clone();
			if (_provider.ItemIsFlat(childNav.Name))
			{
				PassFlattenedNode(childNav, tableName, String.Empty);
			}
			else
			{
				LlFieldType fieldType = LlFieldType.Unknown;
				if (XmlDataProvider.HasAttributes(_item, ref fieldType, false))
				{
					XPathNavigator attNav = _item.Clone();
					attNav.MoveToFirstAttribute();
					do
					{
						if (_table.UsedIdentifiers == null || _table.UsedIdentifiers.Contains(attNav.Name))
						{
							_columns.Add(new XmlTableColumn(_provider, tableName, attNav, fieldType));
						}
					}
					while (attNav.MoveToNextAttribute());
				}
				if (childNav.HasChildren)
				{
					childNav.MoveToFirstChild();
					do
					{
						// Reset per child, so each simple child element is typed by its own lltype
						// attribute.
						fieldType = LlFieldType.Unknown;
						// Child elements with real attributes are skipped here; they were
						// registered as tables of their own.
						if (childNav.NodeType == XPathNodeType.Element && !XmlDataProvider.HasAttributes(childNav, ref fieldType, false))
						{
							XPathNavigator subItem = childNav.Clone();
							if (subItem.HasChildren)
							{
								subItem.MoveToFirstChild();
								// A child whose first node is not an element becomes a column
								// named after the child; a child starting with an element is left
								// out.
								if (subItem.NodeType != XPathNodeType.Element && (_table.UsedIdentifiers == null || _table.UsedIdentifiers.Contains(childNav.Name)))
								{
									_columns.Add(new XmlTableColumn(_provider, tableName, childNav, fieldType));
								}
							}
							else if (_table.UsedIdentifiers == null || _table.UsedIdentifiers.Contains(childNav.Name))
							{
								// An empty child element still yields a column, built through the
								// name-and-navigator overload.
								_columns.Add(new XmlTableColumn(_provider, tableName, childNav.Name, childNav));
							}
						}
						else if (childNav.NodeType == XPathNodeType.Text)
						{
							if (_table.UsedIdentifiers == null || _table.UsedIdentifiers.Contains(_provider.ValueFieldName))
							{
								_columns.Add(new XmlTableColumn(_provider, tableName, childNav, fieldType));
							}	
						}
					}
					while (childNav.MoveToNext());
				}
			}


			// E.g. navigation ID 1.1 and record 3 give 1.1.3; GetChildTable uses the same string
			// as navigation ID for child tables.
			StringBuilder sb = new StringBuilder();
			sb.Append(_table.NavigationId);
			sb.Append('.');
			sb.Append(_record);

			_columns.Add(new XmlTableColumn(_provider, tableName, XmlTableRow.IDColumnName, typeof(string), sb.ToString()));


			// When the cache has a count for this table and this row found fewer columns, each
			// cached name absent here is appended with the cached data type and DBNull as value.
			int? colAmount = _provider.ColumnCache.GetColumnCount(tableName);
			if (colAmount != null)
			{
				if (_columns.Count < colAmount && colAmount != null)
				{
					List<ITableColumn> cols = _provider.ColumnCache.GetColumns(tableName);
					foreach (ITableColumn tc in cols)
					{
						string colName = tc.ColumnName;
						if (_table.UsedIdentifiers == null || _table.UsedIdentifiers.Contains(colName))
						{
							// Names known to the name table are compared as its atomized
							// instances by reference; other names by string content.
							object key = _provider.NameTable.Get(colName);
							ITableColumn n = null;
							foreach (ITableColumn c in _columns)
							{
								if (key != null ? Object.ReferenceEquals(_provider.NameTable.Get(c.ColumnName), key) : c.ColumnName == colName)
								{
									n = c;
									break;
								}
							}
							if (n == null)
							{
								_columns.Add(new XmlTableColumn(_provider, tableName, colName, tc.DataType, DBNull.Value));
							}
						}
					}
				}
			}
		}

		public ReadOnlyCollection<ITableColumn> Columns
		{
			get 
			{ 
				// Built once per row object and reused afterwards.
				if (_columns == null)
					InitColumns();

				return _columns.AsReadOnly();
			}
		}

		/// <summary>
		/// Depth-first search for the first descendant named tableName, returning the navigator of
		/// that descendant's parent, or null when none exists.
		/// </summary>
		private XPathNavigator GetNavigatorForTable(string tableName, XPathNavigator root)
		{
			XPathNavigator nav = root.Clone();
			if (nav.HasChildren)
			{
				nav.MoveToFirstChild();
				do
				{
					if (nav.Name == tableName)
					{
						return root; // we must return the navigator of the parent item!
					}
					XPathNavigator result = GetNavigatorForTable(tableName, nav);
					if (result != null)
						return result;
				}
				while (nav.MoveToNext());
			}
			return null;
		}

		public ITable GetChildTable(ITableRelation relation)
		{
			// When flattening, the child table's elements may sit deeper than directly below this
			// row, so the table is anchored at the parent of the first matching descendant;
			// otherwise, and when nothing matches, it is anchored at this row's own element.
			if (_provider.FlattenStructure)
			{
				// The navigation ID equals this row's ID column value, so child row IDs extend it
				// by one more record number.
				return new XmlTable(_provider, GetNavigatorForTable(relation.ChildTableName, _item) ?? _item, relation.ChildTableName, String.Format("{0}.{1}", _table.NavigationId, _record), _table);
			}
			else
				return new XmlTable(_provider, _item, relation.ChildTableName, String.Format("{0}.{1}", _table.NavigationId, _record), _table);
		}

		public ITableRow GetParentRow(ITableRelation relation)
		{
			// not used. implementation would be trivial, but not needed due to correct schema handling. 
			throw new NotSupportedException();
		}
		#endregion
	}
	#endregion
}
