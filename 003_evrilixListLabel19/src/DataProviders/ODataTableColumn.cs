/*
 * Holds one field of a row: its name, the CLR type mapped from its Edm type name (null for names
 * without the "Edm." prefix), and its value.
 */
using System;

namespace evrilix.ListLabel19.DataProviders
{
	internal class ODataTableColumn : ITableColumn
	{	
		public string ColumnName { get; private set; }
		public Type DataType { get; private set; }
		public object Content { get; private set; }
		public LlFieldType FieldType { get { return LlFieldType.Unknown; } }

		public ODataTableColumn(string columnName, string dataType, object content)
		{
			this.ColumnName = columnName;
			this.DataType = ODataHelpers.GetClrDataType(dataType);
			this.Content = content;
		}

		public override string ToString()
		{
			return ColumnName + ": " + Content;
		}
	}
}
