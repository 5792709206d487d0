/*
 * Runs the databound mode of the component: it turns DataSource and DataMember either into an
 * IDataProvider for relational design and printing, or into a row enumerator whose records become
 * fields and variables. AutoDesign and AutoPrint choose between three paths: simple row binding
 * through InitDataBinding and the define methods, a provider from GetDataProvider, or a temporary
 * DataSet built from a generic enumerable. Both methods unwrap a BindingSource in legacy enum
 * mode, and both end the core print job and restore an unwrapped source in a finally block. The
 * define methods share m_MasterSourceEnumerator, which InitDataBinding must create first, and they
 * advance it while calling the core's print calls. Designer preview and export jobs run through a
 * worker, and the designer enumerations hand out one element per call.
 */
using System;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using evrilix.ListLabel19;
using evrilix.ListLabel19.DesignerExtensions;
using evrilix.ListLabel19.DataProviders;

using System.Xml.XPath;
using System.Drawing.Design;

namespace evrilix.ListLabel19
{
	public partial class ListLabel : Component, IDesignerFunctionEnumeration, IDesignerObjectEnumeration
    {
        /// <summary>
        /// The core's print calls can return this value, and each loop here treats it as a request
        /// to repeat. While LlPrintFields or LlPrintFieldsEnd returns it, a new-page event is
        /// raised and printing of the same data is tried again.
        /// </summary>
        private const int RepeatDataWarning = -998;

        /// <summary>
        /// Keeps only the bits of an LlProject value that lie inside 0x000F. The AutoProjectType
        /// setter compares the masked value with Label, Card and List to reduce a flagged value to
        /// its base type.
        /// </summary>
        private const LlProject ProjectTypeMask = (LlProject)0x000F;

        #region Designer-Integration

        /// <summary>
        /// Handles designer requests to start, abort, finalize or query a preview or export job. A
        /// start passes the event args to _worker and runs its Print on a new thread, or on the
        /// calling thread when ForceSingleThread is set. Abort and finalize act only when a job
        /// thread field is set. A state query returns 0 when no thread exists or when the job kind
        /// does not match the worker's IsExporting flag.
        /// </summary>
        private void AutoDesignerPrintJobHandler(object sender, DesignerPrintJobEventArgs e)
		{
			switch(e.Function)
			{
				case LlDesignerPrintJob.StartPreview :
				case LlDesignerPrintJob.StartExport :
					// The worker must hold these args before Print runs, whichever thread runs it.
					_worker.SetEventArgs(e);

					if (!this.ForceSingleThread)
					{
						// This field is what the abort, finalize and state branches test. The
						// single-thread branch never assigns it, so those branches act only after
						// a threaded start has happened.
						_designerPrintJobThread = new Thread(new ThreadStart(_worker.Print));
						// The new thread runs in a single-threaded apartment and copies the
						// caller's culture, so formatting on the print thread matches the designer
						// thread.
						_designerPrintJobThread.SetApartmentState(ApartmentState.STA);
						_designerPrintJobThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;

						if(e.Function == LlDesignerPrintJob.StartPreview) // set thread priority for preview to be below-normal
						{
							_designerPrintJobThread.Priority = ThreadPriority.BelowNormal;
						}

						_designerPrintJobThread.Start();

						// Waits on the worker after starting the thread, before control returns to
						// the designer.
						_worker.WaitForThreadStart();
					}
					else
					{
						// In single-thread mode the whole job runs synchronously inside this event
						// handler.
						_worker.Print();
					}
					break;
				case LlDesignerPrintJob.AbortPreview:
				case LlDesignerPrintJob.AbortExport:
					// With no job thread there is nothing running in the background, so no abort
					// is sent to the worker.
					if (_designerPrintJobThread != null)
						_worker.Abort();
					break;
				case LlDesignerPrintJob.FinalizePreview:
				case LlDesignerPrintJob.FinalizeExport:
					if (_designerPrintJobThread != null)
						_worker.FinalizePrinting();
					break;
				case LlDesignerPrintJob.GetPreviewJobState:
					// A preview state query while the worker is exporting reports 0. So does a
					// query before any thread exists. Otherwise the worker's thread state is
					// returned as an int.
					if (_worker.IsExporting)
					{
						e.ReturnValue = 0;
					}
					else if (_designerPrintJobThread == null)
					{
						e.ReturnValue = 0;
					}
					else
					{
						e.ReturnValue = (int) _worker.GetThreadState();
					}
					break;
				case LlDesignerPrintJob.GetExportJobState:
					// This mirrors the preview query: it reports 0 unless the worker is exporting
					// and a job thread exists.
					if (!_worker.IsExporting)
					{
						e.ReturnValue = 0;
					}
					else if (_designerPrintJobThread == null)
					{
						e.ReturnValue = 0;
					}
					else
					{
						e.ReturnValue = (int) _worker.GetThreadState();
					}
					break;
				default:
					//Do Nothing
					break;
			}
		}

		#endregion

        #region DataBinding

        // Properties
        // ----------
        [
        DefaultValue(null),
        AttributeProvider(typeof(System.ComponentModel.IListSource)),
        Description("The data source used for DataBinding."),
        LlCategory("Data")
        ] 
            public object DataSource 
        {
            get 
            {
                return m_DataSource;
            }
            set 
            {
                // A new source invalidates everything built from the previous one, so each
                // assignment also runs CleanUpDataStructure.
                this.m_DataSource = value;
                this.CleanUpDataStructure();
            }
        }
        
        /// <summary>
        /// Turns on drilldown only when the provider has at least one table that supports
        /// filtering. In that case the DrillDownParameter option is set to 1 and
        /// AutoDrillDownJobHandler is attached. The handler is always detached first, so a missing
        /// provider, an empty table list or no filterable table leaves it detached.
        /// </summary>
        void InitDrillDown()
        {
            this.DrilldownJob -= this.AutoDrillDownJobHandler;

            IDataProvider provider = this.GetDataProvider();
            if (provider != null && provider.Tables.Count > 0)
            {
                bool filterable = false;
                foreach (ITable table in provider.Tables)
                {
                    if (table.SupportsFiltering)
                    {
                        filterable = true;
                        // One filterable table is enough, so the scan stops at the first one.
                        break;
                    }
                }
                if (filterable)
                {
                    this.Core.LlSetOption(LlOption.DrillDownParameter, 1);
                    this.DrilldownJob += this.AutoDrillDownJobHandler;
                }
            }
        }

        /// <summary>
        /// Sets the report parameter, expandable region and interactive sorting job options only
        /// when DrilldownAvailable is true. It also re-attaches the drilldown handler; removing it
        /// before adding keeps repeated calls from adding a second subscription.
        /// </summary>
        void InitReportParameterPrinting()
        {
            if (this.DrilldownAvailable)
            {
                this.Core.LlSetOption(LlOption.ReportParameterJobParameter, 1);
                this.Core.LlSetOption(LlOption.ExpandableRegionsJobParameter, 1);
                this.Core.LlSetOption(LlOption.InteractiveSortingJobParameter, 1);

                this.DrilldownJob -= this.AutoDrillDownJobHandler;
                this.DrilldownJob += this.AutoDrillDownJobHandler;
            }
        }

        [
        DefaultValue(""),
        Description("The DataMember (TableName) used for DataBinding."),
        LlCategory("Data")
        ] 
            public string DataMember 
        {
            get 
            {
                // Unlike DataSource, setting the member only stores it and triggers no cleanup.
                return m_DataMember;
            }
            set 
            {
                this.m_DataMember = value;
            }
        }
        
        
        [ Browsable(false) ]
        public Stream AutoProjectStream{ get; set; }

        
        [ Browsable(false) ]
        public Stream AutoPrinterSettingsStream{ get; set; }

        [
        DefaultValue(""),
        Description("Filename of the project file."),
        LlCategory("Data")
        ] 
            public string AutoProjectFile 
        {
            get 
            {
                return this.m_AutoProjectFile;
            }
            set 
            {
                this.m_AutoProjectFile = value;
            }
        }
        
        
        
        [
        DefaultValue(LlPrintMode.Export),
        Description("Sets the print destination for the databound mode."),
        LlCategory("Data")
        ] 
            public LlPrintMode AutoDestination 
        {
            get 
            {
                return m_AutoDestination;
            }
            set 
            {
                this.m_AutoDestination = value;
            }
        }
        
        [
        DefaultValue(""),
        Description("Sets the title for the printoptions dialog in databound mode."),
        LlCategory("Data")
        ] 
            public string AutoDialogTitle 
        {
            get 
            {
                return this.m_AutoDialogTitle;
            }
            set 
            {
                this.m_AutoDialogTitle = value;
            }
        }
        
        
        
        
        [
        DefaultValue(LlBoxType.StandardAbort),
        Description("Sets the progress box type for the databound mode."),
        LlCategory("Data")
        ] 
            public LlBoxType AutoBoxType 
        {
            get 
            {
                return this.m_AutoBoxType;
            }
            set 
            {
                this.m_AutoBoxType = value;
            }
        }
        
        
        /// <summary>
        /// Decides how the master records of a DataSet become variables or fields. It also decides
        /// whether OnAutoDefineFields advances the master enumerator at its end or inside its
        /// AsVariables branch.
        /// </summary>
        [
        DefaultValue(LlAutoMasterMode.AsFields),
        Description("Sets the \"mode\" for the Master/Detail - print."),
        LlCategory("Data")
        ] 
            public LlAutoMasterMode AutoMasterMode 
        {
            get 
            {
                return this.m_AutoMasterMode;
            }
            set 
            {
                this.m_AutoMasterMode = value;
            }
        }

        /// <summary>
        /// The setter normalizes the stored value. A FileAlsoNew flag also switches AutoFileAlsoNew
        /// on; this setter never switches it off. If the masked low bits match Label, Card or List,
        /// the value is reduced to exactly that type. NoNameInTitle from the incoming value is then
        /// added back. A value whose low bits match none of the three is stored unchanged.
        /// </summary>
        [
        DefaultValue(LlProject.List),
        Description("List & Label project type, for the databound mode."),
        LlCategory("Data")
        ] 
            public LlProject AutoProjectType 
        {
            get 
            {
                return m_AutoProjectType;
            }
            set 
            {
                m_AutoProjectType = value;

                if ((m_AutoProjectType & LlProject.FileAlsoNew) == LlProject.FileAlsoNew)
                {
                    this.AutoFileAlsoNew = true;
                }

                // Normalize projecttype info
                if ((m_AutoProjectType & ProjectTypeMask) == LlProject.Label)
                {
                    m_AutoProjectType = LlProject.Label;
                }
                else if ((m_AutoProjectType & ProjectTypeMask) == LlProject.Card)
                {
                    m_AutoProjectType = LlProject.Card;
                }
                else if ((m_AutoProjectType & ProjectTypeMask) == LlProject.List)
                {
                    m_AutoProjectType = LlProject.List;
                }
                
                // The incoming value is tested here, because the normalization above may already
                // have cleared this flag from the field.
                if ((value & LlProject.NoNameInTitle) == LlProject.NoNameInTitle)
                {
                    m_AutoProjectType |= LlProject.NoNameInTitle;
                }
            }
        }
        
        
        /// <summary>
        /// When true, AutoDesign adds FileAlsoNew to the project type it passes on.
        /// </summary>
        [
        DefaultValue(true),
        Description("Determines if it is allowed to create a new project file in databound mode."),
        LlCategory("Data")
        ] 
            public bool AutoFileAlsoNew 
        {
            get 
            {
                return this.m_AutoFileAlsoNew;
            }
            set 
            {
                this.m_AutoFileAlsoNew = value;
            }
        }
        
        
        [
        DefaultValue(true),
        Description("Determines if the the print-options dialog should be displayed in databound mode."),
        LlCategory("Data")
        ] 
            public bool AutoShowPrintOptions 
        {
            get 
            {
                return this.m_AutoShowPrintOptions;
            }
            set 
            {
                this.m_AutoShowPrintOptions = value;
            }
        }
        
        
        [
        DefaultValue(true),
        Description("Determines if a file selection dialog should be displayed in databound mode."),
        LlCategory("Data")
        ] 
            public bool AutoShowSelectFile 
        {
            get 
            {
                return this.m_AutoShowSelectFile;
            }
            set 
            {
                this.m_AutoShowSelectFile = value;
            }
        }

        internal string LastInplaceDesignerProjectFile { get; set; }

        internal string LastInplaceDesignerPrinterSettingsFile { get; set; }

        // Last project file
        [
        Browsable(false)
        ] 
            public string LastProjectFile
        {
            get 
            {
                return this.m_sLastProjectFile;
            }
            internal set 
            {
                this.m_sLastProjectFile = value;
            }
        }

        /// <summary>
        /// Returns at most one function per call, whatever size asks for. The enumerator over
        /// DesignerFunctions is created on the first call and kept in a field between calls. At the
        /// end it returns null with count 0 and drops the enumerator, so the next call starts a
        /// fresh pass.
        /// </summary>
        void IDesignerFunctionEnumeration.Next(int size, out object functions, out int count)
		{
			if (m_DesignerFunctionEnumerator == null)
				m_DesignerFunctionEnumerator = this.DesignerFunctions.GetEnumerator();

			if (m_DesignerFunctionEnumerator.MoveNext())
			{
				functions = m_DesignerFunctionEnumerator.Current;
				count = 1;
				return;
			}

			functions = null;
			count = 0;
			m_DesignerFunctionEnumerator = null;
		}

		/// <summary>
		/// Only forward Next is supported; Skip, Reset and Clone all throw NotSupportedException.
		/// </summary>
		void IDesignerFunctionEnumeration.Skip(int value)
		{
			throw new NotSupportedException();
		}

		void IDesignerFunctionEnumeration.Reset()
		{
			throw new NotSupportedException();
		}

		IDesignerFunctionEnumeration IDesignerFunctionEnumeration.Clone()
		{
			throw new NotSupportedException();
		}


		/// <summary>
		/// Works like the function enumeration, but hands out a Clone of each IDesignerObject
		/// instead of the stored instance. Every element of DesignerObjects must implement
		/// IDesignerObject, or the cast throws.
		/// </summary>
		void IDesignerObjectEnumeration.Next(int size, out object functions, out int count)
		{
			if (m_DesignerObjectEnumerator == null)
				m_DesignerObjectEnumerator = this.DesignerObjects.GetEnumerator();

			if (m_DesignerObjectEnumerator.MoveNext())
			{
				((IDesignerObject)m_DesignerObjectEnumerator.Current).Clone(out functions);
				count = 1;
				return;
			}

			functions = null;
			count = 0;
			m_DesignerObjectEnumerator = null;
		}

		void IDesignerObjectEnumeration.Skip(int value)
		{
			throw new NotSupportedException();
		}

		void IDesignerObjectEnumeration.Reset()
		{
			throw new NotSupportedException();
		}

		IDesignerObjectEnumeration IDesignerObjectEnumeration.Clone()
		{
			throw new NotSupportedException();
		}

        #endregion

        #region DataBinding logic and methods

        
        /// <summary>
        /// Assigns through the properties, so the source setter's cleanup runs before the member is
        /// set.
        /// </summary>
        public virtual void SetDataBinding(object dataSource, string dataMember)
        {
            this.DataSource = dataSource;
            this.DataMember = dataMember;
        }


        /// <summary>
        /// Uses an empty member. GetDataProvider then names an IDbCommand source "Command".
        /// </summary>
        public virtual void SetDataBinding(object dataSource)
        {
            this.SetDataBinding(dataSource, "");
        }


        /// <summary>
        /// Works only at run time, with a non-empty DataMember and a source. It rebuilds the master
        /// enumerator; because DesignMode is false here, an empty source throws
        /// LL_NoData_Exception. It then clears chart fields, variables and fields, and defines one
        /// set of variables and then one set of fields from the first record.
        /// </summary>
        protected virtual void DefineBoundData()
        {
            if (DesignMode == false && m_DataMember != null && m_DataMember.Length > 0 && this.DataSource != null)
            {
                this.InitDataBinding(this.DesignMode);
                
                this.ChartFields.Clear();
                
                this.Variables.Clear();
                var e1 = new DefineElementsEventArgs((object)(0), true, 0, false, false);
                this.OnAutoDefineVariables(e1);
                
                this.Fields.Clear();
                var e2 = new DefineElementsEventArgs((object)(0), true, 0, false, false);
                this.OnAutoDefineFields(e2);
            }
        }


        /// <summary>
        /// True only when advanced binding is off, legacy DataTable binding is on, and the source
        /// is a DataTable, a DataView or a subclass of either. In that case DefineMasterRow skips
        /// GetCurrentRow and defines the record item by item.
        /// </summary>
        private bool IsLegacyDataTableMode
        {
            get
            {
                return !AdvancedDataBinding && LegacyDataTableBinding && DataSource != null && 
                    (typeof(DataTable).IsAssignableFrom(DataSource.GetType()) || typeof(DataView).IsAssignableFrom(DataSource.GetType()));
            }
        }

        
        /// <summary>
        /// Opens the designer for the bound data. Row binding through SimpleDesign is used when
        /// AdvancedDataBinding is off, when there is no provider and the project is not a list, or
        /// when the source is not recognized. A generic enumerable that yields no provider is
        /// turned into a temporary DataSet. With a provider, list projects use
        /// DesignFromRelationalDataSource and other projects use the label variant.
        /// </summary>
        protected virtual void AutoDesign(string designerTitle, LlProject projectType, string projectFile, bool showFileSelect)
        {
            if(this.AutoFileAlsoNew == true)
            {
                projectType = projectType | LlProject.FileAlsoNew;
            }
			// Fields from an earlier run are discarded before any path defines new ones.
			this.Fields.Clear();

            object backUpDataSource = null;
            string backUpDataMember = null;
            // Get the actual inner datasource
            try
            {
                // In legacy enum binding, a BindingSource is swapped for its inner source and
                // member for the length of the call. Each DataSource assignment runs
                // CleanUpDataStructure. The finally block puts the backups back only when both are
                // non-null.
                if (LegacyEnumBinding && DataSource != null && typeof(BindingSource).IsAssignableFrom(DataSource.GetType()))
                {
                    backUpDataSource = DataSource;
                    backUpDataMember = DataMember;
                    DataMember = (DataSource as BindingSource).DataMember;
                    DataSource = (DataSource as BindingSource).DataSource;
                }

                if (!AdvancedDataBinding)
                {
                    // Old-school mode, no advanced data handling
                    _isAutoDefineMode = true;
                    // true makes an empty source acceptable for designing, so InitDataBinding does
                    // not throw LL_NoData_Exception.
                    this.InitDataBinding(true);
                    SimpleDesign(null, this.Core.GetActiveWindow(), designerTitle, projectType, projectFile, showFileSelect);
                    return;
                }

                IDataProvider dataProvider = GetDataProvider();
                if(dataProvider == null)
                {
                    if (!VerifyProjectType(projectType, LlProject.List))
                    {
                        // Unsupported data mode -> fallback to simple rowbinding
                        _isAutoDefineMode = true;
                        this.InitDataBinding(true);
                        SimpleDesign(null, this.Core.GetActiveWindow(), designerTitle, projectType, projectFile, showFileSelect);
                        return;
                    }

                    if (DataSource.GetType().IsGenericType) // Supports multitables scenario for lists (casted via DataBinder.Eval to ViewColumn) 
                                                            // legacy scenario. Here for backwards support
                    {
                        // The first generic type argument is used as the element type; for
                        // example, List<Order> gives Order. The helper builds a DataSet from the
                        // enumeration, using DataMember.
                        if (DataSource.GetType().GetGenericTypeDefinition().Equals(typeof(System.Collections.Generic.List<>)) || DataSource is IEnumerable)
                        {
                            // Hold original source
                            object enumerable = DataSource;

                            // Create artificial / temporary datasource
                            using (GenericListHelper ghelper = new GenericListHelper())
                            {
                                DataSet set = ghelper.ReturnDatasetFromEnumInterface(DataSource as IEnumerable, DataSource.GetType().GetGenericArguments()[0], this.DataMember);

                                // This assignment also runs CleanUpDataStructure before the
                                // temporary set becomes the source.
                                DataSource = set;
                            }

                            // Create meta data 
                            using (AdoDataProvider provider = new AdoDataProvider(DataSource as DataSet))
                            {
                                // The wrapping provider is disposed once the designer returns.
                                DesignFromRelationalDataSource(provider, designerTitle, projectType, projectFile, showFileSelect);
                            }

                            // Remove artificial rows
                            CleanUpDataStructure();

                            // Restore original source
                            DataSource = enumerable;

                            // The return still passes through the finally block, which ends the
                            // print job and resets _isAutoDefineMode.
                            return;
                        }
                    }

                    // Unkown datasource -> fallback to simple rowbinding
                    _isAutoDefineMode = true;
                    this.InitDataBinding(true);
                    this.SimpleDesign(null, this.Core.GetActiveWindow(), designerTitle, projectType, projectFile, showFileSelect);
                    return;
                }
                else
                {
                    if (VerifyProjectType(projectType, LlProject.List))
                    {
                        this.DesignFromRelationalDataSource(dataProvider, designerTitle, projectType, projectFile, showFileSelect);
                        // The data structures built for the design are cleaned up only when no
                        // in-place designer handle is set and LicensingInfo differs from the
                        // compared value. Otherwise they stay in place after the designer returns.
                        if(this.InplaceDesignerHandle == IntPtr.Zero && this.LicensingInfo != "RHDXDg") 
                        {
                            this.CleanUpDataStructure();
                        }
                    }
                    else
                    {
                        // Card and label projects use the label design path; this method runs no
                        // cleanup for them.
                        this.DesignLabelFromRelationalDataSource(dataProvider, designerTitle, projectType, projectFile, showFileSelect);
                    }
                }
            }
            finally
            {
                // This runs on every path, including the early returns of the fallbacks and any
                // exception.
                this.Core.LlPrintEnd();

                if (backUpDataMember != null && backUpDataSource != null)
                {
                    DataSource = backUpDataSource;
                    DataMember = backUpDataMember;
                }
                
                _isAutoDefineMode = false;
            }
        }

        /// <summary>
        /// Maps DataSource to a provider by testing types in order, and the first match wins. An
        /// IDataProvider is returned as it is. Sql, OleDb and Odbc connections, a DataSet, a
        /// DataViewManager, a DataTable or DataView, an IDbCommand, an ITable and an
        /// IXPathNavigable each get a new wrapper. An IDataReader yields null. With
        /// LegacyEnumBinding on, enumerables, list sources and BindingSources also yield null. A
        /// null result makes the callers fall back to row binding or the generic-list path.
        /// </summary>
        internal IDataProvider GetDataProvider()
        {
            if (DataSource == null)
                return null;
            
            if (DataSource is IDataProvider)
                return DataSource as IDataProvider;

            // A connection of any other type falls through to the remaining checks.
            if (DataSource is IDbConnection)
            {
                if (DataSource is System.Data.SqlClient.SqlConnection)
                {
                    return new SqlConnectionDataProvider(DataSource as System.Data.SqlClient.SqlConnection);
                }
                else if (DataSource is System.Data.OleDb.OleDbConnection)
                {
                    return new OleDbConnectionDataProvider(DataSource as System.Data.OleDb.OleDbConnection);
                }
                else if (DataSource is System.Data.Odbc.OdbcConnection)
                {
                    return new OdbcConnectionDataProvider(DataSource as System.Data.Odbc.OdbcConnection);
                }
            }


            if (DataSource is DataSet)
            {
                // A DataSet is wrapped in a new DataViewManager on each call.
                System.Data.DataViewManager dataViewManager = new System.Data.DataViewManager(DataSource as DataSet);

                return new DataViewManagerDataProvider(dataViewManager);
            }

            if (DataSource is System.Data.DataViewManager)
            {
                return new DataViewManagerDataProvider(DataSource as System.Data.DataViewManager);
            }

            if (DataSource is System.Data.DataTable)
            {
                System.Data.DataTable temp = DataSource as System.Data.DataTable;
                // With AdvancedDataBinding, a table without a TableName is rejected with
                // LL_BadDatabaseStructure_Exception. Without advanced binding, an unnamed table is
                // accepted.
                if (string.IsNullOrEmpty(temp.TableName) && AdvancedDataBinding)
                    throw new LL_BadDatabaseStructure_Exception("The passed DataTable or DataView object does not have its TableName property assigned. Make sure to assign a TableName to all used DataTable or DataView objects.");

                // The table's DefaultView is wrapped, so any sort or row filter set on it applies.
                return new SingleTableDataProvider(new DataViewWrapper(temp.DefaultView));
            }

            if (DataSource is System.Data.DataView)
            {
                System.Data.DataView temp = DataSource as System.Data.DataView;
                if (string.IsNullOrEmpty(temp.Table.TableName) && AdvancedDataBinding)
                    throw new LL_BadDatabaseStructure_Exception("The passed DataTable or DataView object does not have its TableName property assigned. Make sure to assign a TableName to all used DataTable or DataView objects.");

                return new SingleTableDataProvider(new DataViewWrapper(temp));
            }

            if (DataSource is IDbCommand)
            {
                // The command is named "Command" when DataMember is null or empty. Otherwise
                // DataMember is the name; for example, a member "Orders" gives a command named
                // "Orders".
                if (string.IsNullOrEmpty(this.DataMember))
                {
                    DbCommandSetDataProvider provider = new DbCommandSetDataProvider();
                    provider.AddCommand(DataSource as System.Data.IDbCommand, "Command");
                    return provider;
                }
                else
                {
                    DbCommandSetDataProvider provider = new DbCommandSetDataProvider();
                    provider.AddCommand(this.DataSource as System.Data.IDbCommand, this.DataMember);
                    return provider;
                }
            }
            
            if(DataSource is ITable)
            {
                return new SingleTableDataProvider(DataSource as ITable);
            }

			if (DataSource is IXPathNavigable)
			{
				return new XmlDataProvider(DataSource as IXPathNavigable);
			}

			if (DataSource is IDataReader)
			{
				// A data reader gets no provider, so callers use row binding or the generic-list
				// path instead.
				return null;
			}

			if (DataSource is IEnumerable || DataSource is IListSource || DataSource is BindingSource)
			{
				// With LegacyEnumBinding on, these sources fall through to the final null.
				if (!LegacyEnumBinding)
					return new ObjectDataProvider(DataSource);
			}

			return null;
        }

        /// <summary>
        /// Prints the bound data along the same paths as AutoDesign. Row binding goes through
        /// SimplePrint, list projects with a provider use relational printing and other projects
        /// label printing, and generic enumerables with no provider use a temporary DataSet.
        /// _isAutoDefineMode stays set for the whole call, and the finally block always ends the
        /// print job.
        /// </summary>
        protected virtual void AutoPrint(LlProject projectType, string projectFile, bool showFileSelect, LlPrintMode printMode, LlBoxType boxType, IntPtr windowHandle, string dialogTitle, bool showPrintOptions, string tempPath)
        {
            if((projectType & LlProject.NoNameInTitle) == LlProject.NoNameInTitle)
            {
                // The flag is cleared before any printing, and projType below is copied from the
                // cleared value.
                projectType = projectType & ~LlProject.NoNameInTitle;
            }

            // When Core.Options is set, it overrides the project file, both dialog switches, the
            // destination and the box type. The window handle, dialog title and temp path still
            // come from the arguments.
            if (Core.Options != null)
            {
                // Use printoption settings from RenderOptions
                projectFile = Core.Options.ProjectFile;
                showFileSelect = Core.Options.ShowFileSelect;
                showPrintOptions = Core.Options.ShowPrintOptions;
                printMode = Core.Options.Destination;
                boxType = Core.Options.BoxType;
            }

            object backUpDataSource = null;
            string backUpDataMember = null;
            // Get the actual inner datasource
            try
            {
                _isAutoDefineMode = true;
                LlProject projType = projectType;
                // In legacy enum binding, the BindingSource is swapped for its inner source and
                // member, and the finally block restores it as AutoDesign does.
                if (LegacyEnumBinding && DataSource != null && typeof(BindingSource).IsAssignableFrom(DataSource.GetType()))
                {
                    backUpDataSource = DataSource;
                    backUpDataMember = DataMember;
                    DataMember = (DataSource as BindingSource).DataMember;
                    DataSource = (DataSource as BindingSource).DataSource;
                }

                if (!AdvancedDataBinding)
                {
                    // Old-school mode, no advanced data handling
                    InitDataBinding(false);
                    // InitDataBinding with false throws LL_NoData_Exception on an empty source
                    // before anything prints.
                    SimplePrint(null, projType, projectFile, showFileSelect, printMode, boxType, windowHandle, null, showPrintOptions, tempPath);
                    return;
                }

                IDataProvider dataProvider = GetDataProvider();
                if (dataProvider == null)
                {
                    if (!VerifyProjectType(projectType, LlProject.List))
                    {
                        // Unsupported data mode -> fallback to simple rowbinding
                        InitDataBinding(false);
                        SimplePrint(null, projType, projectFile, showFileSelect, printMode, boxType, windowHandle, null, showPrintOptions, tempPath);
                        return;
                    }

                    if (DataSource.GetType().IsGenericType) // Supports multitables scenario for lists (casted via DataBinder.Eval to ViewColumn) legacy scenario. Here for backwards support
                    {
                        if (DataSource.GetType().GetGenericTypeDefinition().Equals(typeof(List<>)) || DataSource is IEnumerable)
                        {
                            // Hold original source
                            object enumerable = DataSource;

                            // Create artificial / temporary datasource
                            using (GenericListHelper ghelper = new GenericListHelper())
                            {
                                // The helper builds the temporary DataSet from the first generic
                                // type argument and DataMember. Assigning it replaces the
                                // enumerable and runs CleanUpDataStructure.
                                DataSource = ghelper.ReturnDatasetFromEnumInterface(DataSource as IEnumerable, DataSource.GetType().GetGenericArguments()[0], DataMember);
                            }

                            // The provider is taken again from the temporary DataSet. The finally
                            // makes cleanup and the restore of the enumerable run even when
                            // printing throws.
                            try
                            {
                                // Create meta data 
                                PrintReportFromRelationalDataSource(GetDataProvider(), projectFile, showFileSelect, printMode, boxType, windowHandle, dialogTitle, showPrintOptions, tempPath);
                            }
                            finally
                            {
                                // Remove artificial rows
                                CleanUpDataStructure();

                                // Restore original source
                                DataSource = enumerable;
                            }
                            return;
                        }
                    }

                    // Unsupported data mode -> fallback to simple rowbinding
                    InitDataBinding(false);
                    SimplePrint(null, projType, projectFile, showFileSelect, printMode, boxType, windowHandle, null, showPrintOptions, tempPath);
                }
                else
                {
                    if (VerifyProjectType(projectType, LlProject.List))
                    {
                        PrintReportFromRelationalDataSource(dataProvider, projectFile, showFileSelect, printMode, boxType, windowHandle, dialogTitle, showPrintOptions, tempPath);
                        // In this method, CleanUpDataStructure runs after list printing only; the
                        // label branch does not call it.
                        CleanUpDataStructure();
                    }
                    else
                    {
                        PrintLabelFromRelationalDataSource(dataProvider, projectFile, showFileSelect, printMode, boxType, windowHandle, dialogTitle, showPrintOptions, tempPath, projectType);
                    }
                }
            }
            finally
            {
                // This runs on every path, including the early returns and exceptions.
                this.Core.LlPrintEnd();

                if (backUpDataMember != null && backUpDataSource != null)
                {
                    DataSource = backUpDataSource;
                    DataMember = backUpDataMember;
                }
                _isAutoDefineMode = false;
            }
        }

        /// <summary>
        /// This method is used to provide a datasource schema that can be used for in-place report designing of List &amp; Label Reports.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DefineSchemaElement(string name, Type dataType, bool asFields)
        {
            // Builds a placeholder value whose type matches the schema element. DateTime gets the
            // current time and bool gets false. short, int and long all get a boxed int 0; float,
            // double and decimal all get the double 0.0. Any other type, or null, gets an empty
            // string. The value is then added under the name to Fields or to Variables.
            object value;
            
            if (dataType == typeof(System.DateTime))
            {
                value = System.DateTime.Now;
            }
            else if (dataType == typeof(bool))
            {
                value = false;
            }
            else if (dataType == typeof(short) || dataType == typeof(int) || dataType == typeof(long))
            {
                value = 0;
            }
            else if (dataType == typeof(float) || dataType == typeof(double) || dataType == typeof(decimal))
            {
                value = 0.0;
            }
            else
            {
                value = string.Empty;
            }
            
            if (asFields)
                Fields.Add(name, value);
            else
                Variables.Add(name, value);
        }

        #endregion

        #region internal Designer handling

        /// <summary>
        /// Creates a new master LlDataSource from the current source and member, and moves its
        /// enumerator onto the first record. Every define method reads m_MasterSourceEnumerator, so
        /// this must run before them. An empty source throws LL_NoData_Exception only outside
        /// design mode.
        /// </summary>
        internal void InitDataBinding(bool isDesignMode)
        {
            m_MasterSource = new LlDataSource(this.DataSource, this.DataMember);
            m_MasterSourceEnumerator = (LlDataSourceEnumerator)m_MasterSource.GetEnumerator();

            // Move to first record
            if (m_MasterSourceEnumerator.MoveNext() == false && !isDesignMode)
            {
                throw new LL_NoData_Exception("Database contains no data or is not accessible.");
            }
        }

        /// <summary>
        /// Raises the new-page event first. For card and label projects it defines the current
        /// record as variables and, outside design mode, advances the enumerator, setting
        /// IsLastRecord when no record follows. For list projects it defines variables only in
        /// AsVariables mode and does not advance, which is left to OnAutoDefineFields.
        /// </summary>
        internal void OnAutoDefineVariables(DefineElementsEventArgs e)
        {
            this.OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));

            if (VerifyProjectType(AutoProjectType, LlProject.Card) || VerifyProjectType(AutoProjectType, LlProject.Label))
            {
                // vars
                DefineMasterRow(e.IsDesignMode, false);

                // next row
                if (!e.IsDesignMode)
                {
                    e.IsLastRecord = !m_MasterSourceEnumerator.MoveNext();
                }
            }
            else if (this.AutoMasterMode == LlAutoMasterMode.AsVariables)
            {
                // vars
                DefineMasterRow(e.IsDesignMode, false);
            }
        }


        /// <summary>
        /// Raises the new-line event, then defines fields for the current master record. Sources
        /// other than a DataSet define only the master row. For a DataSet, None defines the master
        /// row, AsFields defines the master row and its detail rows, and AsVariables defines only
        /// the detail rows and then moves to the next master itself.
        /// </summary>
        internal void OnAutoDefineFields(DefineElementsEventArgs e)
        {
            this.OnAutoDefineNewLine(new AutoDefineNewLineEventArgs(e.IsDesignMode));

            if (!(DataSource is System.Data.DataSet))
            {
                DefineMasterRow(e.IsDesignMode, true);
            }
            else
            {
                switch (this.AutoMasterMode)
                {
                    case LlAutoMasterMode.None:
                        {
                            DefineMasterRow(e.IsDesignMode, true);
                        }
                        break;
                    case LlAutoMasterMode.AsFields:
                        {
                            DefineMasterRow(e.IsDesignMode, true);
                            DefineDetailRows(e.IsDesignMode, true, e.ProgressPercent);
                        }
                        break;
                    case LlAutoMasterMode.AsVariables:
                        {
                            DefineDetailRows(e.IsDesignMode, true, e.ProgressPercent);

                            if (e.IsDesignMode == false)
                            {
                                // When another master follows, the pending detail lines are
                                // flushed and the project state is reset. The next master's
                                // variables are then defined and printed, and its fields are
                                // defined recursively. For example, with three masters the first
                                // call recurses twice. The innermost call finds no next record and
                                // sets IsLastRecord, and each level copies it back up.
                                bool hasNext = m_MasterSourceEnumerator.MoveNext();

                                if (hasNext == true)
                                {
                                    // Each time LlPrintFields returns the repeat warning, a new
                                    // page is announced and LlPrint runs before the retry.
                                    while (this.Core.LlPrintFields() == RepeatDataWarning)
                                    {
                                        this.OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));
                                        this.Core.LlPrint();
                                    }
                                    while (this.Core.LlPrintFieldsEnd() == RepeatDataWarning)
                                    {
                                        this.OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));
                                    }
                                    // The state is reset after the previous master's detail lines
                                    // are finished and before the next master's variables are
                                    // printed.
                                    this.Core.LlPrintResetProjectState();

                                    this.OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));

                                    this.OnAutoDefineVariables(new DefineElementsEventArgs(e.UserData, e.IsDesignMode, e.ProgressPercent, e.IsDesignMode, false));
                                    // LlPrint is repeated, with a new-page event each time, until
                                    // it returns true.
                                    while (this.Core.LlPrint() == false)
                                    {
                                        this.OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(e.IsDesignMode));
                                    }

                                    DefineElementsEventArgs e2 = new DefineElementsEventArgs(e.UserData, e.IsDesignMode, e.ProgressPercent, e.IsDesignMode, false);
                                    OnAutoDefineFields(e2);

                                    e.IsLastRecord = e2.IsLastRecord;
                                }
                                else
                                {
                                    // Reached only when no next master exists, so this always sets
                                    // IsLastRecord to true.
                                    e.IsLastRecord = !hasNext;
                                }
                            }
                        }
                        break;
                }
            }
            // Loop to next record
            if (e.IsDesignMode == false)
            {
                // AsVariables has already advanced the enumerator inside its own branch, so only
                // these two modes advance here.
                if (this.AutoMasterMode == LlAutoMasterMode.AsFields || this.AutoMasterMode == LlAutoMasterMode.None)
                {
                    e.IsLastRecord = !m_MasterSourceEnumerator.MoveNext();
                }
            }
        }

        /// <summary>
        /// A DataRow from the enumerator, when available, is added in one step under its table
        /// name: as fields for a List project, and as variables otherwise. Without a row, which
        /// always happens in legacy DataTable mode, the current LlDataRecord is defined item by
        /// item, followed by every record from its parent rows.
        /// </summary>
        private void DefineMasterRow(bool isDesignMode, bool asFields)
        {
            DataRow row = (this.AdvancedDataBinding || !this.IsLegacyDataTableMode) ? m_MasterSourceEnumerator.GetCurrentRow(isDesignMode) : null;
            if (row != null)
            {
                if (asFields && this.AutoProjectType == LlProject.List)
                {
                    // The auto-define handler is passed along, so per-element event handling can
                    // also apply to row-based definitions.
                    this.Fields.AddFromDataRow(row, row.Table.TableName, this._autoDefineFieldHandler);
                }
                else
                {
                    this.Variables.AddFromDataRow(row, row.Table.TableName, this._autoDefineVariableHandler);
                }
            }
            else
            {
                LlDataRecord masterRow = (LlDataRecord)m_MasterSourceEnumerator.Current;
                DefineRecord(isDesignMode, asFields, masterRow);

                // Define related rows
                LlDataSource masterRelations = masterRow.GetParentRows();
                if (masterRelations != null)
                {
                    foreach(LlDataRecord record in masterRelations)
                    {
                        DefineRecord(isDesignMode, asFields, record);
                    }
                }
            }
        }

        /// <summary>
        /// Defines the detail records of one level and descends into child levels. A first pass
        /// defines every record and checks whether any has at least one child; if none does, this
        /// level is the deepest. A second pass first recurses into each record's children, then
        /// redefines the record. Outside design mode, the deepest level calls LlPrintFields only
        /// when another record follows. Example: at a deepest level with records A, B and C, lines
        /// print after A and B, and C's fields are left for the caller to print.
        /// </summary>
        private void RecursivelyDefineDetailRows(bool isDesignMode, bool asFields, int progressPercent, LlDataSource DetailSource)
        {
            bool isDeepestNesting = true;
            if (DetailSource != null)
            {
                LlDataSourceEnumerator DetailSourceEnumerator = (LlDataSourceEnumerator)DetailSource.GetEnumerator();

                bool hasNext = DetailSourceEnumerator.MoveNext();
                while (hasNext)
                {
                    // Detail records are always defined as fields; asFields and progressPercent
                    // are only passed down.
                    DefineRecord(isDesignMode, true, (LlDataRecord)DetailSourceEnumerator.Current);

                    // Check nesting depth
                    LlDataSource childSource = ((LlDataRecord)DetailSourceEnumerator.Current).GetChildRows();
                    // A fresh enumerator is used only to test that the child source has at least
                    // one record.
                    if (childSource != null && childSource.GetEnumerator().MoveNext())
                    {
                        isDeepestNesting = false;
                    }
                    hasNext = DetailSourceEnumerator.MoveNext();
                }


                // The second pass takes a new enumerator because the first one is exhausted.
                DetailSourceEnumerator = (LlDataSourceEnumerator)DetailSource.GetEnumerator();
                hasNext = DetailSourceEnumerator.MoveNext();
                while (hasNext)
                {
                    
                    LlDataRecord Detail = (LlDataRecord)DetailSourceEnumerator.Current;
                    LlDataSource childSource = ((LlDataRecord)DetailSourceEnumerator.Current).GetChildRows();
                    if (childSource != null)
                    {
                        RecursivelyDefineDetailRows(isDesignMode, asFields, progressPercent, childSource);
                    }

                    // The record is defined again after the recursion, so its values are the last
                    // ones defined when LlPrintFields runs.
                    DefineRecord(isDesignMode, true, (LlDataRecord) DetailSourceEnumerator.Current);

                    hasNext = DetailSourceEnumerator.MoveNext();
                    if (!isDesignMode)
                    {
                        if (hasNext)
                        {
                            if (isDeepestNesting)
                            {
                                // Each time LlPrintFields returns the repeat warning, a new page
                                // is announced and LlPrint runs before the retry.
                                while (this.Core.LlPrintFields() == RepeatDataWarning)
                                {
                                    this.OnAutoDefineNewPage(new AutoDefineNewPageEventArgs(isDesignMode));
                                    this.Core.LlPrint();
                                }
                            }
                        }
                    }
                }

            }
        }
        
        /// <summary>
        /// Starts the recursion from the child rows of the current master record; a null child
        /// source defines nothing.
        /// </summary>
        private void DefineDetailRows(bool isDesignMode, bool asFields, int progressPercent)
        {
            LlDataRecord row = (LlDataRecord)m_MasterSourceEnumerator.Current;
            LlDataSource subrows = ((LlDataRecord)row).GetChildRows();
            RecursivelyDefineDetailRows(isDesignMode, asFields, progressPercent, subrows);
        }
        
        
        /// <summary>
        /// Adds each item of the record under record.Prefix plus the item name, as a field or as a
        /// variable. Without a handler, items are added unchanged with their own values.
        /// </summary>
        private void DefineRecord(bool isDesignMode, bool asFields, LlDataRecord record)
        {
            // Fields or variables
            if (asFields)
            {
                foreach (LlDataItem item in record)
                {
                    // When a handler is attached to _autoDefineFieldHandler, each field goes through it, so the handler
                    // can suppress the field, rename it, change its value or force its type. A
                    // forced type stores the value as a string.
                    if (_autoDefineFieldHandler != null)
                    {
                        AutoDefineElementEventArgs e = new AutoDefineElementEventArgs(isDesignMode, item.Name, item.Value, 0);
                        OnAutoDefineField(e);
                        if (e.Suppress == false)
                        {
                            if (e.FieldType != LlFieldType.Unknown)
                            {
                                // The name comes from the event args, so a rename by the handler
                                // takes effect while the record prefix is still put in front.
                                this.Fields.Add(record.Prefix + e.Name, e.Value.ToString(), e.FieldType);
                            }
                            else
                            {
                                this.Fields.Add(record.Prefix + e.Name, e.Value);
                            }
                        }
                    }
                    else
                    {
                        Fields.Add(record.Prefix + item.Name, item.Value);
                    }

                    // Set "Reportname"-Field
                    string sRepName = record.Prefix.Replace(".", string.Empty);
                    // This is set for every item, always to the same value: the prefix with its
                    // dots removed, so "Orders." becomes "Orders". A record with no items adds no
                    // LL.TableName.
                    Fields.Add("LL.TableName", sRepName);
                }

            }
            else
            {
                foreach (LlDataItem item in record)
                {
                    // Variables go through the same handler steps as fields, but no LL.TableName
                    // entry is added.
                    if (_autoDefineVariableHandler != null)
                    {
                        AutoDefineElementEventArgs e = new AutoDefineElementEventArgs(isDesignMode, item.Name, item.Value, 0);
                        OnAutoDefineVariable(e);
                        if (e.Suppress == false)
                        {
                            if (e.FieldType != LlFieldType.Unknown)
                            {
                                Variables.Add(record.Prefix + e.Name, e.Value.ToString(), e.FieldType);
                            }
                            else
                            {
                                Variables.Add(record.Prefix + e.Name, e.Value);
                            }
                        }
                    }
                    else
                    {
                        Variables.Add(record.Prefix + item.Name, item.Value);
                    }
                }
            }
        }
        #endregion

        #region internal Designer handling 
        /// <summary>
        /// Looks up the core registered for the thread id in CorePerThread while holding
        /// _lockForCoreList. An unknown id falls back to InternalCore(false), still inside the
        /// lock.
        /// </summary>
        internal LlCore GetCoreFromThreadId(int threadId)
        {
            lock (_lockForCoreList)
            {
                LlCore llCore;
                if(CorePerThread.TryGetValue(threadId, out llCore))
                {
                    return llCore;
                }

                return InternalCore(false);
            }
        }
        #endregion
    }
}
