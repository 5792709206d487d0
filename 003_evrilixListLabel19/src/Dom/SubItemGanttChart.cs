using System;

namespace evrilix.ListLabel19.Dom
{
  /// <summary>
  /// A Gantt chart section
  /// </summary>
  public class SubItemGanttChart : SubItemBase
  {
    #region constructor
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public SubItemGanttChart(CollectionSubItemBases itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public SubItemGanttChart(CollectionSubItemBases itemCollection, int index)
      : base("Gantt", itemCollection, index)
    {
    }

    /// <summary>
    /// This wraps an existing Gantt item. Nothing is created or inserted.
    /// </summary>
    internal SubItemGanttChart(DomItem item) : base("Gantt", item)
    {
    }
    #endregion

    #region methods
    /// <summary>
    /// Defines the columns of the chart section.
    /// </summary>
    public PropertyGanttChartDefinition Definition
    {
      get
      {
        // A new definition wrapper is built on every access.
        return new PropertyGanttChartDefinition(GetObject("Definition", true));
      }
    }

    /// <summary>
    /// The frame around the Gantt chart section
    /// </summary>
    public PropertyReservedSpace BorderDistance
    {
      get
      {
        // A new wrapper is built on every access.
        return new PropertyReservedSpace(GetObject("BorderDistance", true));
      }

    }

    /// <summary>
    /// The path (or paths, separated by semi-colons) through the data tables to be processed: relationName::table name;rel name::tablename;... 
    /// The first part of the path is also set as the table identifier.
    /// </summary>
    public string SourceTablePath
    {
      get
      {
        try
        {
          return GetProperty("SourceTablePath");
        }
        catch (LL_UnknownProperty_Exception)
        {
          return string.Empty;
        }
      }
      set
      {
        try
        {
          SetProperty("SourceTablePath", value);

          // This uses the same derivation as for charts. For example, "R1::Tasks;R2::Steps" gives
          // TableID "R1::Tasks".
          if (value.IndexOf(';') != -1)
            SetProperty("TableID", value.Substring(0, value.IndexOf(';')));
          else
            SetProperty("TableID", value);

        }
        catch (LL_UnknownProperty_Exception)
        {
        }
      }
    }


    /// <summary>
    /// Determines the desired sorting (by name) within the source table.
    /// </summary>
    public string SortOrderId
    {
      get
      {
        try
        {
          // An empty string is returned when the property is unknown. Writes to an unknown
          // property are ignored.
          return GetProperty("SortOrderID");
        }
        catch (LL_UnknownProperty_Exception)
        {
          return string.Empty;
        }
      }
      set
      {
        try
        {
          SetProperty("SortOrderID", value);
        }
        catch (LL_UnknownProperty_Exception)
        {
        }
      }
    }
    #endregion
  }
}
