using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// Function pointers into the native reader, bound once in the static constructor. They stay
    /// null if the module is missing, so callers must check AreLoaded first.
    /// </summary>
    static class XlsStaticMethods
    {
        internal static XlsGetTables GetTables;
        internal static XlsOpenWorkbook OpenWorkBook;
        internal static XlsGetRowIndex GetFirstRowIndex;
        internal static XlsGetRowIndex GetLastRowIndex;
        internal static XlsGetColumnTypes GetColumnTypes;
        internal static XlsGetColumnNames GetColumnNames;
        internal static XlsGetCellContent GetCellContent;


        internal static XlsGetColumnIndex GetFirstColumnIndex;
        internal static XlsGetColumnIndex GetLastColumnIndex;

        internal static XlsSetLicCode SetLicCode;

        static IntPtr _moduleHandle;
        
        /// <summary>
        /// No null check on the address; a missing export makes GetDelegateForFunctionPointer
        /// throw, which surfaces as a TypeInitializationException.
        /// </summary>
        static Delegate LoadFunction<T>(IntPtr hModule, string functionName)
        {
            IntPtr functionAddress = NativeMethods.GetProcAddress(hModule,functionName);
            Delegate functionDelegate = Marshal.GetDelegateForFunctionPointer(
                functionAddress, typeof(T));
            return functionDelegate;
        }

        static XlsStaticMethods()
        {
            // Picks the module name by pointer size, so a 32-bit process loads one file and a
            // 64-bit process the other.
            string moduleName = IntPtr.Size == 4 ? "cmll19ex.llx" : "cxll19ex.llx";
            _moduleHandle = NativeMethods.LoadLibrary(moduleName);
            // On load failure all delegates stay null and AreLoaded reports false instead of
            // throwing.
            if (_moduleHandle == IntPtr.Zero)
                return;
            GetTables = (XlsGetTables)LoadFunction<XlsGetTables>(_moduleHandle, "XlsGetTables");
            OpenWorkBook = (XlsOpenWorkbook)LoadFunction<XlsOpenWorkbook>(_moduleHandle, "XlsOpenWorkbook");
            GetFirstRowIndex = (XlsGetRowIndex)LoadFunction<XlsGetRowIndex>(_moduleHandle, "XlsGetFirstRowIndex");
            GetLastRowIndex = (XlsGetRowIndex)LoadFunction<XlsGetRowIndex>(_moduleHandle, "XlsGetLastRowIndex");
            GetColumnTypes = (XlsGetColumnTypes)LoadFunction<XlsGetColumnTypes>(_moduleHandle, "XlsGetTypes");
            GetCellContent = (XlsGetCellContent)LoadFunction<XlsGetCellContent>(_moduleHandle, "XlsGetCellContent");
            GetColumnNames = (XlsGetColumnNames)LoadFunction<XlsGetColumnNames>(_moduleHandle, "XlsGetColumnNames");

            GetFirstColumnIndex = (XlsGetColumnIndex)LoadFunction<XlsGetColumnIndex>(_moduleHandle, "XlsGetFirstColumnIndex");
            GetLastColumnIndex = (XlsGetColumnIndex)LoadFunction<XlsGetColumnIndex>(_moduleHandle, "XlsGetLastColumnIndex");

            // Must run before any other export is used; its 0 or -1 result is not checked.
            SetLicCode = (XlsSetLicCode)LoadFunction<XlsSetLicCode>(_moduleHandle, "XlsSetLicCode");
            SetLicCode("Usage only through List & Label. Any other usage is strictly prohibited. API might stop working at any time.");
        }

        /// <summary>
        /// True only if the native module loaded; it does not check that each export was found.
        /// </summary>
        internal static bool AreLoaded()
        {
            return _moduleHandle != IntPtr.Zero;
        }
       #region Delegates for functions

        /// <summary>
        /// Method <c>XlsGetCellContent</c> returns the value of the cell as String
        /// </summary>
        /// <param name="hJob">
        /// The handle to the job with the workbook being queried
        /// </param>
        /// <param name="tableName">
        /// Name of the table in the recordset 
        /// </param>
        /// <param name="rowIndex">
        /// The index of the row
        /// </param>
        /// <param name="columnIndex">
        /// The index of the column
        /// </param>
        /// <param name="cellContents">
        /// This parameter returns the contents of the cell
        /// </param>
        /// <param name="bufLen">
        /// Lenght of the buffer
        /// </param>
        /// <param name="format">
        /// This parameter returns the format of the cell
        /// </param> 
        /// <returns>
        /// int&gt;=0 data length, &lt;0 Error
        /// </returns>
        internal delegate Int32 XlsGetCellContent(Int32 hJob, [MarshalAs(UnmanagedType.LPWStr)]string tableName, Int32 rowIndex, Int32 columnIndex, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder cellContents, Int32 bufLen, ref Int32 format);
        
        /// <summary>
        /// Method <c>XlsGetColumnIndex</c>
        /// </summary>
        /// <param name="hJob">
        ///  The handle to the job with the workbook being queried
        /// </param>
        /// <param name="tableName">
        /// Name of the table in the recordset
        /// </param>        
        /// <returns>
        /// int &gt;=0:   column index
        /// int &lt;0:    XLS error code
        /// </returns>
        internal delegate Int32 XlsGetColumnIndex(Int32 hJob, [MarshalAs(UnmanagedType.LPWStr)] string tableName); 

        /// <summary>
        /// Method <c>XlsGetColumnNames</c> returns the list of columns in the selected table
        /// </summary>
        /// <param name="hJob">
        ///  The handle to the job with the workbook being queried
        /// </param>
        /// <param name="tableName">
        /// Name of the table in the recordset
        /// </param>
        /// <param name="columnTypes">
        /// This parameter returns the names  of the column, each column name is separated by  a TAB
        /// </param>
        /// <param name="bufLen">
        /// Lenght of the buffer
        /// </param>
        /// <returns>
        /// int &gt;=0, data length &lt;0, Error code
        /// </returns>
        internal delegate Int32 XlsGetColumnNames(Int32 hJob,[MarshalAs(UnmanagedType.LPWStr)] string tableName, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder columnTypes, Int32 bufLen);
        
        /// <summary>
        /// Method <c>XlsGetColumnTypes</c> returns the list of column types
        /// </summary>
        /// <param name="hJob">
        ///  The handle to the job with the workbook being queried
        /// </param>
        /// <param name="tableName">
        /// Name of the table in the recordset
        /// </param>
        /// <param name="columnTypes">
        /// This parameter returns the type of the column, each type is separated by  a TAB
        /// </param>
        /// <param name="bufLen">
        /// Lenght of the buffer
        /// </param>
        /// <returns>
        /// int &gt;=0, data length &lt;0, Error code
        /// </returns>
        internal delegate Int32 XlsGetColumnTypes(Int32 hJob,[MarshalAs(UnmanagedType.LPWStr)] string tableName, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder columnTypes, Int32 bufLen);

        /// <summary>
        /// Method <c>XlsGetRowIndex</c> gets the index of the first row with data in a worksheet
        /// </summary>
        /// <param name="hJob">
        /// the handle to the job with the workbook being queried
        /// </param>
        /// <param name="tableName">
        /// name of the table, a wrksheet
        /// </param>
        /// <returns>
        /// int &gt;=0: index of the first row with data
        /// int &lt;0:  XLS error code
        /// </returns>
        internal delegate Int32 XlsGetRowIndex(Int32 hJob, [MarshalAs(UnmanagedType.LPWStr)] string tableName);

       /// <summary>
        /// Method <c>XlsGetTables</c> returns the names of the table, worksheet names from a workbook are used to determine a name for the table
        /// </summary>
        /// <param name="hJob">
        ///  the handle to the job with the workbook being queried
        /// </param>
        /// <param name="tableNames">
        ///  The method returns the list of names of the tables. Each name is separated by a TAB
        /// </param>
        /// <param name="bufLen">
        /// Length of the buffer <paramref name="tableNames"/>
        /// </param>
        /// <returns>
        /// int &gt;=0: Length of the buffer
        /// int &lt;0:  XLS error code
        /// </returns>
        internal delegate Int32 XlsGetTables(Int32 hJob, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder tableNames, Int32 bufLen);

        /// <summary>
        ///  Method <c>XlsOpenWorkBook</c> opens Excel 2007-2010 workbook (*.XLS, *.XLSX) in the  List&amp;Label's "job" data area
        /// </summary>
        /// <param name="sFileName">
        /// the xls file name
        /// </param>
        /// <param name="bFirstRowAreColumnNames">
        /// To treat the first row as column names
        /// </param>
        /// <returns>
        /// int &lt;0,  error code
        /// int &gt;0,  handle for the opened workbook
        /// </returns>
        internal delegate Int32 XlsOpenWorkbook(
                    [MarshalAs(UnmanagedType.LPWStr)] string sFileName,
                    Boolean bFirstRowAreColumnNames
                    );

        /// <summary>
        /// Activates the extender module. 
        /// </summary>
        /// <param name="licenseCode"></param>
        /// <returns>0 ok, -1 error in parameters </returns>
        internal delegate Int32 XlsSetLicCode([MarshalAs(UnmanagedType.LPWStr)] string licenseCode);
        #endregion
    }
}
