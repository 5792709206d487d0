using System;
using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19.Dom
{
    #region Enumerations

    /// <summary>
    /// Specifies the access mode when creating a new LlDom instance
    /// </summary>
    [Flags]
    public enum LlDomAccessMode
    {
        /// <summary>
        /// LlDom instance is allowed to change the file's info
        /// </summary>
        ReadWrite = 0x40000000,
        /// <summary>
        /// LlDom instance is allowed to read the file's info
        /// </summary>
        ReadOnly = 0x00000000,
    }

    /// <summary>
    /// Specifies the file open mode when creating a new LlDom instance
    /// </summary>
    [Flags]
    public enum LlDomFileMode
    {
        /// <summary>
        /// LlDom instance opens an existing file.
        /// </summary>
        Open = 0x00000000,
        /// <summary>
        /// LlDom instance creates a new file if no file with the specified
        /// file name exists. If such a file exists, it will be loaded.
        /// </summary>
        Create = 0x10000000,
        /// <summary>
        /// LlDom instance creates a new file. If the specified file
        /// already exists, it will be overwritten.
        /// </summary>
        CreateNew = 0x20000000,
        /// <summary>
        /// LlDom instance opens an existing file, or creates a new file
        /// if no file with the specified file name exists.
        /// </summary>
        OpenOrCreate = 0x30000000,
    }

    /// <summary>
    /// Specifies the settings when creating a new LlDom instance
    /// </summary>
    [Flags]
    public enum LlDomSettings
    {
        /// <summary>
        /// LlDom instance fails if errors are encountered parsing a file
        /// </summary>
        IgnoreErrors = 0x08000000,
        /// <summary>
        /// LlDom instance does not interact with a printer
        /// </summary>
        NoPrinterInitialization = 0x04000000,
	}

    /// <summary>
    /// Specifies the kind of a crosstab cell
    /// </summary>
    internal enum EnumCrosstabCellType
    {
        /// <summary>
        /// No cell kind: the collection keeps its list as it is
        /// </summary>
        None = -1,
        /// <summary>
        /// Unknown cell kind
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Group label cell
        /// </summary>
        GroupLabel = 1,
        /// <summary>
        /// Sum label cell
        /// </summary>
        SumLabel = 2,
    }

    /// <summary>
    /// Specifies the type of an input control
    /// </summary>
    public enum LlDomControlType
    {
        /// <summary>
        /// Text input
        /// </summary>
        Text = 0,
        /// <summary>
        /// Date input
        /// </summary>
        Date = 1,
        /// <summary>
        /// Boolean input shown as yes/no
        /// </summary>
        BooleanYesNo = 2,
        /// <summary>
        /// Boolean input shown as true/false
        /// </summary>
        BooleanTrueFalse = 3,
    }

    /// <summary>
    /// Specifies the shape of a gauge
    /// </summary>
    public enum LlDomGaugeType
    {
        /// <summary>
        /// Round gauge
        /// </summary>
        Round = 0,
        /// <summary>
        /// Vertical linear gauge
        /// </summary>
        LinearVertical = 1,
        /// <summary>
        /// Horizontal linear gauge
        /// </summary>
        LinearHorizontal = 2,
    }

    /// <summary>
    /// Specifies the type of contents of a data source
    /// </summary>
    public enum LlDomSourceContentsType
    {
        /// <summary>
        /// Text contents
        /// </summary>
        Text = 0x10000000,
        /// <summary>
        /// Boolean contents
        /// </summary>
        Boolean = 0x02000000,
        /// <summary>
        /// Numeric contents
        /// </summary>
        Numeric = 0x08000000,
        /// <summary>
        /// Date contents
        /// </summary>
        Date = 0x04000000,
    }

    /// <summary>
    /// Specifies the type of a data source
    /// </summary>
    public enum LlDomSourceType
    {
        /// <summary>
        /// Database source
        /// </summary>
        Database = 0,
        /// <summary>
        /// Choice list source
        /// </summary>
        Choice = 1,
        /// <summary>
        /// Text source
        /// </summary>
        Text = 2,
    }
	#endregion
}
