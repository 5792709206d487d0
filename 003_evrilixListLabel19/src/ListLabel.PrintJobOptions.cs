/*
 * Keeps per-thread core bookkeeping and a German category localizer for the ListLabel component,
 * along with the option objects passed to print, drilldown, designer and export jobs. The core
 * methods guard the shared thread-to-core map with one lock, so registration, removal and disposal
 * do not interleave. PrintJobOptions carries what every job shares, and each subclass adds only
 * the fields of its own job kind, with no validation or defaults of its own.
 */
using evrilix.ListLabel19.DataProviders;

namespace evrilix.ListLabel19
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.Runtime.InteropServices;
  using System.Security.Permissions;
  using System.Security.AccessControl;
  using System.Globalization;
  using System.Threading;

  using DesignerExtensions;

  /// <summary>
  /// The main component used for printing, designing and exporting.
  /// </summary>
  public partial class ListLabel : System.ComponentModel.Component, IDesignerFunctionEnumeration, IDesignerObjectEnumeration
  {
    /// <summary>
    /// Registers core for threadId and replaces any earlier entry; passing null unregisters the
    /// thread instead.
    /// </summary>
    internal void SetCoreForThreadId(int threadId, LlCore core)
    {
      lock(_lockForCoreList)
      {
        if (core != null)
          CorePerThread[threadId] = core;
        else
          CorePerThread.Remove(threadId);
      }
    }

    /// <summary>
    /// Removes the entry and disposes its core inside the same lock, so no other thread can fetch
    /// the core between removal and disposal.
    /// </summary>
    internal void DisposeCoreFromThreadId(int threadId)
    {
      lock(_lockForCoreList)
      {
        LlCore core = CorePerThread[threadId];
        CorePerThread.Remove(threadId);
        core.Dispose();
      }
    }

    /// <summary>
    /// Static, so the drilldown workers are shared by every ListLabel instance, keyed by an int.
    /// </summary>
    private static Dictionary<int, ListLabelDrilldownWorker> drillDownWorker = new Dictionary<int, ListLabelDrilldownWorker>();

    /// <summary>
    /// Represents the attribute that groups properties in designer.
    /// </summary>
    [ComVisible(false)]
    protected sealed class LlCategoryAttribute : CategoryAttribute
    {
      public LlCategoryAttribute(string category)
          : base(category)
      {
      }

      /// <summary>
      /// Looks up the localized name of the specified category.
      /// </summary>
      /// <param name="value">The identifier for the category to look up.</param>
      /// <returns>The localized name of the category, or null if a localized name does not exist.</returns>
      protected override string GetLocalizedString(string value)
      {
        // German names are returned only when the UI culture's three-letter Windows language name
        // is "DEU", and the designer category keeps its own name. Any other language or category
        // gives null, which CategoryAttribute treats as having no localized name, so it shows the
        // category string unchanged.
        string language = Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName;

        if (language == "DEU")
          switch (value)
          {
            case CategoryPrintDesign:
              return "Print & Design Methoden";

            case CategoryDesigner:
              return CategoryDesigner;
            case CategoryPreview:
              return "Vorschau";
            case CategoryPrint:
              return "Druck";
            case CategoryRepres:
              return "Ersetzungscodes";
            case CategoryConfigurations:
              return "Konfigurationen";
            case CategoryData:
              return "Daten";
          }

        return null;
      }
    }

    internal delegate void DrillDownJobFinishedDelegate(int jobId);
  }

  /// <summary>
  /// Holds the project file, the file-select and print-options dialog flags, the box type and the
  /// destination shared by all job kinds.
  /// </summary>
  internal class PrintJobOptions
  {
    public string ProjectFile
    {
      get;
      set;
    }

    public bool ShowFileSelect
    {
      get;
      set;
    }

    public bool ShowPrintOptions
    {
      get;
      set;
    }

    public LlBoxType BoxType
    {
      get;
      set;
    }

    public LlPrintMode Destination
    {
      get;
      set;
    }
  }

  /// <summary>
  /// Adds what a drilldown job needs: the job id, the relation, table and key values that select
  /// the child rows, the data source and filter, the preview file, the window and attach handles,
  /// and the culture.
  /// </summary>
  internal class DrilldownPrintJobOptions : PrintJobOptions
  {
    public int JobId
    {
      get;
      set;
    }

    public string ParentKey
    {
      get;
      set;
    }

    public string ChildKey
    {
      get;
      set;
    }

    public string KeyValue
    {
      get;
      set;
    }

    public string ParentTableName
    {
      get;
      set;
    }

    public string PreviewFileName
    {
      get;
      set;
    }

    public string RelationName
    {
      get;
      set;
    }

    public string TableName
    {
      get;
      set;
    }

    public string TooltipText
    {
      get;
      set;
    }

    public int UserParameter
    {
      get;
      set;
    }

    public IntPtr WindowHandle
    {
      get;
      set;
    }

    public IDataProvider DataSource
    {
      get;
      set;
    }

    public IntPtr AttachInfo
    {
      get;
      set;
    }

    public string FilterString
    {
      get;
      set;
    }

    public CultureInfo CultureInfo
    {
      get;
      set;
    }
  }

  /// <summary>
  /// Adds the designer's control and event handles, the original project file, a page count, a
  /// fixed export format and a flag for suppressing the dialog.
  /// </summary>
  internal class DesignerPrintJobOptions : PrintJobOptions
  {
    public IntPtr ControlHandle
    {
      get;
      set;
    }

    public string OriginalProjectFile
    {
      get;
      set;
    }

    public IntPtr EventHandle
    {
      get;
      set;
    }

    public int PageCount
    {
      get;
      set;
    }

    public string FixedExportFormat
    {
      get;
      set;
    }

    public bool SuppressDialog
    {
      get;
      set;
    }

    public DesignerPrintJobOptions()
    {
    }
  }

  /// <summary>
  /// Adds only the export configuration to the shared options.
  /// </summary>
  internal class ExportPrintJobOptions : PrintJobOptions
  {
    public ExportConfiguration ExportConfiguration
    {
      get;
      set;
    }

    public ExportPrintJobOptions()
    {
    }
  }
}
