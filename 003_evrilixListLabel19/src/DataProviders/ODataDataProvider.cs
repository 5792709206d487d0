/*
 * Turns an OData service's metadata document into ListLabel tables and relations. Loading is lazy:
 * the first read of Tables or Relations calls FillMetaData, which opens a local file or Url plus
 * "$metadata" and passes the stream to FillMetaDataHelper. That method builds _entitySets first,
 * then the relations, which map association roles to entity-set names, and then one ODataTable per
 * entry. The internal getters then read table data from _entitySets by name. GetTable, GetRelation
 * and SetUsedIdentifiers read _tables or _relations without loading, so Tables or Relations must
 * have been read first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;

namespace evrilix.ListLabel19.DataProviders
{
	/// <summary>
	/// Defines methods to interact with ListLabel.
	/// </summary>
	public sealed class ODataDataProvider : IDataProvider, ICanHandleUsedIdentifiers
	{
		/// <summary>
		/// Name and raw Type attribute of one Property inside a ComplexType, as collected by
		/// GetComplexTypes and flattened by AddColumnsR.
		/// </summary>
		private class EntityProperty
		{
			public string Name { get; private set; }
			public string Type { get; private set; }

			public EntityProperty(string name, string type)
			{
				Name = name;
				Type = type;
			}
		}

		/// <summary>
		/// Keyed by EntitySet Name. A second pass also adds each derived EntityType under its own
		/// type name. Filled once by FillMetaDataHelper.
		/// </summary>
		private Dictionary<string, TableDescription> _entitySets;
		private System.Collections.ObjectModel.ReadOnlyCollection<ITableRelation> _relations;
		private System.Collections.ObjectModel.ReadOnlyCollection<ITable> _tables;
		/// <summary>
		/// The path of the metadata file on the local disc.
		/// </summary>
		string _localMetadataFilePath;
		/// <summary>
		/// Set only at the end of a successful parse, so if loading throws, the next Tables or
		/// Relations read tries again.
		/// </summary>
		private bool _initialized = false;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ODataDataProvider"/> class.
		/// </summary>
		/// <param name="url">The url where the service resides.</param>
		/// <param name="retrieveRealValuesForDesigner">Determines if an open connection is used in designer to show the real data and not the structure.</param>
		public ODataDataProvider(string url, bool retrieveRealValuesForDesigner) : this(url, retrieveRealValuesForDesigner, "", "", "", "") { }
		/// <summary>
		/// Initializes a new instance of the <see cref="ODataDataProvider"/> class.
		/// </summary>
		/// <param name="url">The url where the service resides.</param>
		/// <param name="retrieveRealValuesForDesigner">Determines if an open connection is used in designer to show the real data and not the structure.</param>
		/// <param name="username">When using WindowAuthentication, the username needed for authentication.</param>
		/// <param name="domain">When using WindowAuthentication, the domain needed for authentication.</param>
		/// <param name="password">When using WindowAuthentication, the password needed for authentication.</param>
		public ODataDataProvider(string url, bool retrieveRealValuesForDesigner, string username, string domain, string password) : this(url, retrieveRealValuesForDesigner, username, domain, password, "") { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ODataDataProvider"/> class.
		/// </summary>
		/// <param name="url">The url where the service resides.</param>
		/// <param name="retrieveRealValuesForDesigner">Determines if an open connection is used in designer to show the real data and not the structure.</param>
		/// <param name="username">When using WindowAuthentication, the username needed for authentication.</param>
		/// <param name="domain">When using WindowAuthentication, the domain needed for authentication.</param>
		/// <param name="password">When using WindowAuthentication, the password needed for authentication.</param>
		/// <param name="localMetadataFilePath">Local file containing metadata instead od webservice.</param>
		public ODataDataProvider(string url, bool retrieveRealValuesForDesigner, string username, string domain, string password, string localMetadataFilePath)      
		{
			// A trailing slash is ensured so "$metadata" can be appended directly, e.g. "svc"
			// becomes "svc/" and the request goes to "svc/$metadata".
			Url = url.EndsWith(@"/") ? url : url + @"/";
			Username = username;
			Password = password;
			Domain = domain;

			RetrieveRealValuesForDesigner = retrieveRealValuesForDesigner;

			_localMetadataFilePath = localMetadataFilePath;
			// Starts true; only SetUsedIdentifiers switches it off.
			IsDesignerMode = true;
			// In seconds; FillMetaData multiplies it by 1000 for WebRequest.Timeout.
			ConnectionTimeout = 10;
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Gets tables associated with this data provider.
		/// </summary>
		System.Collections.ObjectModel.ReadOnlyCollection<ITable> IDataProvider.Tables
		{
			get
			{
				// Lazy load on first access; later reads return the cached collection.
				if (!_initialized)
					FillMetaData();

				return _tables;
			}
		}
		/// <summary>
		/// Gets relations associated with this data provider.
		/// </summary>
		System.Collections.ObjectModel.ReadOnlyCollection<ITableRelation> IDataProvider.Relations
		{
			get
			{
				if (!_initialized)
					FillMetaData();

				return _relations;
			}
		}

		/// <summary>
		/// Linear, case-sensitive search by TableName; returns null when nothing matches.
		/// </summary>
		ITable IDataProvider.GetTable(string tableName)
		{
			foreach (ITable table in _tables)
				if (table.TableName == tableName)
					return table;

			return null;
		}

		/// <summary>
		/// Linear, case-sensitive search by RelationName; returns null when nothing matches.
		/// </summary>
		ITableRelation IDataProvider.GetRelation(string relationName)
		{
			foreach (ITableRelation relation in _relations)
				if (relation.RelationName == relationName)
					return relation;

			return null;
		}
		#endregion
		#region Public
		/// <summary>
		/// Gets the OData service URL.
		/// </summary>
		public string Url { get; private set; }
		/// <summary>
		/// When using WindowAuthentication, the username needed for authentication.
		/// </summary>
		public string Username { get; private set; }
		/// <summary>
		/// When using WindowAuthentication, the domain needed for authentication.
		/// </summary>
		public string Domain { get; private set; }
		/// <summary>
		/// When using WindowAuthentication, the password needed for authentication.
		/// </summary>
		public string Password { get; private set; }
		/// <summary>
		/// Gets or sets the timeout in seconds after which the provider tries to load the metadata again. Default is 10 seconds.
		/// </summary>
		public int ConnectionTimeout { get; set; }

		/// <summary>
		/// Gets whether this DataProvider allows for dataset references for a base table not being added to the data provider.
		/// </summary>
		bool IDataProvider.SupportsAnyBaseTable { get { return true; } }

    #endregion
    #region Private

    internal bool RetrieveRealValuesForDesigner { get; private set; }
		internal bool IsDesignerMode { get; private set; }


		/// <summary>
		/// Load metadata from <see cref="ODataDataProvider.Url" />MetaData
		/// </summary>
		private void FillMetaData()
		{
			// A non-empty local path takes precedence over Url, and no credentials or timeout
			// apply then. Errors from this branch are not wrapped the way the web branch wraps
			// them.
			if (!String.IsNullOrEmpty(_localMetadataFilePath))
			{
				// Disposing the base stream closes the file opened by the StreamReader.
				using (Stream stream = new StreamReader(_localMetadataFilePath).BaseStream)
				{
					FillMetaDataHelper(stream);
				}
			}
			else
			{
				try
				{
					WebRequest webRequest = WebRequest.Create(Url + "$metadata");
					// E.g. the default of 10 seconds gives 10000 milliseconds.
					webRequest.Timeout = ConnectionTimeout * 1000;

					// Credentials are set only when a username was given; Password and Domain are
					// passed exactly as stored.
					if (!String.IsNullOrEmpty(Username))
						webRequest.Credentials = new NetworkCredential(Username, Password, Domain);

					using (WebResponse webResponse = webRequest.GetResponse())
					{
						using (Stream stream = webResponse.GetResponseStream())
						{
							FillMetaDataHelper(stream);
						}
					}
				}
				catch (Exception ex)
				{
					// The new exception carries the caught exception's message and its
					// InnerException.
					throw new LL_Exception_Exception(ex.Message, ex.InnerException);
				}
			}
		}

		private void FillMetaDataHelper(Stream stream)
		{
			XPathDocument xpathDoc;
			// DTDs are ignored and a null resolver means no external resources are loaded while
			// the XPath document is built.
			using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
				xpathDoc = new XPathDocument(reader);
			XPathNavigator navigator = xpathDoc.CreateNavigator();
			// An unsupported or missing version stops the load before any entity sets are read.
			if (!CheckDataServiceVersion(navigator))
				throw new ListLabelException("OData Data Service Version 3.0 or newer is required.");

			// Order matters: GetRelations and GetAssociations map role names through _entitySets,
			// and GetTables enumerates it.
			_entitySets = GetEntitySets(navigator);
			_relations = GetRelations(navigator);

			_tables = GetTables();

			_initialized = true;
		}

		private static bool CheckDataServiceVersion(XPathNavigator navigator)
		{
			// Matches the DataServices element and the MaxDataServiceVersion attribute by local
			// name, so any namespace prefix works.
			XPathNavigator xpathVersion = navigator.SelectSingleNode("//*[local-name() = 'DataServices']/@*[local-name() = 'MaxDataServiceVersion']");
			if (xpathVersion == null)
				return false;
			else
				return Convert.ToInt32(xpathVersion.Value.Substring(0, 1)) > 2;
		}

		/// <summary>
		/// One ODataTable per _entitySets key, including the keys added for derived entity types.
		/// </summary>
		private System.Collections.ObjectModel.ReadOnlyCollection<ITable> GetTables()
		{
			List<ITable> list = new List<ITable>();
			foreach (var item in _entitySets)
				list.Add(new ODataTable(item.Key, this));
			return list.AsReadOnly();
		}

		/// <summary>
		/// This and the next two getters look up the entry by name and throw KeyNotFoundException
		/// for a name that is not in _entitySets.
		/// </summary>
		internal Dictionary<string, string> GetTableColumns(string tableName)
		{
			return _entitySets[tableName].Columns;
		}

		internal string GetFullTablePath(string tableName)
		{
			return _entitySets[tableName].TablePath;
		}

		internal string GetEntityType(string tableName)
		{
			return _entitySets[tableName].EntityType;
		}


		/// <summary>
		/// When tableRows is null, the rows come from the named table, and a table with Count 0
		/// short-circuits to an empty list. Every row that matches all criteria is kept, so an
		/// empty criteria dictionary returns all rows.
		/// </summary>
		internal List<ITableRow> GetRowsForCriteria(string tableName, Dictionary<string, object> rowCriterias, IEnumerable<ITableRow> tableRows)
		{
			List<ITableRow> results = new List<ITableRow>();
			if (tableRows == null)
			{
				ITable table = ((IDataProvider)this).GetTable(tableName);
				if (table.Count == 0)
					return results;

				tableRows = table.Rows;
			}

			foreach (ODataTableRow item in tableRows)
				if (IsRowCriteriaMatch(rowCriterias, item))
					results.Add(item);

			return results;
		}

		/// <summary>
		/// A null column value matches only a null criterion. Otherwise Equals decides, so the
		/// boxed types must agree: an Int32 5 does not equal an Int64 5.
		/// </summary>
		private static bool IsRowCriteriaMatch(Dictionary<string, object> rowCriterias, ODataTableRow item)
		{
			foreach (var rowCriteria in rowCriterias)
			{
				var itemColumnValue = item[rowCriteria.Key].Content;
				if (itemColumnValue == null && rowCriteria.Value != null)
					return false;

				if (itemColumnValue != null && !itemColumnValue.Equals(rowCriteria.Value))
					return false;
			}

			return true;
		}

		/// <summary>
		/// One metadata Association. Role names may already be replaced by entity-set names. The
		/// PropertyRef values stay null when the association has no ReferentialConstraint.
		/// </summary>
		private class Association
		{
			public string AssociationName { get; private set; }
			public string PrincipalRole { get; private set; }
			public string PrincipalType { get; private set; }
			public string PrincipalPropertyRef { get; private set; }
			public string DependentRole { get; private set; }
			public string DependentType { get; private set; }
			public string DependentPropertyRef { get; private set; }
			public Association(string associationName, string principalRole, string principalType, string dependentRole, string dependentType, string principalPropertyRef, string dependentPropertyRef)
			{
				AssociationName = associationName;
				PrincipalRole = principalRole;
				PrincipalType = principalType;
				PrincipalPropertyRef = principalPropertyRef;
				DependentRole = dependentRole;
				DependentType = dependentType;
				DependentPropertyRef = dependentPropertyRef;
			}
		}

		/// <summary>
		/// Relations are found through NavigationProperty elements. Each Relationship name becomes
		/// a relation at most once, and only when an Association of that name exists.
		/// </summary>
		private System.Collections.ObjectModel.ReadOnlyCollection<ITableRelation> GetRelations(XPathNavigator navigator)
		{
			List<ITableRelation> relations = new List<ITableRelation>();

			var associations = GetAssociations(navigator);

			XPathNodeIterator propertyNodeIterator = navigator.Select("//*[local-name() = 'NavigationProperty']");
			while (propertyNodeIterator.MoveNext())
			{
				string relationShip = propertyNodeIterator.Current.GetAttribute("Relationship", "");
				// Keeps only the text after the last dot, e.g. "A.B.C" becomes "C"; a value with
				// no dot is left unchanged.
				relationShip = Regex.Replace(relationShip, @".+?\.([^.]+)$", "$1");
				// Both ends of an association usually carry a NavigationProperty with the same
				// Relationship, so the check stops the second one from adding a duplicate.
				if (!CheckRelationExists(relationShip, relations) && associations.ContainsKey(relationShip))
				{
					var association = associations[relationShip];
					string principalRole = association.PrincipalRole;
					string depentenRole = association.DependentRole;

					string principalPropertyRef = association.PrincipalPropertyRef;
					string dependentPropertyRef = association.DependentPropertyRef;
					
					// The roles are mapped again here because GetAssociations ran while
					// _entitySets was still the value in place before this load.
					AdjustTableNameForEntityType(ref principalRole, association.PrincipalType, _entitySets);
					AdjustTableNameForEntityType(ref depentenRole, association.DependentType, _entitySets);

					if (String.IsNullOrEmpty(principalPropertyRef))
						principalPropertyRef = dependentPropertyRef = _entitySets[principalRole].PrimaryKey;

					// The principal side becomes the parent table and the dependent side the
					// child.
					relations.Add(new ODataTableRelation(relationShip, principalRole, depentenRole, principalPropertyRef, dependentPropertyRef));
				}
			}

			return relations.AsReadOnly();
		}

		/// <summary>
		/// Everything the provider keeps per table: the entity type name, the tab-joined key, the
		/// flattened column names mapped to type names, and the path from the entity set through
		/// any derived types.
		/// </summary>
		private class TableDescription
		{
			public string EntityType { get; private set; }
			public string PrimaryKey { get; private set; }
			public string TablePath { get; private set; }
			public Dictionary<string, string> Columns { get; private set; }

			public TableDescription(string entityType, string primaryKey, Dictionary<string, string> columns, string tablePath)
			{
				EntityType = entityType;
				PrimaryKey = primaryKey;
				Columns = columns;
				TablePath = tablePath;
			}

			/// <summary>
			/// Used only for the debug output in GetEntitySets.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder(" EntityType: " + EntityType + " PrimaryKey: " + PrimaryKey + " TablePath: " + " Columns: ");

				foreach (var column in Columns)
				{
					sb.Append("key: " + column.Key);
					sb.Append("value: " + column.Value);
				}

				return sb.ToString();
			}
		}

		/// <summary>
		/// Two passes: each EntitySet keyed by its Name, then each EntityType that has a BaseType
		/// keyed by its type Name. Dictionary.Add throws ArgumentException if a derived type's name
		/// equals an entity-set name already present.
		/// </summary>
		private Dictionary<string, TableDescription> GetEntitySets(XPathNavigator navigator)
		{
			Dictionary<string, TableDescription> results = new Dictionary<string, TableDescription>();
			XPathNodeIterator iterator = navigator.Select("//*[local-name() = 'EntitySet']");

			while (iterator.MoveNext())
			{
				var name = iterator.Current.GetAttribute("Name", "");

				var entityType = iterator.Current.GetAttribute("EntityType", "");
				entityType = Regex.Replace(entityType, @".+?\.([^.]+)$", "$1");
				
				Dictionary<string, string> columns = new Dictionary<string, string>();
				// Each table gets its own column dictionary, which the recursion fills along the
				// whole base-type chain.
				TableDescription desciption = FillColumnsForEntityTypeR(columns, entityType, navigator, results, String.Empty, String.Empty);
				results.Add(name, desciption);

				LlCore.LlDebugOutput(".NET Name: " + name + desciption.ToString());
			}

			//Fill entitysets for entityTypes which have a baseType (e.g. Customer from Person) which are not included in the entitySets.
			iterator = navigator.Select(@"//*[local-name()='EntityType' and @BaseType]");

			while (iterator.MoveNext())
			{
				var typeName = iterator.Current.GetAttribute("Name", "");

				Dictionary<string, string> columns = new Dictionary<string, string>();
				TableDescription desciption = FillColumnsForEntityTypeR(columns, typeName, navigator, results, String.Empty, String.Empty);
				results.Add(typeName, desciption);

				LlCore.LlDebugOutput(".NET EntityType: " + typeName + desciption.ToString());
			}

			return results;
		}

		/// <summary>
		/// This function builds returns the TableDescription for a specific entitySet
		/// </summary>
		/// <param name="columns">Columns which are filled in this function.</param>
		/// <param name="entityType">Type of the entity.</param>
		/// <param name="navigator">The navigator where the metadata is available.</param>
		/// <param name="entitySets">The found entitySets in allready found "StructuralTypes".</param>
		/// <param name="suffix">The path collected from the derived types so far.</param>
		/// <param name="initEntityType">The entity type the lookup started with.</param>
		/// <returns>The table description the specific entitySet</returns>
		private TableDescription FillColumnsForEntityTypeR(Dictionary<string, string> columns, string entityType, XPathNavigator navigator, Dictionary<string, TableDescription> entitySets, string suffix, string initEntityType)
		{
			// Only the first call sets this, so the result reports the type the lookup started
			// from, not the root base type.
			if (String.IsNullOrEmpty(initEntityType))
				initEntityType = entityType;

			// Complex types are re-read from the document at every recursion level.
			var complexTypes = GetComplexTypes(navigator);
			var basicTypeNode = navigator.SelectSingleNode(String.Format("//*[local-name()='EntityType' and @Name='{0}']", entityType));

			string baseType = basicTypeNode.GetAttribute("BaseType", "");

			// Properties of the current type only. The derived type's columns are added before
			// those of its base types.
			XPathNodeIterator ppIterator = navigator.Select(String.Format("//*[local-name()='EntityType' and @Name='{0}']//*[local-name()='Property']", entityType));
			if (ppIterator.Count > 0)
			{
				while (ppIterator.MoveNext())
				{
					string propertyType = ppIterator.Current.GetAttribute("Type", "");
					string propertyName = ppIterator.Current.GetAttribute("Name", "");

					AddColumnsR(complexTypes, columns, propertyName, propertyType, String.Empty);
				}
			}

			// The recursion climbs to the base type and grows the path. E.g. Customer with base
			// Person in namespace N recurses into Person with suffix "/N.Customer". If Person's
			// set is "People", the path becomes "People/N.Customer". The namespace comes from the
			// first Schema in the document, because the query starts with "//".
			if (!String.IsNullOrEmpty(baseType))
			{
				baseType = Regex.Replace(baseType, @".+?\.([^.]+)$", "$1");
				string nameSpace = basicTypeNode.SelectSingleNode("//*[local-name()='Schema' and @Namespace]/@Namespace").Value;
				return FillColumnsForEntityTypeR(columns, baseType, navigator, entitySets, "/" + nameSpace + "." + entityType + suffix, initEntityType);
			}

			// Keys are read on the root type, where the recursion ends. E.g. PropertyRefs OrderID
			// and ProductID give "OrderID\tProductID".
			XPathNodeIterator keyIterator = navigator.Select(String.Format("//*[local-name()='EntityType' and @Name='{0}']//*[local-name()='PropertyRef']/@Name", entityType));

			string[] keys = new string[keyIterator.Count];
			for (int i = 0; i < keys.Length; i++)
			{
				keyIterator.MoveNext();
				keys[i] = keyIterator.Current.Value;
			}
			string primaryKey = String.Join("\t", keys);

			string name = String.Empty;
			// Finds the entity set whose EntityType is this root type among the entries added so
			// far. If none is found, the name stays empty and the path is only the suffix.
			AdjustTableNameForEntityType(ref name, entityType, entitySets);
			suffix = name + suffix;

			return new TableDescription(initEntityType, primaryKey, columns, suffix);
		}

		/// <summary>
		/// A tableName that is already a key is kept. Otherwise it is replaced by the key of the
		/// last entry whose EntityType equals entityType, and left unchanged when there is no such
		/// entry.
		/// </summary>
		private static void AdjustTableNameForEntityType(ref string tableName, string entityType, Dictionary<string, TableDescription> entitySets)
		{
			if (!entitySets.ContainsKey(tableName))
				foreach (var entitySet in entitySets)
					if (entitySet.Value.EntityType == entityType)
						tableName = entitySet.Key;
		}

		/// <summary>
		/// Linear search by RelationName over the relations built so far.
		/// </summary>
		private static bool CheckRelationExists(string relationName, List<ITableRelation> relations)
		{
			foreach (ODataTableRelation relation in relations)
				if (relation.RelationName == relationName)
					return true;

			return false;
		}

		/// <summary>
		/// Reads each Association in one of two shapes. With a ReferentialConstraint, the Principal
		/// and Dependent roles and their first PropertyRef come from it, and the types come from
		/// the End whose Role matches. Without one, the first End is taken as principal and the
		/// second as dependent.
		/// </summary>
		private Dictionary<string, Association> GetAssociations(XPathNavigator navigator)
		{
			Dictionary<string, Association> results = new Dictionary<string, Association>();
			XPathNodeIterator iterator = navigator.Select("//*[local-name() = 'Association']");

			while (iterator.MoveNext())
			{
				string associationName = iterator.Current.GetAttribute("Name", "");

				string principalRole = null;
				string principalType = null;
				string principalPropertyRef = null;
				string dependentRole = null;
				string dependentType = null;
				string dependentPropertyRef = null;

				XPathNavigator constraint = iterator.Current.SelectSingleNode("*[local-name() = 'ReferentialConstraint']/*[local-name() = 'Principal']/@Role");
				if (constraint != null)
				{
					//<End Type="Northwind.Container.Customer" Role="Customer" Multiplicity="1" />
					principalRole = constraint.Value;
					principalType = iterator.Current.SelectSingleNode(String.Format("*[local-name() = 'End' and @Role='{0}']/@Type", principalRole)).Value;

					principalPropertyRef = iterator.Current.SelectSingleNode("*[local-name() = 'ReferentialConstraint']/*[local-name() = 'Principal']/*[local-name()='PropertyRef']/@Name").Value;

					dependentRole = iterator.Current.SelectSingleNode("*[local-name() = 'ReferentialConstraint']/*[local-name() = 'Dependent']/@Role").Value;
					dependentType = iterator.Current.SelectSingleNode(String.Format("*[local-name() = 'End' and @Role='{0}']/@Type", dependentRole)).Value;

					dependentPropertyRef = iterator.Current.SelectSingleNode("*[local-name() = 'ReferentialConstraint']/*[local-name() = 'Dependent']/*[local-name()='PropertyRef']/@Name").Value;
				}
				else
				{
					//2 role attribute ends
					XPathNodeIterator roleIterator = iterator.Current.Select("*[local-name() = 'End']");
					// This branch reads exactly the first two End elements.
					roleIterator.MoveNext();

					principalRole = roleIterator.Current.GetAttribute("Role", "");
					principalType = roleIterator.Current.GetAttribute("Type", "");

					roleIterator.MoveNext();

					dependentRole = roleIterator.Current.GetAttribute("Role", "");
					dependentType = roleIterator.Current.GetAttribute("Type", "");
				}

				// Namespace qualifiers are stripped so the types compare with
				// TableDescription.EntityType.
				principalType = Regex.Replace(principalType, @".+?\.([^.]+)$", "$1");
				dependentType = Regex.Replace(dependentType, @".+?\.([^.]+)$", "$1");

				AdjustTableNameForEntityType(ref principalRole, principalType, _entitySets);
				AdjustTableNameForEntityType(ref dependentRole, dependentType, _entitySets);

				// Dictionary.Add throws if two associations share a name.
				results.Add(associationName, new Association(associationName, principalRole, principalType, dependentRole, dependentType, principalPropertyRef, dependentPropertyRef));

				LlCore.LlDebugOutput(".NET AssociationName: " + associationName + ", " + principalRole + ", " + principalType + ", " + dependentRole + ", " + dependentType + ", " + principalPropertyRef + ", " + dependentPropertyRef);
			}
			return results;
		}

		/// <summary>
		/// Simple types, those for which GetClrDataType returns non-null, are added under the
		/// property name. A complex type is flattened by type name: Address with Street of type
		/// Edm.String gives "Address.Street". A nested complex Location with Lat recurses with
		/// prefix "Address." and gives "Address.Location.Lat". An unknown complex type adds no
		/// columns.
		/// </summary>
		private void AddColumnsR(Dictionary<string, List<EntityProperty>> complexTypes, Dictionary<string, string> columns, string propertyName, string propertyType, string prefix)
		{
			// "Edm." types keep their prefix for GetClrDataType; other types lose their namespace.
			if (!propertyType.StartsWith("Edm."))
				propertyType = Regex.Replace(propertyType, @".+?\.([^.]+)$", "$1");

			if (ODataHelpers.GetClrDataType(propertyType) == null)
			{
				//is a complex type
				if (complexTypes.ContainsKey(propertyType))
					foreach (var item in complexTypes[propertyType])
						if (ODataHelpers.GetClrDataType(item.Type) == null)
							AddColumnsR(complexTypes, columns, item.Name, item.Type, propertyType + ".");
						else
							columns[prefix + propertyType + "." + item.Name] = item.Type;
			}
			else
				columns.Add(propertyName, propertyType);
		}

		/// <summary>
		/// Maps each ComplexType name to its properties; Dictionary.Add throws on a duplicate name.
		/// </summary>
		private static Dictionary<string, List<EntityProperty>> GetComplexTypes(XPathNavigator navigator)
		{
			Dictionary<string, List<EntityProperty>> results = new Dictionary<string, List<EntityProperty>>();
			XPathNodeIterator iterator = navigator.Select("//*[local-name() = 'ComplexType']");

			while (iterator.MoveNext())
			{
				string name = iterator.Current.GetAttribute("Name", "");
				// Re-selects the type by name from the document root to list its Property
				// elements.
				XPathNodeIterator dataTypeIterator = navigator.Select(String.Format("//*[local-name()='ComplexType' and @Name='{0}']//*[local-name()='Property']", name));

				List<EntityProperty> properties = new List<EntityProperty>();
				while (dataTypeIterator.MoveNext())
					properties.Add(new EntityProperty(dataTypeIterator.Current.GetAttribute("Name", ""), dataTypeIterator.Current.GetAttribute("Type", "")));

				results.Add(name, properties);
				LlCore.LlDebugOutput(".NET Complex Type: " + name + "Properties Count: " + properties.Count);
			}

			return results;
		}
		#endregion
		#region ICanHandleUsedIdentifiers Members

		/// <summary>
		/// Leaves designer mode and passes each table the identifiers the layout uses. Tables with
		/// at least one identifier call GetEnumerator on their rows at once, so the service is
		/// queried here, not at first print access.
		/// </summary>
		void ICanHandleUsedIdentifiers.SetUsedIdentifiers(System.Collections.ObjectModel.ReadOnlyCollection<string> identifiers)
		{
			UsedIdentifierHelper idHelper = new UsedIdentifierHelper(identifiers);
			IsDesignerMode = false;

			System.Collections.ObjectModel.ReadOnlyCollection<string> ids;
			foreach (ODataTable table in _tables)
			{
				table.InitializedWithDefaultValues = false;
				ids = idHelper.GetIdentifiersForTable(table.TableName);
				table.SetUsedIdentifiers(ids);
				if (ids.Count > 0)
					table.Rows.GetEnumerator(); //fill real values from webservice
			}
		}

		#endregion
	}

}
