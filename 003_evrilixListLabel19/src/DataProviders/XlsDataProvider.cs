/*
 * Serves the worksheets of a workbook as tables through native functions held by XlsStaticMethods.
 * The first read of Tables opens the workbook once, splits the tab-separated sheet names, keeps
 * those that SheetNames allows, and wraps each in an XlsTable that shares the job handle. An
 * XlsTable yields an XlsTableRow for each row index. Each row asks the native side for column
 * types, names and cell text, and turns each cell into an XlsTableColumn whose .NET and field
 * types come from the cell type and number format. Relations, sorting and filtering are not
 * offered.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections.ObjectModel;

namespace evrilix.ListLabel19.DataProviders
{
    public sealed class XlsDataProvider: IDataProvider
    {
        /// <summary>
        /// InitTables sets both fields, and sets _initialized last; until then _tables is null.
        /// </summary>
        private bool _initialized;
        private ReadOnlyCollection<ITable> _tables;

        #region IDataProvider Members

        /// <summary>
        /// Sheets have no relations, so this and Relations return null, not an empty collection.
        /// </summary>
        ITableRelation IDataProvider.GetRelation(string relationName)
        {
            return null;
        }

        ReadOnlyCollection<ITableRelation> IDataProvider.Relations
        {
            get { return null; }
        }

        bool IDataProvider.SupportsAnyBaseTable
        {
            get { return true; }
        }

        /// <summary>
        /// Throws before storing anything when the native module failed to load. A null sheetNames
        /// becomes an empty list, which InitTables reads as "keep every sheet". The workbook itself
        /// is opened only on the first read of Tables.
        /// </summary>
        public XlsDataProvider(string fileName, bool firstRowAreColumnNames, ReadOnlyCollection<string> sheetNames)
        {
            if (!XlsStaticMethods.AreLoaded()) throw new FileNotFoundException("The required module for XLS file reading (c?ll19ex.llx) could not be found or loaded.");
            this.SheetNames = sheetNames ?? new List<string>().AsReadOnly();
            this.FileName = fileName;
            this.FirstRowContainsColumnNames = firstRowAreColumnNames;
            
        }

        /// <summary>
        /// Passing null sheet names means every sheet with at least one data row becomes a table.
        /// </summary>
        public XlsDataProvider(string fileName, bool firstRowAreColumnNames) : this(fileName, firstRowAreColumnNames, null)
        {
        }

        public string FileName
        {
            get;
            private set;
        }
        
        public bool FirstRowContainsColumnNames
        {
            get;
            private set;
        }
        
        public ReadOnlyCollection<string> SheetNames
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Loads on the first read, then returns the same cached collection each time.
        /// </summary>
        ReadOnlyCollection<ITable> IDataProvider.Tables
        {
            get
            {
                if (!_initialized) InitTables();
                return _tables;
            }
        }

        /// <summary>
        /// Linear, case-sensitive search through Tables, so the first call may open the workbook.
        /// Returns null when no sheet has that name.
        /// </summary>
        ITable IDataProvider.GetTable(string tableName)
        {
            foreach (XlsTable ctab in ((IDataProvider)this).Tables)
            {
                if (ctab.TableName == tableName)
                    return ctab;
            }
            return null;
        }

        #endregion

        #region Private methods
        
        /// <summary>
        /// Calls the native function with a 10000-char buffer. A positive return is the needed
        /// length, so the call is repeated with a buffer of exactly that size and only its text is
        /// used. A negative return is an error code and throws. The text is split at tabs with
        /// empty pieces dropped, so two names separated by two tabs still give two names.
        /// </summary>
        private string[] GetTableNames(int hJob)
        {
            StringBuilder cTables = new StringBuilder(10000);
            int len = XlsStaticMethods.GetTables(hJob, cTables, cTables.Capacity);
            if (len > 0)
            {
                cTables = new StringBuilder(len);
                len = XlsStaticMethods.GetTables(hJob, cTables, len);
            }
            if (len < 0)
                throw new ListLabelException("Error in XlsGetTables, errno: " + len.ToString());
            string[] value = cTables.ToString().Split(new char[] { '\x09' }, StringSplitOptions.RemoveEmptyEntries);
            return value;
        }
        /// <summary>
        /// Opens the workbook and passes the one job handle to every table, and through them to
        /// every row. Sheets keep workbook order. When SheetNames is empty all sheets are taken;
        /// otherwise only exact, case-sensitive matches. A sheet whose row range is empty gets a
        /// null SchemaRow and is left out.
        /// </summary>
        private void InitTables()
        {
            var jobHandle = XlsStaticMethods.OpenWorkBook(this.FileName, this.FirstRowContainsColumnNames);
            var sheets = GetTableNames(jobHandle);

            List<ITable> tables= new List<ITable>(sheets.Length);
            foreach (var sheet in sheets)
            {
                if (this.SheetNames.Count <= 0 || this.SheetNames.Contains(sheet))
                {
                    XlsTable table = new XlsTable(sheet, jobHandle, this.FirstRowContainsColumnNames);
                    if(table.SchemaRow!=null)
                        tables.Add(table);
                }
            }

            // _initialized is set last, so if opening or reading throws it stays false and the
            // next read of Tables starts again.
            _tables = tables.AsReadOnly();
            _initialized = true;
        }
        #endregion
    }

    /// <summary>
    /// Represents a XLS table (actually a worksheet)
    /// </summary>
    class XlsTable:ITable
    {
        /// <summary>
        /// Row range used by Rows and Count: _firstRowIndex is inclusive and _lastRowIndex is
        /// exclusive.
        /// </summary>
        private int _jobHandle;
        private int _firstRowIndex;
        private int _lastRowIndex;

        

        public bool SupportsCount { get { return true; } }

        public bool SupportsSorting { get { return false; } }

        public bool SupportsAdvancedSorting { get { return false; } }

        public bool SupportsFiltering { get { return false; } }

        public void ApplySort(string sortDescription)
        {
            throw new NotSupportedException();
        }

        public void ApplyFilter(string filter)
        {
            throw new NotSupportedException();
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<string> SortDescriptions
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Gets the name of the sheet
        /// </summary>
        public string TableName
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the first row of the sheet. It contains schema information
        /// </summary>
        public ITableRow SchemaRow
        {
            get;
            private set;
        }

        /// <summary>
        /// Represents the number of records in the table. In this case, it is the number of rows in the sheet
        /// </summary>
        public int Count
        {
            get;
            private set;
        }

        /// <summary>
        /// Instantiates a new instance of XlsTable
        /// </summary>
        /// <param name="tableName">the name of the table (or worksheet)</param>
        /// <param name="jobHandle">The handle of the job with the workbook</param>
        /// <param name="firstRowAreColumnNames">If this parameter is true, the first row in the table will not be taken into account</param>
        public XlsTable(string tableName, int jobHandle, bool firstRowAreColumnNames)
        {
            TableName = tableName;
            _jobHandle = jobHandle;
            // When the first row holds column names, data starts one row after the native first
            // index. Example: first index 0 and last index 10 give rows 1 to 9 and Count 9 with
            // names, or rows 0 to 9 and Count 10 without.
            _firstRowIndex = firstRowAreColumnNames ? XlsStaticMethods.GetFirstRowIndex(jobHandle, tableName) + 1 : XlsStaticMethods.GetFirstRowIndex(jobHandle, tableName);
            _lastRowIndex = XlsStaticMethods.GetLastRowIndex(jobHandle, tableName);
            Count = _lastRowIndex - _firstRowIndex;
            // SchemaRow is the first data row, built here eagerly, which reads all its cells from
            // the native module. It is null when the range is empty, and InitTables then drops the
            // sheet.
            var enumerator = this.Rows.GetEnumerator();
            this.SchemaRow = enumerator.MoveNext() ? enumerator.Current : null;
        }

        /// <summary>
        /// Gets the rows in the table
        /// </summary>
        public System.Collections.Generic.IEnumerable<ITableRow> Rows
        {
            get
            {
                // Each enumeration builds new row objects, and each row reads its cells in its
                // constructor, so iterating twice repeats the native calls.
                for (int index = _firstRowIndex; index < _lastRowIndex; index++)
                {
                    yield return new XlsTableRow(TableName, _jobHandle, index);
                }
            }
        }
    }

    class XlsTableRow:ITableRow
    {
        const int _defaultCellContentLength = 4096;
        private int _jobHandle;
        private int _rowIndex;

        /// <summary>
        /// Uses the same two-call buffer pattern as GetTableNames. The call takes the table name
        /// but no row index, so the same type list is fetched again for every row. Each
        /// tab-separated piece is parsed as an integer and cast to CellType; a non-numeric piece
        /// throws FormatException.
        /// </summary>
        private CellType[] GetColumnTypes()
        {
            StringBuilder cTypes = new StringBuilder(10000);
            int len = XlsStaticMethods.GetColumnTypes(_jobHandle, this.TableName, cTypes, cTypes.Capacity);
            if (len > 0)
            {
                cTypes = new StringBuilder(len);
                len = XlsStaticMethods.GetColumnTypes(_jobHandle, this.TableName, cTypes, len);
            }
            if (len < 0)
                throw new ListLabelException("Error in GetColumnTypes, errno: " + len.ToString());
            string[] value = cTypes.ToString().Split(new char[] { '\x09' }, StringSplitOptions.RemoveEmptyEntries);
            CellType[] retVal = new CellType[value.Length];
            for(int index =0;index<value.Length;index++)
            {
                retVal[index] = (CellType)Convert.ToInt32(value[index]);
            }
            return retVal;
        }

        /// <summary>
        /// Reads this row's cell at columnIndex as text. A positive first return, say 12, triggers
        /// a second call with a 12-char buffer. The format code is copied out before the error
        /// check, and a negative length throws.
        /// </summary>
        private string GetCellContent(int columnIndex, ref NumFormat format)
        {
            StringBuilder content = new StringBuilder(_defaultCellContentLength);
            int lFormat = 0;
            int length = XlsStaticMethods.GetCellContent(_jobHandle, this.TableName, _rowIndex, columnIndex, content, content.Capacity, ref lFormat);
            if (length > 0)
            {
                content = new StringBuilder(length);
                length = XlsStaticMethods.GetCellContent(_jobHandle, this.TableName, _rowIndex, columnIndex, content, length, ref lFormat);
            }
            format = (NumFormat)lFormat;
            if (length < 0)
                throw new ListLabelException("Error in GetCellContent, errno: " + length.ToString());

            return content.ToString();
        }

        /// <summary>
        /// Empty pieces are kept here, so an unnamed column still holds its slot. Names A, empty
        /// and C give three entries with the middle one empty, which keeps names aligned with
        /// column indexes.
        /// </summary>
        private string[] GetColumnNames(int hJob)
        {
            StringBuilder cColumns = new StringBuilder(10000);
            int len = XlsStaticMethods.GetColumnNames(hJob, this.TableName, cColumns, cColumns.Capacity);
            if (len > 0)
            {
                cColumns = new StringBuilder(len);
                len = XlsStaticMethods.GetColumnNames(hJob, this.TableName, cColumns, len);
            }
            if (len < 0)
                throw new ListLabelException("Error in XlsGetColumnNames, errno: " + len.ToString());
            string[] value = cColumns.ToString().Split(new char[] { '\x09'}, StringSplitOptions.None);
            return value;
        }

        #region ITableRow Members

        public bool SupportsGetParentRow
        {
            get { return false; }
        }

        /// <summary>
        /// Rows have no parent or child relations, so both relation methods throw.
        /// </summary>
        public ITableRow GetParentRow(ITableRelation relation)
        {
            throw new NotSupportedException();
        }

        public ITable GetChildTable(ITableRelation relation)
        {
            throw new NotSupportedException();
        }
  
        public string TableName
        {
            get; 
            private set;
        }
 
        
        public System.Collections.ObjectModel.ReadOnlyCollection<ITableColumn> Columns
        {
            get; 
            private set;
        }

        /// <summary>
        /// Every column and cell is read from the native module here, so the row holds a snapshot
        /// taken at construction.
        /// </summary>
        public XlsTableRow(string tableName, int jobHandle, int rowIndex)
        {
            _rowIndex = rowIndex;
            this.TableName = tableName;
            _jobHandle = jobHandle;
            this.Columns = GetColumns();
        }
        #endregion

        /// <summary>
        /// Walks from the native first column index up to, but not including, the last, and uses
        /// that absolute index into names and types, so both lists need more than lastColumnIndex -
        /// 1 entries. Content is always the cell text; the format returned with it decides the
        /// column types.
        /// </summary>
        public ReadOnlyCollection<ITableColumn> GetColumns()
        {
            CellType[] types = GetColumnTypes();
            var retVal = new List<ITableColumn>(types.Length);
            string[] names = GetColumnNames(_jobHandle);

            int firstColumnIndex = XlsStaticMethods.GetFirstColumnIndex(_jobHandle, this.TableName);
            int lastColumnIndex = XlsStaticMethods.GetLastColumnIndex(_jobHandle, this.TableName);

            for (int index = firstColumnIndex; index < lastColumnIndex; index++)
            {
                
                string name = names[index];
                CellType type = types[index];
                
                // Only a starting value; GetCellContent overwrites it with the cell's format.
                NumFormat format = NumFormat.NUMFORMAT_GENERAL;
                object content = GetCellContent(index, ref format);

                retVal.Add(new XlsTableColumn(name, type, content,format));
            }
            return retVal.AsReadOnly();
        }
    }

    /// <summary>
    /// One cell as a column: its name, its raw text content, and the .NET and field types derived
    /// from the cell type and number format. Content stays a string even when DataType is double or
    /// DateTime.
    /// </summary>
    class XlsTableColumn : ITableColumn
    {
        public string ColumnName
        {
            get;
            private set;
        }
        
        public Type DataType { get; private set; }
        
        public object Content { get; private set; }
        
        public LlFieldType FieldType{get;private set;}		

        /// <summary>
        /// Numbers take their types from the format; strings become Text and booleans become
        /// Boolean. Any other cell type uses the format only when it is not GENERAL, so such a cell
        /// with a date format becomes DateTime, while one with GENERAL is Unknown with string data.
        /// </summary>
        public XlsTableColumn(string columnName, CellType cellType, object content,NumFormat format)
        {
            this.ColumnName = columnName;
            this.Content = content;
            switch (cellType)
            {
                case CellType.CELLTYPE_NUMBER:
                    SetTypes(format);
                    break;
                case CellType.CELLTYPE_STRING:
                    this.DataType = typeof(string);
                    this.FieldType=LlFieldType.Text;
                    break;
                case CellType.CELLTYPE_BOOLEAN:
                    this.DataType = typeof(bool);
                    this.FieldType = LlFieldType.Boolean;
                    break;
                default:
                    if (format != NumFormat.NUMFORMAT_GENERAL)
                    {
                        SetTypes(format);
                    }
                    else
                    {
                        this.FieldType = LlFieldType.Unknown;
                        this.DataType = typeof(string);
                    }
                    break;
            }
        }
        /// <summary>
        /// Date and time formats map to DateTime with Date_Delphi, the text format maps to string,
        /// and every other format, GENERAL and unlisted ones included, maps to double as Numeric.
        /// </summary>
        private void SetTypes(NumFormat format)
        {
            switch (format)
            {
                case NumFormat.NUMFORMAT_GENERAL:
                    DataType = typeof(double);
                    this.FieldType = LlFieldType.Numeric;
                    break;
                case NumFormat.NUMFORMAT_NUMBER:
                case NumFormat.NUMFORMAT_NUMBER_D2:
                case NumFormat.NUMFORMAT_NUMBER_SEP:
                case NumFormat.NUMFORMAT_NUMBER_SEP_D2:
                case NumFormat.NUMFORMAT_CURRENCY_NEGBRA:
                case NumFormat.NUMFORMAT_CURRENCY_NEGBRARED:
                case NumFormat.NUMFORMAT_CURRENCY_D2_NEGBRA:
                case NumFormat.NUMFORMAT_CURRENCY_D2_NEGBRARED:
                case NumFormat.NUMFORMAT_PERCENT:
                case NumFormat.NUMFORMAT_PERCENT_D2:
                case NumFormat.NUMFORMAT_SCIENTIFIC_D2:
                case NumFormat.NUMFORMAT_FRACTION_ONEDIG:
                case NumFormat.NUMFORMAT_FRACTION_TWODIG:
                case NumFormat.NUMFORMAT_NUMBER_SEP_NEGBRA:
                case NumFormat.NUMFORMAT_NUMBER_SEP_NEGBRARED:
                case NumFormat.NUMFORMAT_NUMBER_D2_SEP_NEGBRA:
                case NumFormat.NUMFORMAT_NUMBER_D2_SEP_NEGBRARED:
                case NumFormat.NUMFORMAT_ACCOUNT:
                case NumFormat.NUMFORMAT_ACCOUNTCUR:
                case NumFormat.NUMFORMAT_ACCOUNT_D2:
                case NumFormat.NUMFORMAT_ACCOUNT_D2_CUR:
                case NumFormat.NUMFORMAT_CUSTOM_000P0E_PLUS0:
                    DataType = typeof(double);
                    this.FieldType = LlFieldType.Numeric;
                    break;
                case NumFormat.NUMFORMAT_DATE:
                case NumFormat.NUMFORMAT_CUSTOM_D_MON_YY:
                case NumFormat.NUMFORMAT_CUSTOM_D_MON:
                case NumFormat.NUMFORMAT_CUSTOM_MON_YY:
                case NumFormat.NUMFORMAT_CUSTOM_HMM_AM:
                case NumFormat.NUMFORMAT_CUSTOM_HMMSS_AM:
                case NumFormat.NUMFORMAT_CUSTOM_HMM:
                case NumFormat.NUMFORMAT_CUSTOM_HMMSS:
                case NumFormat.NUMFORMAT_CUSTOM_MDYYYY_HMM:
                case NumFormat.NUMFORMAT_CUSTOM_MMSS:
                case NumFormat.NUMFORMAT_CUSTOM_H0MMSS:
                case NumFormat.NUMFORMAT_CUSTOM_MMSS0:
                    DataType = typeof(DateTime);
                    this.FieldType = LlFieldType.Date_Delphi;
                    break;
                case NumFormat.NUMFORMAT_TEXT:
                    DataType = typeof(string);
                    this.FieldType = LlFieldType.Text;
                    break;
                default:
                    DataType = typeof(double);
                    this.FieldType = LlFieldType.Numeric;
                    break;
            }
        }
    }
}
