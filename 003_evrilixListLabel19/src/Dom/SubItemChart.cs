using System;

namespace evrilix.ListLabel19.Dom
{
  /// <summary>
  /// A chart section
  /// </summary>
  public class SubItemChart : SubItemBase
  {
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="chartType"></param>
    public SubItemChart(LlChartType chartType, CollectionSubItemBases itemCollection)
      : this(chartType, itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="chartType"></param>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public SubItemChart(LlChartType chartType, CollectionSubItemBases itemCollection, int index)
      : base("Chart", itemCollection, index)
    {
      // The chart type can only be applied after the base constructor has created the native item,
      // because Definition reads from it.
      Helper.AdjustChartDefinitionSettings(chartType, Definition);
    }

    /// <summary>
    /// This wraps an existing chart and keeps its current definition. No chart type is applied.
    /// </summary>
    internal SubItemChart(DomItem item) : base("Chart", item)
    {
    }

    /// <summary>
    /// defines the columns of the chart section.
    /// </summary>
    public PropertyChartDefinition Definition
    {
      get
      {
        // A new definition wrapper is built on every access.
        return new PropertyChartDefinition(GetObject("Definition", true));
      }
    }

    /// <summary>
    /// The frame around the chart section
    /// </summary>
    public PropertyReservedSpace BorderDistance
    {
      get
      {
        return new PropertyReservedSpace(GetObject("BorderDistance", true));
      }

    }

    /// <summary>
    /// Indicates how the height of the chart section depends on the space needed for the subtitle.
    /// </summary>
    public string ReserveSpaceForSubtitle
    {
      get
      {
        try
        {
          // An empty string is returned when the property is unknown.
          return GetProperty("ReserveSpaceForSubtitle");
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
          SetProperty("ReserveSpaceForSubtitle", value);
        }
        catch (LL_UnknownProperty_Exception)
        {
        }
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

          // TableID is set to the part before the first ';', or to the whole path. If either write
          // hits an unknown property, the rest of the setter is skipped without an error.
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


    /// <summary>
    /// The section's height
    /// </summary>
    public string Height
    {
      get
      {
        // There is no catch, so an unknown property reaches the caller.
        return GetProperty("Height");
      }
      set
      {
        SetProperty("Height", value);
      }
    }

  }

}
