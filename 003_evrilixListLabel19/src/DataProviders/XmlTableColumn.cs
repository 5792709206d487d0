using System;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;

namespace evrilix.ListLabel19.DataProviders
{
	/// <summary>
	/// A column of an XML table row: an attribute, an element's text or a fixed value. Every new
	/// column is registered in the provider's column cache, where the first column of a name fixes
	/// the type the other rows of the table follow.
	/// </summary>
	internal class XmlTableColumn : ITableColumn
	{
		/// <summary>
		/// The column is named after the node; a text node gets the provider's ValueFieldName.
		/// </summary>
		public XmlTableColumn(XmlDataProvider provider, string tableName, XPathNavigator navigator, LlFieldType fieldType)
			: this(provider, tableName, navigator.NodeType == XPathNodeType.Text ? provider.ValueFieldName : navigator.Name, navigator, fieldType)
		{
		}

		/// <summary>
		/// An empty element: the column holds its (empty) text.
		/// </summary>
		public XmlTableColumn(XmlDataProvider provider, string tableName, string columnName, XPathNavigator navigator)
			: this(provider, tableName, columnName, navigator, LlFieldType.Unknown)
		{
		}

		public XmlTableColumn(XmlDataProvider provider, string tableName, string columnName, XPathNavigator navigator, LlFieldType fieldType)
		{
			ColumnName = columnName;
			FieldType = fieldType;

			Type parsedType = null;
			object parsedContent = null;
			if (provider.OnPreParseXPathNavigator(navigator, ref parsedType, ref parsedContent))
			{
				DataType = parsedType;
				Content = parsedContent;
			}
			else
			{
				// The text is read with the type the table's first column of this name got. A
				// value that does not fit widens the cached column to string.
				string text = navigator.Value;
				ITableColumn cached = provider.ColumnCache.GetColumnForTable(tableName, columnName);
				object content;
				if (cached != null && TryParse(text, cached.DataType, out content))
				{
					DataType = cached.DataType;
					Content = content;
				}
				else if (cached != null)
				{
					DataType = typeof(string);
					Content = text;
					provider.ColumnCache.ChangeColumnType(tableName, columnName, typeof(string));
				}
				else
				{
					DataType = GuessType(text);
					TryParse(text, DataType, out content);
					Content = content;
				}
			}
			provider.ColumnCache.AddColumn(tableName, this);
		}

		public XmlTableColumn(XmlDataProvider provider, string tableName, string columnName, Type dataType, object content)
		{
			ColumnName = columnName;
			DataType = dataType;
			Content = content;
			FieldType = LlFieldType.Unknown;
			provider.ColumnCache.AddColumn(tableName, this);
		}

		/// <summary>
		/// Text in XML form: "true"/"false", invariant numbers and ISO dates; anything else, and
		/// empty text, stays a string.
		/// </summary>
		private static Type GuessType(string text)
		{
			object content;
			foreach (Type type in new Type[] { typeof(bool), typeof(double), typeof(DateTime) })
			{
				if (TryParse(text, type, out content))
					return type;
			}
			return typeof(string);
		}

		private static bool TryParse(string text, Type dataType, out object content)
		{
			content = text;
			if (dataType == typeof(string))
				return true;
			if (dataType == typeof(bool))
			{
				bool b;
				if (!bool.TryParse(text, out b))
					return false;
				content = b;
				return true;
			}
			if (dataType == typeof(double))
			{
				double d;
				if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
					return false;
				content = d;
				return true;
			}
			if (dataType == typeof(DateTime))
			{
				try
				{
					content = XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
					return true;
				}
				catch (FormatException)
				{
					return false;
				}
			}
			return false;
		}

		#region ITableColumn Members

		public string ColumnName { get; private set; }

		public Type DataType { get; private set; }

		public object Content { get; private set; }

		public LlFieldType FieldType { get; private set; }

		#endregion
	}
}
