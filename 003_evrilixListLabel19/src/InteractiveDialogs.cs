using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;

#pragma warning disable 1591

namespace evrilix.ListLabel19
{
    #region Public structs


    /// <summary>
    /// Pack = 1 with sequential layout fixes the native image at two consecutive 32-bit ints, x
    /// then y, 8 bytes in all with no padding; COM methods below take this struct by value as a
    /// mouse position, so field order and types must not change.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct PointInt
    {
        /// <summary>
        /// Horizontal coordinate; stays first in memory to match the native point layout.
        /// </summary>
        public int x;

        /// <summary>
        /// Vertical coordinate; stays second, at byte offset 4.
        /// </summary>
        public int y;
    }

    #endregion Public structs

    #region Delegates

    #region Print Job Events
    /// <summary>
    /// Signature for print job information events.
    /// </summary>
    public delegate void PrintJobInfoHandler(Object sender, PrintJobInfoEventArgs e);
    /// <summary>
    /// Signature for print progress events.
    /// </summary>
    public delegate void NotifyProgressHandler(Object sender, NotifyProgressEventArgs e);
    #endregion

    #region Viewer events
    /// <summary>
    /// Signatures for preview window events.
    /// </summary>
    public delegate void ViewerButtonClickedHandler(Object sender, ViewerButtonClickedEventArgs e);
    public delegate void ViewerButtonStateHandler(Object sender, ViewerButtonStateEventArgs e);
    public delegate void SaveFilenameHandler(Object sender, SaveFilenameEventArgs e);
    public delegate void ShowHelpHandler(Object sender, ShowHelpEventArgs e);
    public delegate void SelectMenuHandler(Object sender, SelectMenuEventArgs e);
    #endregion

    #region Designer events
    /// <summary>
    /// Raised after a designer object has been cloned.
    /// </summary>
    public delegate void PostCloneDesignerObjectHandler(Object sender, PostCloneDesignerObjectEventArgs e);
    public delegate void VariableHelpTextHandler(Object sender, VariableHelpTextEventArgs e);
    #endregion
    #region Misc.
    /// <summary>
    /// Carries no extra data, so plain EventArgs is used.
    /// </summary>
    public delegate void ProjectLoadedHandler(Object sender, EventArgs e);
    public delegate void ParameterAutoCompleteHandler(Object sender, ParameterAutoCompleteEventArgs e);
    /// <summary>
    /// Carries no extra data; signals that a designer object's print state is reset.
    /// </summary>
    public delegate void ResetPrintStateDesignerObjectHandler(Object sender, EventArgs e);
    #endregion Misc
    #endregion Delegates
}

namespace evrilix.ListLabel19.DataProviders
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using LitJson;

    /// <summary>
    /// Flags enum, so Table and View can be combined (3 means both); None is 0 so an empty mask
    /// tests as having no element types.
    /// </summary>
    [Flags]
    public enum DbConnectionElementTypes
    {
        None = 0,
        Table = 1,
        View = 2,
    }

    /// <summary>
    /// Available data source types
    /// </summary>
    public enum DataSourceType
    {
        /// <summary>
        /// OLE DB data provider
        /// </summary>
        OleDb,

        /// <summary>
        /// SQL data provider
        /// </summary>
        Sql,

        /// <summary>
        /// SQL/file data provider
        /// </summary>
        SqlFile,

        /// <summary>
        /// Oracle data provider
        /// </summary>
        Oracle,

        /// <summary>
        /// ODBC data provider
        /// </summary>
        Odbc,
    }

    /// <summary>
    /// Available node types for external tables
    /// </summary>
    public enum NodeType
    {
        /// <summary>
        /// Structural: flattened into its parent, not a table of its own
        /// </summary>
        Structural = 0,

        /// <summary>
        /// Database: becomes a table
        /// </summary>
        Database = 1,
    }

    /// <summary>
    /// How a serialized XmlDataProvider stores its source: the document itself or its URI.
    /// </summary>
    internal enum XmlDataProviderSerialization
    {
        Document = 0,
        Uri = 1,
    }

    /// <summary>
    /// Enumerates field types
    /// </summary>
    internal enum CellType : int
    {
        /// <summary>
        /// Members have no explicit values, so their numbers follow declaration order starting at
        /// 0; reordering changes every stored value.
        /// </summary>
        CELLTYPE_EMPTY,
        CELLTYPE_NUMBER,
        CELLTYPE_STRING,
        CELLTYPE_BOOLEAN,
        CELLTYPE_BLANK,
        CELLTYPE_ERROR,
    }

    /// <summary>
    /// Enumerates numeric formats
    /// </summary>
    internal enum NumFormat : int
    {
        /// <summary>
        /// Numbering has a gap after 22 and resumes at 37, so the numbers are fixed codes rather
        /// than positions; they must not be renumbered.
        /// </summary>
        NUMFORMAT_GENERAL = 0,
        NUMFORMAT_NUMBER = 1,
        NUMFORMAT_NUMBER_D2 = 2,
        NUMFORMAT_NUMBER_SEP = 3,
        NUMFORMAT_NUMBER_SEP_D2 = 4,
        NUMFORMAT_CURRENCY_NEGBRA = 5,
        NUMFORMAT_CURRENCY_NEGBRARED = 6,
        NUMFORMAT_CURRENCY_D2_NEGBRA = 7,
        NUMFORMAT_CURRENCY_D2_NEGBRARED = 8,
        NUMFORMAT_PERCENT = 9,
        NUMFORMAT_PERCENT_D2 = 10,
        NUMFORMAT_SCIENTIFIC_D2 = 11,
        NUMFORMAT_FRACTION_ONEDIG = 12,
        NUMFORMAT_FRACTION_TWODIG = 13,
        NUMFORMAT_DATE = 14,
        NUMFORMAT_CUSTOM_D_MON_YY = 15,
        NUMFORMAT_CUSTOM_D_MON = 16,
        NUMFORMAT_CUSTOM_MON_YY = 17,
        NUMFORMAT_CUSTOM_HMM_AM = 18,
        NUMFORMAT_CUSTOM_HMMSS_AM = 19,
        NUMFORMAT_CUSTOM_HMM = 20,
        NUMFORMAT_CUSTOM_HMMSS = 21,
        NUMFORMAT_CUSTOM_MDYYYY_HMM = 22,
        NUMFORMAT_NUMBER_SEP_NEGBRA = 37,
        NUMFORMAT_NUMBER_SEP_NEGBRARED = 38,
        NUMFORMAT_NUMBER_D2_SEP_NEGBRA = 39,
        NUMFORMAT_NUMBER_D2_SEP_NEGBRARED = 40,
        NUMFORMAT_ACCOUNT = 41,
        NUMFORMAT_ACCOUNTCUR = 42,
        NUMFORMAT_ACCOUNT_D2 = 43,
        NUMFORMAT_ACCOUNT_D2_CUR = 44,
        NUMFORMAT_CUSTOM_MMSS = 45,
        NUMFORMAT_CUSTOM_H0MMSS = 46,
        NUMFORMAT_CUSTOM_MMSS0 = 47,
        NUMFORMAT_CUSTOM_000P0E_PLUS0 = 48,
        NUMFORMAT_TEXT = 49,
    }

    /// <summary>
    /// Classifies the command type used in the SQL query
    /// </summary>
    internal enum DbCommandType
    {
        /// <summary>
        /// Generic covers every command type not handled as one of the two specific types.
        /// </summary>
        Generic,
        SqlCommand,
        AdomdCommand,
    }

    /// <summary>
    /// Flatness of a data provider
    /// </summary>
    internal enum FlattableType
    {
        /// <summary>
        /// NotFlattable, FirstLevelFlattable and EntirelyFlattable run from least to most
        /// flattening possible.
        /// </summary>
        NotFlattable,
        FirstLevelFlattable,
        EntirelyFlattable,
    }

    /// <summary>
    /// Interface implemented by data providers to handle the used identifiers
    /// </summary>
    public interface ICanHandleUsedIdentifiers
    {
        /// <summary>
        /// Sets the used identifiers
        /// </summary>
        /// <param name="identifiers">Used identifiers</param>
        void SetUsedIdentifiers( System.Collections.ObjectModel.ReadOnlyCollection<string> identifiers );
    }

    /// <summary>
    /// Interface implemented by data providers to handle the used relations
    /// </summary>
    public interface ICanHandleUsedRelations
    {
        /// <summary>
        /// Sets the used relations
        /// </summary>
        /// <param name="relations">Used relations</param>
        void SetUsedRelations( System.Collections.ObjectModel.ReadOnlyCollection<string> relations );
    }

    /// <summary>
    /// Abstracts an external data source containing multiple tables 
    /// </summary>
    public interface IDataProvider
    {
        /// <summary>
        /// Gets whether the data source supports accessing a table based on its name
        /// </summary>
        bool SupportsAnyBaseTable
        {
            // When true, GetTable can be given a base table name and not only a name from Tables.
            get;
        }

        /// <summary>
        /// Returns the top level external data tables
        /// </summary>
        ReadOnlyCollection<ITable> Tables
        {
            get;
        }

        /// <summary>
        /// Returns the relations between the external tables
        /// </summary>
        ReadOnlyCollection<ITableRelation> Relations
        {
            get;
        }

        /// <summary>
        /// Returns the data table identified by its name
        /// </summary>
        ITable GetTable( string tableName );

        /// <summary>
        /// Returns the relation identified by its name
        /// </summary>
        ITableRelation GetRelation( string relationName );
    }

    /// <summary>
    /// Interface for file-based data sources
    /// </summary>
    public interface IFileList
    {
        /// <summary>
        /// Returns the files currently assigned to the data source.
        /// </summary>
        ReadOnlyCollection<string> GetFileList();

        /// <summary>
        /// Replaces the assigned files with the given read-only list.
        /// </summary>
        void SetFileList( ReadOnlyCollection<string> fileList );
    }

    /// <summary>
    /// General interface for a JSON data object.
    /// </summary>
    interface IJsonWrapper : IList, IOrderedDictionary
    {
        /// <summary>
        /// Gets whether the data object is an array.
        /// </summary>
        bool IsArray { get; }
        /// <summary>
        /// Gets whether the data object is a boolean value.
        /// </summary>
        bool IsBoolean { get; }
        /// <summary>
        /// Gets whether the data object is a double value.
        /// </summary>
        bool IsDouble { get; }
        /// <summary>
        /// Gets whether the data object is an int value.
        /// </summary>
        bool IsInt { get; }
        /// <summary>
        /// Gets whether the data object is a long value.
        /// </summary>
        bool IsLong { get; }
        /// <summary>
        /// Gets whether the data object is an object value.
        /// </summary>
        bool IsObject { get; }
        /// <summary>
        /// Gets whether the data object is a string value.
        /// </summary>
        bool IsString { get; }

        /// <summary>
        /// Returns the value as a boolean.
        /// </summary>
        bool GetBoolean();
        /// <summary>
        /// Returns the value as a double.
        /// </summary>
        double GetDouble();
        /// <summary>
        /// Returns the value as an int.
        /// </summary>
        int GetInt();
        /// <summary>
        /// Returns the JSON type of the value.
        /// </summary>
        JsonType GetJsonType();
        /// <summary>
        /// Returns the value as a long.
        /// </summary>
        long GetLong();
        /// <summary>
        /// Returns the value as a string.
        /// </summary>
        string GetString();

        /// <summary>
        /// Sets the value to the supplied boolean.
        /// </summary>
        void SetBoolean(bool val);
        /// <summary>
        /// Sets the value to the supplied double-precision floating point value.
        /// </summary>
        void SetDouble(double val);
        /// <summary>
        /// Sets the value to the supplied integer.
        /// </summary>
        void SetInt(int val);
        /// <summary>
        /// Set the value to a specific <see cref="evrilix.ListLabel19.DataProviders.JsonType"/>.
        /// </summary>
        /// <param name="type">
        /// The JSON type into which to convert this data.
        /// </param>
        void SetJsonType(JsonType type);
        /// <summary>
        /// Sets the value to the supplied 64-bit integer.
        /// </summary>
        void SetLong(long val);
        /// <summary>
        /// Sets the value to a string.
        /// </summary>
        /// <param name="val">
        /// The string to set the value to.
        /// </param>
        void SetString(string val);

        /// <summary>
        /// Returns the value as a JSON-formatted string.
        /// </summary>
        string ToJson();
        /// <summary>
        /// Formats this data as JSON.
        /// </summary>
        /// <param name="writer">
        /// The writer to use for formatting.
        /// </param>
        void ToJson(JsonWriter writer);
    }

    /// <summary>
    /// Abstracts an external data source containing multiple base tables
    /// </summary>
    public interface ISupplyBaseTables
    {
        /// <summary>
        /// Returns a list of base data tables (e.g. SQL commands) that can be used depending
        /// on the context of the dialog
        /// </summary>
        ReadOnlyCollection<string> GetBaseTableList();
    }

    /// <summary>
    /// An interface to access the original data structure of a data component
    /// </summary>
    interface ISupplyParentTable
    {
        /// <summary>
        /// Null-checks are the caller's job; the chain of ParentTable links leads back to the
        /// original data structure.
        /// </summary>
        ISupplyParentTable ParentTable
        {
            get;
        }

        string SourcePropertyName
        {
            get;
        }
    }

    /// <summary>
    /// Abstracts a data table
    /// </summary>
    public interface ITable
    {
        /// <summary>
        /// Gets whether this data provider is able to calculate the amount of data rows deterministically and fast
        /// </summary>
        bool SupportsCount
        {
            get;
        }

        /// <summary>
        /// Gets whether this data provider is able to sort result sets by columns
        /// </summary>
        bool SupportsSorting
        {
            get;
        }

        /// <summary>
        /// Gets whether this data provider is able to sort result sets by arbitrary SQL statements
        /// </summary>
        bool SupportsAdvancedSorting
        {
            get;
        }

        /// <summary>
        /// Gets whether this data provider is able to filter result sets by arbitrary SQL statements
        /// </summary>
        bool SupportsFiltering
        {
            get;
        }

        /// <summary>
        /// Applies a sort string to the table
        /// </summary>
        void ApplySort(string sortDescription);

        /// <summary>
        /// Applies a filter to the table
        /// </summary>
        void ApplyFilter(string filter);

        /// <summary>
        /// Returns the amount of data rows in the table
        /// </summary>
        int Count
        {
            get;
        }

        /// <summary>
        /// Returns the name of the data table
        /// </summary>
        string TableName
        {
            get;
        }

        /// <summary>
        /// Gets all rows in this table
        /// </summary>
        IEnumerable<ITableRow> Rows
        {
            get;
        }

        /// <summary>
        /// The sort options the table offers, as read-only strings that can be passed to ApplySort.
        /// </summary>
        ReadOnlyCollection<string> SortDescriptions
        {
            get;
        }

        /// <summary>
        /// A row describing the table's columns, for reading the schema without reading data.
        /// </summary>
        ITableRow SchemaRow
        {
            get;
        }
    }

    /// <summary>
    /// Abstracts a column in a data table
    /// </summary>
    public interface ITableColumn
    {
        /// <summary>
        /// Description of the column
        /// </summary>
        string ColumnName
        {
            get;
        }

        /// <summary>
        /// The data type
        /// </summary>
        Type DataType
        {
            get;
        }

        /// <summary>
        /// The content of the column
        /// </summary>
        object Content
        {
            get;
        }

        /// <summary>
        /// The data type of the column
        /// </summary>
        LlFieldType FieldType
        {
            get;
        }
    }

    /// <summary>
    /// Abstracts a relation between two data tables
    /// </summary>
    public interface ITableRelation
    {
        /// <summary>
        /// Description of the relation
        /// </summary>
        string RelationName
        {
            get;
        }

        /// <summary>
        /// Name of the column in the parent table
        /// </summary>
        string ParentColumnName
        {
            get;
        }

        /// <summary>
        /// Name of the column in the child table
        /// </summary>
        string ChildColumnName
        {
            get;
        }

        /// <summary>
        /// Name of the parent table
        /// </summary>
        string ParentTableName
        {
            get;
        }

        /// <summary>
        /// Name of the child table
        /// </summary>
        string ChildTableName
        {
            get;
        }
    }

    /// <summary>
    /// Abstracts a data row in a data table
    /// </summary>
    public interface ITableRow
    {
        /// <summary>
        /// Returns true if the data provider supports returning a parent row for a specific relation
        /// </summary>
        bool SupportsGetParentRow
        {
            get;
        }

        /// <summary>
        /// Returns the name of the table the row belongs to
        /// </summary>
        string TableName
        {
            get;
        }

        /// <summary>
        /// Returns the columns of the entity
        /// </summary>
        ReadOnlyCollection<ITableColumn> Columns
        {
            get;
        }

        /// <summary>
        /// Obtains a data table providing child nodes in a nested scenario
        /// </summary>
        /// <param name="relation">Relation object in the case of a union of two related tables</param>
        /// <returns>Child table or null</returns>
        ITable GetChildTable(ITableRelation relation);

        /// <summary>
        /// Obtains a data row in the parent of the nested structure or the base data object in the union structure
        /// </summary>
        /// <param name="relation">Relation object in the case of a union of two related tables</param>
        /// <returns>Parent row or null</returns>
        ITableRow GetParentRow(ITableRelation relation);
    }

    /// <summary>
    /// Method that accepts a JSON data object and produces the .Net object it
    /// represents.
    /// </summary>
    /// <param name="input">
    /// JSON data object.
    /// </param>
    /// <returns>
    /// .Net object value of JSON data object.
    /// </returns>
    delegate object ImporterFunc(object input);
    /// <summary>
    /// Typed form of ImporterFunc for converting a known JSON input type into a specific value
    /// type.
    /// </summary>
    delegate TValue ImporterFunc<TJson, TValue>(TJson input);

    /// <summary>
    /// The type of json node represented by a JSON data object.
    /// </summary>
    enum JsonType
    {
        /// <summary>
        /// None is 0, so a freshly defaulted value reports no JSON type.
        /// </summary>
        None,
        Object,
        Array,
        String,
        Int,
        Long,
        Double,
        Boolean
    }

    /// <summary>
    /// Represents the tokens that make up a JSON stream.
    /// </summary>
    enum JsonToken
    {
        /// <summary>
        /// Indicates that no token has been read.
        /// </summary>
        None,
        /// <summary>
        /// Indicates an ObjectStart.
        /// </summary>
        ObjectStart,
        /// <summary>
        /// Indicates an PropertyName.
        /// </summary>
        PropertyName,
        /// <summary>
        /// Indicates an ObjectEnd.
        /// </summary>
        ObjectEnd,
        /// <summary>
        /// Indicates an ArrayStart.
        /// </summary>
        ArrayStart,
        /// <summary>
        /// Indicates an ArrayEnd.
        /// </summary>
        ArrayEnd,
        /// <summary>
        /// Indicates an Int.
        /// </summary>
        Int,
        /// <summary>
        /// Indicates an Long.
        /// </summary>
        Long,
        /// <summary>
        /// Indicates an Double.
        /// </summary>
        Double,
        /// <summary>
        /// Indicates an String.
        /// </summary>
        String,
        /// <summary>
        /// Indicates an Boolean.
        /// </summary>
        Boolean,
        /// <summary>
        /// Indicates an Null.
        /// </summary>
        Null
    }

    /// <summary>
    /// Describes the condition under which an exporter is used.
    /// </summary>
    enum Condition
    {
        /// <summary>
        /// The exporter may be used only when the value being serialized is the member of an array.
        /// </summary>
        InArray,
        /// <summary>
        /// The exporter may be used only when the value being serialized is the member of an object.
        /// </summary>
        InObject,
        /// <summary>
        /// The exporter may be used only when the value being serialized is not a property of the object that contains it.
        /// </summary>
        NotAProperty,
        /// <summary>
        /// The exporter may be used only when the value being serialized is the member of an object and most serialize exactly as a property.
        /// </summary>
        Property,
        /// <summary>
        /// The exporter may be used in any condition.
        /// </summary>
        Value
    }

    /// <summary>
    /// Defines a method that converts an object of a .Net type into JSON and
    /// writes the resulting text to the supplied <see cref="JsonWriter"/>.
    /// </summary>
    /// <param name="obj">
    /// The object to convert.
    /// </param>
    /// <param name="writer">
    /// The output for the JSON.
    /// </param>
    /// <typeparam name="T">
    /// The .Net type of <paramref name="obj"/>.
    /// </typeparam>
    delegate void ExporterFunc<T>(T obj, JsonWriter writer);

    /// <summary>
    /// Defines a method that converts an object of a .Net type into JSON and
    /// writes the resulting text to the supplied <see cref="JsonWriter"/>.
    /// </summary>
    /// <param name="obj">
    /// The object to convert.
    /// </param>
    /// <param name="writer">
    /// The output for the JSON.
    /// </param>
    delegate void ExporterFunc(object obj, JsonWriter writer);
    /// <summary>
    /// Numbering starts at 65536 so parser states never coincide with a character code read from
    /// the input, letting one int slot hold either a character or a state; values after None follow
    /// in declaration order, so inserting a member shifts every later one.
    /// </summary>
    enum ParserToken
    {
        /// <summary>
        /// Parser value denoting no input state.
        /// </summary>
        None = 65536,
        /// <summary>
        /// Parser value representing a numeric value read from the input
        /// stream.
        /// </summary>
        Number,
        /// <summary>
        /// Parser token representing the Boolean value <c>true</c> read from the
        /// input stream.
        /// </summary>
        True,
        /// <summary>
        /// Parser token representing the Boolean value <c>false</c> read from the
        /// input stream.
        /// </summary>
        False,
        /// <summary>
        /// Parser token representing the JavaScript <c>null</c> value read from
        /// the input stream.
        /// </summary>
        Null,
        /// <summary>
        /// Parser token representing a string read from the input stream.
        /// </summary>
        CharSeq,
        /// <summary>
        /// Parser token representing a character read from the input stream.
        /// </summary>
        Char,
        /// <summary>
        /// Parser token representing text read from the input stream.
        /// </summary>
        Text,
        /// <summary>
        /// Internal parser state used to track the state of input streams.
        /// </summary>
        Object,
        /// <summary>
        /// Internal parser state used to track the state of input streams.
        /// </summary>
        ObjectPrime,
        /// <summary>
        /// Internal parser state used to track the state of input streams.
        /// </summary>
        Pair,
        /// <summary>
        /// Internal parser state used to track the state of input streams.
        /// </summary>
        PairRest,
        /// <summary>
        /// Internal parser state used to track the state of input streams.
        /// </summary>
        Array,
        /// <summary>
        /// Internal parser state used to track the state of input streams.
        /// </summary>
        ArrayPrime,
        /// <summary>
        /// Internal parser state used to track the state of input streams.
        /// </summary>
        Value,
        /// <summary>
        /// Internal parser state used to track the state of input streams.
        /// </summary>
        ValueRest,
        /// <summary>
        /// Internal parser state used to track the state of input streams.
        /// </summary>
        String,
        /// <summary>
        /// Value denoting the end of the input stream.
        /// </summary>
        End,
        /// <summary>
        /// Internal parser state to track end of an empty list.
        /// </summary>
        Epsilon
    }

    /// <summary>
    /// Caches reflection data for one member; IsField tells whether Info is a field rather than a
    /// property, and Type holds its data type.
    /// </summary>
    struct PropertyMetadata
    {
        public MemberInfo Info;
        public bool IsField;
        public Type Type;
    }

    enum PropertyType
    {
        Column,
        Enumerable,
        GenericEnumerable,
        ListSource,
        Class
    }

    /// <summary>
    /// Creates a new empty JSON wrapper each time it is called.
    /// </summary>
    delegate IJsonWrapper WrapperFactory();
}

namespace evrilix.ListLabel19.DesignerExtensions
{
    using System;
    using System.Runtime.InteropServices;
    using System.Drawing;

    #pragma warning disable 1591 // Disable "Missing XML comment" compiler warning

    /// <summary>
    /// Selects how a boolean designer property is shown: as yes/no or as true/false.
    /// </summary>
    public enum BoolDesignerPropertyType
    {
        YesNo = 0,
        TrueFalse = 1
    }
 
    /// <summary>
    /// The numbers are passed to the designer as codes, so the explicit values must stay as they
    /// are.
    /// </summary>
    internal enum DesignerPropertyType
    {
        Boolean = 0,
        Text = 1,
        Numeric = 2,
        Dictionary = 3,
        Unit = 4,
        Percentage = 5,
        PointSize = 6,
        Color = 7,
        Font = 8,
        DialogBased = 9
    }
 
    /// <summary>
    /// Internal! You need not care about this interface and should not implement it!
    /// </summary>
    [ComVisible(true), Guid("3cbae4e7-8880-11d2-96a3-0060086fefd3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDesignerFunction
    {
        /// <summary>
        /// PreserveSig keeps the HRESULT as the int return instead of turning failures into
        /// exceptions, so a non-negative value means success and callers must check it themselves.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetLLJob(int hLLJob, int pLLBase);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetOption(int nOption, int nValue);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetOption(int nOption, out int pnValue);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetName(out string pbsName);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetDescr(out string pbsDescr);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetGroups(out string pbsGroups);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetGroupDescr(string bsGroup, out string pbsDescr);

        /// <summary>
        /// Reports the lowest and highest argument counts accepted; Execute and CheckSyntax take at
        /// most four arguments.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetParaCount(out int pnMinParas, out int pnMaxParas);

        /// <summary>
        /// One type code for the result and one for each of the four argument slots.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetParaTypes
            (
            out int pnTypeRes,
            out int pnTypeArg1,
            out int pnTypeArg2,
            out int pnTypeArg3,
            out int pnTypeArg4
            );

        /// <summary>
        /// The four VarArg slots carry the arguments; nArgs tells how many of them are used and the
        /// rest should be ignored, and pbsError is in/out so the function can replace the message
        /// text.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int CheckSyntax
            (
            ref string pbsError,
            out int pnTypeRes,
            out int pnTypeResLL,
            ref int pnDecs,
            int nArgs,
            object VarArg1,
            object VarArg2,
            object VarArg3,
            object VarArg4
            );

        /// <summary>
        /// Same argument scheme as CheckSyntax; the result value, its type and the decimal count
        /// all come back through the out and ref parameters.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int Execute
            (
            out object pVarRes,
            out int pnTypeRes,
            out int pnTypeResLL,
            ref int pnDecs,
            int nArgs,
            object VarArg1,
            object VarArg2,
            object VarArg3,
            object VarArg4
            );

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetVisibleFlag(out bool pbVisible);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetParaValueHint(int nPara, out string pbsHint, out string pbsTabbedList);
    }

    /// <summary>
    /// Internal! You need not care about this interface and should not implement it!
    /// </summary>
    [ComVisible(true), Guid("3cbae4e6-8880-11d2-96a3-0060086fefd3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDesignerFunctionEnumeration
    {
        /// <summary>
        /// Without PreserveSig the runtime maps a failing HRESULT from the native side into an
        /// exception and hides the return code, so callers see errors as thrown exceptions here,
        /// unlike the function and object interfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Error)]
        void Next(int size, [MarshalAs(UnmanagedType.IUnknown)] out object functions, out int count);

        [return: MarshalAs(UnmanagedType.Error)]
        void Skip(int value);

        [return: MarshalAs(UnmanagedType.Error)]
        void Reset();

        [return: MarshalAs(UnmanagedType.Error)]
        IDesignerFunctionEnumeration Clone();
    }

    /// <summary>
    /// COM contract for a custom designer object; the Guid and the method order define the vtable,
    /// so methods must not be reordered, inserted or removed, and every member returns an HRESULT
    /// the host inspects.
    /// </summary>
    [ComVisible(true), Guid("3cbae4e9-8880-11d2-96a3-0060086fefd3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDesignerObject
    {
        /// <summary>
        /// The job handle and base pointer are passed as 32-bit ints, so this signature only
        /// matches a 32-bit host process.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetLLJob(int hLLJob, int pLLBase);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetName(out string pbsName);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetDescr(out string pbsDescr);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetIcon(out IntPtr phIcon);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int IsProjectSupported(int nProjType, out bool pbSupported);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetOption(int nOption, int nValue);

        /// <summary>
        /// Unlike SetOption, the value comes back as a pointer-sized IntPtr rather than int.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetOption(int nOption, out IntPtr pnValue);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetOptionString(string sOption, string sText);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetOptionString(string sOption, out string psText);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetParameters([MarshalAs(UnmanagedType.IUnknown)] object pUnk);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetParameters([MarshalAs(UnmanagedType.IUnknown)] object pUnk);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int Clone([MarshalAs(UnmanagedType.IUnknown)] out object ppNewObj);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int FirstCreation(IntPtr hWndParent);

        /// <summary>
        /// ptMinSize is a single int passed by reference, written in place by the callee.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetMinDimensionsSCM(bool bForNew, ref int ptMinSize);

        /// <summary>
        /// prcPaint is passed by reference so the native side sees the caller's rectangle directly
        /// rather than a copy.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int Show
            (
            IntPtr hDC,
            ref RECT prcPaint,
            IntPtr hExportProfJob,
            IntPtr hExportProfList,
            int nExportVerbosity,
            int nDestination,
            bool bSelected
            );

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetTrueRect(ref RECT prc);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetErrorcode();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int AllowPageBreak();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int ResetPrintState();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int ForceResetPrintState();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int PrintWaiting();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int PrintUnfinished();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int PrintFinished();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int PrintPastFinished();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetNtfySink([MarshalAs(UnmanagedType.IUnknown)] object pNtfySink);

        /// <summary>
        /// The mouse point is passed by value as the packed 8-byte PointInt.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int Edit(IntPtr hWnd, PointInt ptMouse);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int ClearEditPartInfo();

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int CanEditPart(PointInt ptMouse, IntPtr phMenu);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int EditPart(IntPtr hWnd, PointInt ptMouse, int nMenuID);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int CancelEditPart();

        /// <summary>
        /// pdwEffect is a raw pointer; the callee writes the drop effect through it, and bQuery
        /// separates a query pass from the actual drop.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int OnDragDrop(IntPtr pDataObj, int grfKeyState, PointInt p, IntPtr pdwEffect, bool bQuery);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int IsSetFontSupported(out bool pbSupported);

        /// <summary>
        /// The font structure and color are passed as raw pointers and must stay valid for the
        /// whole call.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int SetFont(IntPtr pLF, int nSize, IntPtr rgbColor);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int OnObject(IntPtr hDC, PointInt ptMouse);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int InObject(IntPtr hDC, PointInt ptMouse);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int CalcDistanceToFrame(IntPtr hDC, PointInt ptMouse, ref int pnDistance);

        /// <summary>
        /// phCrs is by reference so the object can hand back the cursor handle the host should
        /// show.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int OnMouseMove(IntPtr hDC, PointInt ptMouse, ref IntPtr phCrs);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int OnMouseLButton(IntPtr hDC, PointInt ptMouse, IntPtr hWnd);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int OnDeclareChartRow(string sActiveTable);

        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int CanCreateObjectFromType(int nLLType, string sVarName, ref RECT prcCreate);

        /// <summary>
        /// prcSpaceAvailable is a raw rectangle pointer, while the two heights are written back
        /// through the refs.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.Error)]
        int GetVarSizeInfo(IntPtr hDC, IntPtr prcSpaceAvailable, ref int pnMinHeight, ref int pnIdealHeight);
    }

    /// <summary>
    /// Internal! You need not care about this interface and should not implement it!
    /// </summary>
    [ComVisible(true), Guid("3cbae4e8-8880-11d2-96a3-0060086fefd3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDesignerObjectEnumeration
    {
        /// <summary>
        /// Same enumeration shape as the function enumeration but a separate Guid; the out object
        /// is marshalled as a bare IUnknown and count reports how many entries were filled, which
        /// may be fewer than size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Error)]
        void Next(int size, [MarshalAs(UnmanagedType.IUnknown)] out object functions, out int count);

        [return: MarshalAs(UnmanagedType.Error)]
        void Skip(int value);

        [return: MarshalAs(UnmanagedType.Error)]
        void Reset();

        [return: MarshalAs(UnmanagedType.Error)]
        IDesignerObjectEnumeration Clone();
    }

    #pragma warning restore 1591 // Disable "Missing XML comment" compiler warning

}
