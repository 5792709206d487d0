/*
 * Turns OData metadata and filter values into CLR types and OData literals. GetClrDataType maps
 * Edm type names to CLR types, and ConvertType uses those types to turn service text into typed
 * values. ModifyFilterValueForType uses a row's column types to quote values for a $filter
 * expression. GetDefaultValueForEdmType supplies placeholder values for rows that have no data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace evrilix.ListLabel19.DataProviders
{
	internal static class ODataHelpers
	{
		/// <summary>
		/// Finds the schema column named columnName, optionally records the typed value, and
		/// returns the value as an OData literal. For example, a string column turns O'Brien into
		/// 'O''Brien', and a Guid column gives guid'...'. Numeric and boolean values come back
		/// unchanged. If no column matches, nothing is recorded and the value is returned as given.
		/// </summary>
		public static string ModifyFilterValueForType(ITableRow schemaRow, string value, string columnName, Dictionary<string, object> whereFilterCriterias)
		{
			foreach (ITableColumn column in schemaRow.Columns)
			{
				if (columnName == column.ColumnName)
				{
					if (whereFilterCriterias != null)
					{
						object typedVal = ODataHelpers.ConvertType(value, column.DataType);
						// Dictionary.Add throws on a duplicate key, so callers must clear the
						// dictionary before filtering on the same column again.
						whereFilterCriterias.Add(columnName, typedVal);
					}

					if (column.DataType == typeof(string))
						value = "'" + value.Replace("'", "''") + "'";
					else if (column.DataType == typeof(Guid))
						value = "guid'" + value.Replace("'", "''") + "'";
					else if (column.DataType == typeof(byte[]))
						value = "binary'" + value.Replace("'", "''") + "'";
					else if (column.DataType == typeof(DateTime))
						value = "datetime'" + value.Replace("'", "''") + "'";
					else if (column.DataType == typeof(TimeSpan))
						value = "time'" + value.Replace("'", "''") + "'";
					break;
				}
			}

			return value;
		}

		/// <summary>
		/// A null input gives null. A null type leaves the input unchanged. Numbers and dates are
		/// parsed with the invariant culture, so "1.5" is read the same on every system locale.
		/// </summary>
		public static object ConvertType(object convertibleObject, Type type)
		{
			if (convertibleObject == null)
				return null;

			if (type == typeof(object) || type == typeof(String))
				convertibleObject = convertibleObject.ToString();
			else if (type == typeof(TimeSpan) && !(convertibleObject is TimeSpan))
				convertibleObject = XmlConvert.ToTimeSpan(convertibleObject.ToString());
			else if (type != null && convertibleObject != null && type != typeof(Guid) && type != typeof(byte[]))
				convertibleObject = Convert.ChangeType(convertibleObject, type, CultureInfo.InvariantCulture);
			else if (type == typeof(byte[]))
				convertibleObject = Convert.FromBase64String(convertibleObject.ToString());
			else if (type == typeof(Guid))
				convertibleObject = new Guid(convertibleObject.ToString());

			return convertibleObject;
		}

		public static Type GetClrDataType(string edmDataType)
		{
			switch (edmDataType)
			{
				case "Edm.String":
					return typeof(string);
				case "Edm.Byte":
					return typeof(byte);
				case "Edm.SByte":
					return typeof(sbyte);
				case "Edm.Int16":
					return typeof(Int16);
				case "Edm.Int32":
					return typeof(Int32);
				case "Edm.Int64":
					return typeof(Int64);
				case "Edm.Double":
					return typeof(double);
				case "Edm.Single":
					return typeof(float);
				case "Edm.Boolean":
					return typeof(bool);
				case "Edm.Decimal":
					return typeof(decimal);
				case "Edm.Binary":
					return typeof(byte[]);
				case "Edm.DateTime":
					return typeof(DateTime);
				case "Edm.Guid":
					return typeof(Guid);
				case "Edm.Time":
					return typeof(TimeSpan);
				default:
					break;
			}

			// Edm names with no case above map to object, so callers keep those values as raw JSON
			// text. A name without the "Edm." prefix gives null.
			if (edmDataType.StartsWith("Edm."))
				return typeof(object);

			return null;
		}

		/// <summary>
		/// Produces placeholder content for a column of the given Edm type. String columns get the
		/// caller's text, and unknown types get null.
		/// </summary>
		public static object GetDefaultValueForEdmType(string edmDataType, string stringDefaultValue)
		{
			switch (edmDataType)
			{
				// Get a default value for the given type
				case "Edm.String":
					return (stringDefaultValue);
				case "Edm.Byte":
					return (byte)0;
				case "Edm.SByte":
					return (sbyte)0;
				case "Edm.Int16":
					return (short)0;
				case "Edm.Int32":
					return (int)0;
				case "Edm.Int64":
					return (long)0;
				case "Edm.Double":
					return (double)0.0;
				case "Edm.Single":
					return (float)0.0;
				case "Edm.Boolean":
					return false;
				case "Edm.Decimal":
					return (decimal)0;
				case "Edm.Binary":
					// Binary columns get a 5x5 bitmap rather than a byte array.
					return new Bitmap(5, 5);
				case "Edm.DateTime":
					// The current local time, so this default differs on every call.
					return DateTime.Now;
				case "Edm.Guid":
					return new Guid();
				case "Edm.Time":
					return new TimeSpan();
				default:
					// Perhaps we don't know this type, maybe it's a complex type...
					break;
			}
			// default fallback
			return null;
		}
	}
}
