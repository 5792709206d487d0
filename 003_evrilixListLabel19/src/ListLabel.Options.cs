/*
 * Exposes the component's settings as properties, and most of them hold no state of their own:
 * each get and set goes straight to Core.LlGetOption or Core.LlSetOption with a matching LlOption
 * key, so a read returns whatever the engine holds at that moment. Boolean options are written as
 * 1 or 0 and read back as true only for exactly 1, and enum options are cast to and from int. A
 * few settings, such as the dialog style, the binding flags and ForceSingleThread, live in fields
 * instead. The file also runs drilldown jobs. AutoDrillDownJobHandler creates a
 * ListLabelDrilldownWorker for each Start request and registers it in the shared drillDownWorker
 * table under a new job id. It runs the worker on its own STA thread unless ForceSingleThread is
 * set. Finalize, or the worker's completion callback DrillDownJobFinished, later removes the
 * worker from that table under the same lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19
{
	/// <summary>
	///	This class represents List &amp; Label within .Net.
	/// </summary>
	public partial class ListLabel : Component, IDesignerFunctionEnumeration, IDesignerObjectEnumeration
	{

		/// <summary>
		/// Kept in a field rather than sent to Core. Like DialogFrame and DialogMode, the setter
		/// assigns the field before calling UpdateDlgboxMode, so that call runs with the new value
		/// already in place.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(LlDialogBitmapButton.Without_Bitmaps)]
		[LlCategory("Designer")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Description("Determines whether button are displayed with bitmaps or not.")]
		public LlDialogBitmapButton DialogButtons
		{
			get { return _dialogButtons; }
			set
			{
				_dialogButtons = value;
				UpdateDlgboxMode();
			}
		}

		/// <summary>
		/// Follows the same order as DialogButtons: _dialogFrame is updated first, then
		/// UpdateDlgboxMode runs.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(LlDialogFrame.Standard)]
		[LlCategory("Designer")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Description("Sets different frame styles for dialogs.")]
		public LlDialogFrame DialogFrame
		{
			get { return _dialogFrame; }
			set
			{
				_dialogFrame = value;
				UpdateDlgboxMode();
			}
		}

		/// <summary>
		/// The third of the dialog settings that share UpdateDlgboxMode; each of the three setters
		/// calls it on every assignment, even when the value does not change.
		/// </summary>
		[DefaultValue(LlDialogMode.Office2003)]
		[LlCategory("Designer")]
		[Description(" Sets the dialog box style.")]
		public LlDialogMode DialogMode
		{
			get { return _dialogMode; }
			set
			{
				_dialogMode = value;
				UpdateDlgboxMode();
			}
		}

		/// <summary>
		/// Boolean forwarding pattern used throughout the file. The setter writes
		/// Convert.ToInt32(value), which is 1 or 0. The getter returns true only when the engine
		/// reports exactly 1, so a stored value of 2 or -1 reads back as false.
		/// </summary>
		[LlCategory("Designer")]
		[DefaultValue(false)]
		[Description("If true, variables are also displayed in field select dialogs.")]
		public bool AddVarsToFields
		{
			get { return Core.LlGetOption(LlOption.AddVarsToFields) == 1; }
			set { Core.LlSetOption(LlOption.AddVarsToFields, Convert.ToInt32(value)); }
		}

		/// <summary>
		/// Hidden from the property grid and IntelliSense, but it still reads and writes the engine
		/// option directly, like the visible properties.
		/// </summary>
		[LlCategory("Print")]
		[Browsable(false)]
		[DefaultValue(true)]
		[Description("Page breaks are handled automatically. The user is still informed about page breaks.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AutoMultipage
		{
			get { return Core.LlGetOption(LlOption.AutoMultiPage) == 1; }
			set { Core.LlSetOption(LlOption.AutoMultiPage, Convert.ToInt32(value)); }
		}

		[LlCategory("Preview")]
		[Description("The preview files are stored in a compressed format.")]
		[DefaultValue(false)]
		public bool CompressStorage
		{
			// Unlike the other boolean options, true is written as -1 and the getter tests only
			// the low byte. For example, -1 & 0xff is 0xff, which reads true, while 0x100 & 0xff
			// is 0, which reads false.
			get { return (Core.LlGetOption(LlOption.CompressStorage) & 0xff) != 0; }
			set { Core.LlSetOption(LlOption.CompressStorage, (value ? -1 : 0)); }
		}

		[LlCategory("Print")]
		[Description("CR-LF combinations in field and variable contents are changed to LF. This setting prevents doubled line feeds.")]
		[DefaultValue(true)]
		public bool ConvertCRLF
		{
			get { return Core.LlGetOption(LlOption.ConvertCRLF) == 1; }
			set { Core.LlSetOption(LlOption.ConvertCRLF, Convert.ToInt32(value)); }
		}

		[DefaultValue(true)]
		[LlCategory("Designer")]
		[Browsable(false)]
		[Description("If this property is set to TRUE, informations about the creation are being added to the project file. This information contains e.g. the date and main DLL version info.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool CreateInfo
		{
			get { return Core.LlGetOption(LlOption.SetCreationInfo) == 1; }
			set { Core.LlSetOption(LlOption.SetCreationInfo, Convert.ToInt32(value)); }
		}

		/// <summary>
		/// Held only in the autoDesignerPreview field; nothing is sent to Core when it changes.
		/// </summary>
		[LlCategory("Designer")]
		[Description("If this property is set to TRUE, a Designer preview is available in databound mode.")]
		[DefaultValue(true)]
		public bool AutoDesignerPreview
		{
			get { return autoDesignerPreview; }
			set { autoDesignerPreview = value; }
		}

		[Description("If this property is set to TRUE, the Designer preview will be executed in the main UI thread.")]
		[DefaultValue(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[LlCategory("Designer")]
		public bool ForceSingleThread
		{
			get { return _forceSingleThread; }
			set
			{
				// Only a true value is pushed to the engine, as DesignerPrintSingleThreaded = 1.
				// Assigning false changes just the field, and the engine option keeps whatever
				// value it had.
				if (value)
				{
					Core.LlSetOption(LlOption.DesignerPrintSingleThreaded, 1);
				}
				// AutoDrillDownJobHandler reads this field to choose between a background thread
				// and a synchronous Print call.
				_forceSingleThread = value;
			}
		}

		[Description("If this property is set to TRUE the header of a table will only be printed if data for the table is supplied.")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DefaultValue(true)]
		[LlCategory("Designer")]
		public bool DelayTableHeader
		{
			get { return Core.LlGetOption(LlOption.DelayTableHeader) == 1; }
			set { Core.LlSetOption(LlOption.DelayTableHeader, Convert.ToInt32(value)); }
		}

		/// <summary>
		/// Integer options like this one are passed to Core unchanged, with no range check here, so
		/// any range handling is left to the engine call.
		/// </summary>
		[DefaultValue(0)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Description("Sets the resolution for the temporary metafile, which is created during print to preview, printer or file, to 1/n mm.")]
		[LlCategory("Print")]
		public int EMFResolution
		{
			get { return Core.LlGetOption(LlOption.EmfResolution); }
			set { Core.LlSetOption(LlOption.EmfResolution, value); }
		}

		/// <summary>
		/// A character code handled as a raw int in both directions, with no conversion to char.
		/// </summary>
		[DefaultValue(164)]
		[LlCategory("Representation Codes")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Description("Sets the code of the character that is used to divide an expression in multiple lines in the expression wizard. This value might have to be set when using foreign languages or character sets.")]
		public int ExpressionSeparator
		{
			get { return Core.LlGetOption(LlOption.ExpressionSeparatorRepresentationCode); }
			set { Core.LlSetOption(LlOption.ExpressionSeparatorRepresentationCode, value); }
		}

		[LlCategory("Designer")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Description("Determines whether to show help buttons or not.")]
		[DefaultValue(true)]
		public bool HelpAvailable
		{
			get { return Core.LlGetOption(LlOption.HelpAvailable) == 1; }
			set { Core.LlSetOption(LlOption.HelpAvailable, Convert.ToInt32(value)); }
		}

		[LlCategory("Print")]
		[DefaultValue(true)]
		[Description("When using fonts with extreme descent the descent is added to the line height.")]
		public bool IncludeFontDescent
		{
			get { return Core.LlGetOption(LlOption.IncludeFontDescent) == 1; }
			set { Core.LlSetOption(LlOption.IncludeFontDescent, Convert.ToInt32(value)); }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Description("When using justified text the spacing between the individual characters can be varied. This yields a more harmonic justification.")]
		[Browsable(false)]
		[LlCategory("Print")]
		[DefaultValue(false)]
		public bool InterCharSpacing
		{
			get { return Core.LlGetOption(LlOption.InterCharSpacing) == 1; }
			set { Core.LlSetOption(LlOption.InterCharSpacing, Convert.ToInt32(value)); }
		}

		[DefaultValue(3)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Description("Character code of the character that represents a 'line break lock' in the Designer. This value might have to be set when using foreign languages or character sets.")]
		[LlCategory("Representation Codes")]
		public int LockNextChar
		{
			get { return Core.LlGetOption(LlOption.LockNextCharRepresentationCode); }
			set { Core.LlSetOption(LlOption.LockNextCharRepresentationCode, value); }
		}

		[LlCategory("Print")]
		[Description("The Windows RTF control is used. As there are different versions of this control, List & Label has to know which version to use. With this property you provide the maximum version number for List & Label to use.\nHEX0100: Version 1.0\nHEX0200: Version 2.0\n")]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public int MaxRTFVersion
		{
			get { return Core.LlGetOption(LlOption.MaxRtfVersion); }
			set
			{
				// Assignments from any thread other than the one recorded in _creatingThreadId are
				// dropped without an error.
				if (GetCurrentThreadId() == _creatingThreadId)
				{
					_maxRTFVersion = value;
					// Reassigning Language to itself runs its setter again after _maxRTFVersion
					// has been updated. Note that the getter above reads the engine option, not
					// this field.
					Language = Language;
				}
			}
		}

		/// <summary>
		/// Enum options cast the engine's int straight to the enum, so a number with no matching
		/// LlUnits member still converts without error and comes back as that raw value.
		/// </summary>
		[LlCategory("Print")]
		[DefaultValue(LlUnits.SysDefault)]
		[Description("Sets the smallest length unit.")]
		public LlUnits Unit
		{
			get { return (LlUnits)Core.LlGetOption(LlOption.Units); }
			set { Core.LlSetOption(LlOption.Units, (int)value); }
		}

		[Description("Determines whether tables can contain multiple line definitions or not.")]
		[LlCategory("Designer")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(true)]
		[Obsolete("This property is not used anymore")]
		public bool MultipleTableLines
		{
			// Fixed at true, and the setter discards its input, so assignments never reach the
			// engine.
			get { return true; }
			set { }
		}

		[Description("Determines the used expression mode.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(LlNewExpressions.Formula)]
		[LlCategory("Designer")]
		public LlNewExpressions NewExpressions
		{
			get { return (LlNewExpressions)Core.LlGetOption(LlOption.NewExpressions); }
			set { Core.LlSetOption(LlOption.NewExpressions, (int)value); }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[LlCategory("Print")]
		[Browsable(false)]
		[DefaultValue(true)]
		[Description("If a LlProject.List typed project is loaded, a check for a table is usually performed. If this option is set to TRUE, the check is ommited.")]
		public bool NoNoTableCheck
		{
			get { return Core.LlGetOption(LlOption.NoNoTableCheck) == 1; }
			set { Core.LlSetOption(LlOption.NoNoTableCheck, Convert.ToInt32(value)); }
		}

		[Description("List & Label usually checks all function parameters for validity. You may switch off this check by setting this property to TRUE. This can  provide a higher printing speed.")]
		[DefaultValue(false)]
		[LlCategory("Print")]
		public bool NoParameterCheck
		{
			get { return Core.LlGetOption(LlOption.NoParameterCheck) == 1; }
			set { Core.LlSetOption(LlOption.NoParameterCheck, Convert.ToInt32(value)); }
		}

		[DefaultValue(true)]
		[Description("Explorer style shell dialogs are used.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[LlCategory("Designer")]
		[Obsolete("This property is not used anymore")]
		public bool OfnDialogExplorer
		{
			// Like MultipleTableLines, this always returns true and ignores assignments.
			get { return true; }
			set { }
		}

		[Description("This option is used to select the representation character for the 'phantom space'. A 'phantom space' is used to mark the position in a word where a line break may occur. This value might have to be set when using foreign languages or character sets.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(2)]
		[LlCategory("Representation Codes")]
		public int PhantomSpace
		{
			get { return Core.LlGetOption(LlOption.PhantomspaceRepresentationCode); }
			set { Core.LlSetOption(LlOption.PhantomspaceRepresentationCode, value); }
		}

		/// <summary>
		/// The rectangle is spread across four separate engine options. The default -1,-1,1,1 is
		/// the designer-serialization default and is not computed here.
		/// </summary>
		[Description("The dimension and position of the window at the last call of the preview.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(typeof (Rectangle), "-1,-1,1,1")]
		[LlCategory("Preview")]
		public Rectangle PreviewRectangle
		{
			get
			{
				int lLeft = Core.LlGetOption(LlOption.Preview_RectLeft);
				int lTop = Core.LlGetOption(LlOption.Preview_RectTop);
				int lWidth = Core.LlGetOption(LlOption.Preview_RectWidth);
				int lHeight = Core.LlGetOption(LlOption.Preview_RectHeight);
				// Built from four separate reads: for example, left 10, top 20, width 800 and
				// height 600 give Rectangle(10, 20, 800, 600).
				Rectangle result = new Rectangle(lLeft, lTop, lWidth, lHeight);
				return result;
			}
			set
			{
				// Width and Height are written as given, not Right and Bottom, which matches the
				// four reads in the getter.
				Core.LlSetOption(LlOption.Preview_RectLeft, (value).Left);
				Core.LlSetOption(LlOption.Preview_RectTop, (value).Top);
				Core.LlSetOption(LlOption.Preview_RectWidth, (value).Width);
				Core.LlSetOption(LlOption.Preview_RectHeight, (value).Height);
			}

		}

		/// <summary>
		/// A percentage passed through unchanged, so 150 means 150 percent.
		/// </summary>
		[Description("Initial real data preview zoom factor in percents.")]
		[DefaultValue(100)]
		[LlCategory("Preview")]
		public int PreviewZoom
		{
			get { return Core.LlGetOption(LlOption.Preview_Zoom_Percent); }
			set { Core.LlSetOption(LlOption.Preview_Zoom_Percent, value); }
		}

		[DefaultValue(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Description("Fields and variables are ordered alphabetically in the selection dialogs.")]
		[LlCategory("Designer")]
		public bool SortVariables
		{
			get { return Core.LlGetOption(LlOption.SortVariables) == 1; }
			set { Core.LlSetOption(LlOption.SortVariables, Convert.ToInt32(value)); }
		}

		[DefaultValue(true)]
		[LlCategory("Designer")]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Description("If set to TRUE, multiple blanks in text are optimized. The property affects only texts created afterwards.")]
		public bool SpaceOptimization
		{
			get { return Core.LlGetOption(LlOption.SpaceOptimization) == 1; }
			set { Core.LlSetOption(LlOption.SpaceOptimization, Convert.ToInt32(value)); }
		}

		[LlCategory("Preview")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Description("Determines whether the uses the old (multiple files) or new (single file) method to store data for preview.")]
		[DefaultValue(LlStorageSystem.SingleFile)]
		public LlStorageSystem StorageSystem
		{
			get { return (LlStorageSystem)Core.LlGetOption(LlOption.StorageSystem); }
			set { Core.LlSetOption(LlOption.StorageSystem, (int)value); }
		}

		[Browsable(false)]
		[LlCategory("Designer")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(true)]
		[Description("Determines whether the 'page break' check box is shown and can be checked by the user.")]
		public bool SupportPageBreak
		{
			get { return Core.LlGetOption(LlOption.SupportPagebreak) == 1; }
			set { Core.LlSetOption(LlOption.SupportPagebreak, Convert.ToInt32(value)); }
		}

		[DefaultValue(LlTableColoring.ListLabel)]
		[LlCategory("Print")]
		[Description("This property sets the table coloring mode.")]
		public LlTableColoring TableColoring
		{
			get { return (LlTableColoring)Core.LlGetOption(LlOption.TableColoring); }
			set { Core.LlSetOption(LlOption.TableColoring, (int)value); }
		}

		[DefaultValue(247)]
		[LlCategory("Representation Codes")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[Description("This property sets the char representing the tab.")]
		public int Tab
		{
			get { return Core.LlGetOption(LlOption.TabRepresentationCode); }
			set { Core.LlSetOption(LlOption.TabRepresentationCode, value); }
		}

		[LlCategory("Designer")]
		[Browsable(false)]
		[Description("Determines what to do with tabulators.")]
		[DefaultValue(LlTabStop.Delete)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public LlTabStop TabStops
		{
			get { return (LlTabStop)Core.LlGetOption(LlOption.TabStops); }
			set { Core.LlSetOption(LlOption.TabStops, (int)value); }
		}

		[Description("Sets the code of the character that is used to embrace text saved in the project file. Thus this character may not occur in the normal text.This value might have to be set when using foreign languages or character sets.")]
		[DefaultValue(1)]
		[Browsable(false)]
		[LlCategory("Representation Codes")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int TextQuote
		{
			get { return Core.LlGetOption(LlOption.TextquoteRepresentationCode); }
			set { Core.LlSetOption(LlOption.TextquoteRepresentationCode, value); }
		}

		[DefaultValue(false)]
		[Browsable(false)]
		[Description("If this Property is set to TRUE, the sizes of the barcode bars are printed according to the respective standard.")]
		[LlCategory("Designer")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseBarcodeSizes
		{
			get { return Core.LlGetOption(LlOption.UseBarcodeSizes) == 1; }
			set { Core.LlSetOption(LlOption.UseBarcodeSizes, Convert.ToInt32(value)); }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DefaultValue(false)]
		[Description("If this Property is set to TRUE, the data is supplied to charting objects via the Chart-API. If set to NO, chart objects and table objects are sharing the same data.")]
		[LlCategory("Designer")]
		public bool UseChartFields
		{
			get { return Core.LlGetOption(LlOption.UseChartFields) == 1; }
			set { Core.LlSetOption(LlOption.UseChartFields, Convert.ToInt32(value)); }
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(false)]
		[Description("Enables the host application to offer its own printer DC and override the printing managment in this way. If this option is set to TRUE, the Hostprinter event is triggered.")]
		[LlCategory("Print")]
		[Browsable(false)]
		public bool UseHostprinter
		{
			get { return Core.LlGetOption(LlOption.UseHostprinter) == 1; }
			set { Core.LlSetOption(LlOption.UseHostprinter, Convert.ToInt32(value)); }
		}

		[DefaultValue(false)]
		[LlCategory("Designer")]
		[Description("If set to TRUE, variable and field names are treated case sensitive.")]
		public bool VarsCaseSensitive
		{
			get { return Core.LlGetOption(LlOption.VarsCaseSensitive) == 1; }
			set { Core.LlSetOption(LlOption.VarsCaseSensitive, Convert.ToInt32(value)); }
		}

		[Browsable(false)]
		[DefaultValue(true)]
		[Description("Symbol-characters in variable- and fieldnames are transformed automatically to underscores \"_\".")]
		[LlCategory("Designer")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool XlatVarNames
		{
			get { return Core.LlGetOption(LlOption.XlatVarnames) == 1; }
			set { Core.LlSetOption(LlOption.XlatVarnames, Convert.ToInt32(value)); }
		}

		[DefaultValue(false)]
		[Description("Suppress spooler supervision for print out.")]
		[LlCategory("Print")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool NoPrintJobSupervision
		{
			get { return Core.LlGetOption(LlOption.NoPrintJobSupervision) == 1; }
			set { Core.LlSetOption(LlOption.NoPrintJobSupervision, Convert.ToInt32(value)); }
		}


		/// <summary>
		/// Plain auto-property; this file never sends its value to Core.
		/// </summary>
		[Browsable(false)]
		public bool UseHardwareCopiesForLabels { get; set; }


		/// <summary>
		/// The three legacy binding switches only hold flags in the component, and this file does
		/// not forward any of them to the engine.
		/// </summary>
		[Obsolete("The legacy data binding mode will be removed in one of the coming versions. Please convert your projects to the new mode. If you're setting this property to false, simply remove the call.")]
		[DefaultValue(false)]
		[Description("Can be used to enable the legacy IEnumerable binding mode. Compatibility option only.")]
		[Browsable(false)]
		public bool LegacyEnumBinding { get; set; }

        [Obsolete("The legacy data binding mode will be removed in one of the coming versions. Please convert your projects to the new mode. If you're setting this property to false, simply remove the call.")]
        [Browsable(false)]
		[DefaultValue(false)]
		[Description("Can be used to enable the legacy DataTable binding mode. Compatibility option only.")]
		public bool LegacyDataTableBinding { get; set; }

        /// <summary>
        /// Backed by _advancedDataBinding and defaults to true, unlike the two legacy flags above,
        /// which default to false.
        /// </summary>
        [DefaultValue(true)]
        [Obsolete("The legacy data binding mode will be removed in one of the coming versions. Please convert your projects to the new mode. If you're setting this property to true, simply remove the call.")]
        [Description("Can be used to enable the legacy databinding mode. Compatibility option only.")]
		[Browsable(false)]
		[LlCategory("Data")]
		public bool AdvancedDataBinding
		{
			get { return _advancedDataBinding; }
			set { _advancedDataBinding = value; }
		}

		[Description("Can be used to enable or disable drilldown.")]
		[Browsable(false)]
		[DefaultValue(false)]
		public bool DrilldownAvailable { get; set; }

		/// <summary>
		/// The setter replaces the whole ListLabelExportOptions instance held in _exportOptions
		/// rather than merging into it.
		/// </summary>
		[Browsable(false)]
		[LlCategory("Data")]
		[Description("Export options hashtable.")]
		public ListLabelExportOptions ExportOptions
		{
			get { return _exportOptions; }
			set { _exportOptions = value; }
		}

		/// <summary>
		/// Get-only, so callers change parameters through the returned object rather than replacing
		/// it.
		/// </summary>
		[Description("Allow to set/get the List & Label project parameters.")]
		[LlCategory("Data")]
		[Browsable(false)]
		public ProjectParameters ProjectParameters
		{
			get { return _projectParamaters; }
		}

		[Description("Allows to set/get the List & Label file extensions.")]
		[Browsable(false)]
		[LlCategory("Data")]
		public FileExtensions FileExtensions
		{
			get { return _fileExtensions; }
		}

		[Browsable(false)]
		[LlCategory("Data")]
		[Description("Allows localization of database elements in the Designer.")]
		public ListLabelDictionary Dictionary { get; set; }

		[DefaultValue(true)]
		[Description("If set to True, a preview will be displayed as soon as the first page is printed.")]
		[LlCategory("Designer")]
		public bool IncrementalPreview
		{
			get { return Core.LlGetOption(LlOption.IncrementalPreview) == 1; }
			set
			{
				// The engine option is set before the preview control is touched, so Attach or
				// Detach runs with the new mode already in effect.
				Core.LlSetOption(LlOption.IncrementalPreview, Convert.ToInt32(value));
				// Only a ListLabelPreviewControl is attached or detached; a null PreviewControl,
				// or one of any other type, is left alone.
				if (PreviewControl != null && PreviewControl is ListLabelPreviewControl)
				{
					ListLabelPreviewControl plc = ((ListLabelPreviewControl)PreviewControl);
					// True attaches the control to this component with a second argument of 0;
					// false detaches it.
					if (value == true)
						plc.Attach(this, 0);
					else
						plc.Detach();
				}
			}
		}

		[Browsable(false)]
		public ListLabelDesignerWorkspace DesignerWorkspace
		{
			get
			{
				// Created on first access and then reused, so every caller shares one workspace
				// bound to this component.
				if (internalDesignerWorkspace == null)
				{
					internalDesignerWorkspace = new ListLabelDesignerWorkspace(this);
				}
				return internalDesignerWorkspace;
			}
		}

		/// <summary>
		/// Used to get/set the parent handle for the inplace designer.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IntPtr InplaceDesignerHandle { get; set; }	

	
		
		/// <summary>
		/// Start creates and launches a worker and reports its new id through e.ReturnValue.
		/// Finalize tears down either one worker or all of them, depending on e.JobId.
		/// </summary>
		private void AutoDrillDownJobHandler(object sender, DrilldownJobEventArgs e)
		{
			ListLabelDrilldownWorker worker;
			switch (e.Function)
			{
				case LlDrilldownJob.Start:
                    // The worker receives DrillDownJobFinished as its completion callback, which
                    // later removes it from drillDownWorker by id.
                    worker = new ListLabelDrilldownWorker(this, DrillDownJobFinished);

                    // The id increment and the table insert share the lock used by Finalize and
                    // DrillDownJobFinished, so two concurrent Start requests cannot get the same
                    // id. For example, if jobId is 4, this request gets 5 and its worker is stored
                    // under key 5.
                    lock (drillDownWorker)
					{
					    jobId++;
					    LlCore.LlDebugOutput($">LlDrilldownJob.Start -> {jobId}");
						drillDownWorker[jobId] = worker;
						e.ReturnValue = jobId;
					}

                    // The event args are handed over outside the lock but before Print starts,
                    // whichever path runs.
                    worker.SetEventArgs(e);
					if (!this.ForceSingleThread)
					{
						// A new thread is created for each job. It is set to STA, which Windows
						// Forms and COM UI code require, and it copies the caller's culture so
						// that formatting during the print matches the calling thread.
						Thread thread = new Thread(worker.Print);
						thread.SetApartmentState(ApartmentState.STA);
						thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
						thread.Start(); // over to the background worker thread
					}
					else
					{
						// With ForceSingleThread, the whole print runs on the calling thread, and
						// this handler returns only after it completes.
						worker.Print();
					}
					LlCore.LlDebugOutput($"<LlDrilldownJob.Start -> {e.ReturnValue}");
					break;

				case LlDrilldownJob.Finalize:
					LlCore.LlDebugOutput($">LlDrilldownJob.Finalize -> {jobId}");
					lock (drillDownWorker)
					{
						// A JobId of 0 means every registered worker: each one is finalized and
						// the table is emptied. A nonzero id finalizes only that worker, and an id
						// that is not in the table is ignored.
						if (e.JobId == 0)
						{
							foreach (KeyValuePair<int, ListLabelDrilldownWorker> workerPair in drillDownWorker)
							{
								workerPair.Value.FinalizePrinting();
							}
							drillDownWorker.Clear();
						}
						else if (drillDownWorker.TryGetValue(e.JobId, out worker))
						{
							worker.FinalizePrinting();
							drillDownWorker.Remove(e.JobId);
						}
					}
					LlCore.LlDebugOutput($"<LlDrilldownJob.Finalize -> {jobId}");
					break;
			}
		}

        /// <summary>
        /// Completion callback handed to each worker. It takes the same lock as
        /// AutoDrillDownJobHandler before removing the entry. Since Finalize also removes by the
        /// same key, whichever of the two runs second finds the entry already gone.
        /// </summary>
        private static void DrillDownJobFinished(int jobId)
        {
                lock (drillDownWorker)
                {
                    drillDownWorker.Remove(jobId);
                    LlCore.LlDebugOutput($"Ending Drilldown job {jobId}, removed from list.");
                }
            }
		}
}
