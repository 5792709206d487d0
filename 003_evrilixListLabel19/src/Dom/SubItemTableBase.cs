using System;


namespace evrilix.ListLabel19.Dom
{
  /// <summary>
  /// A base class for all Table-based sections (tables and navigator sections)
  /// </summary>
  public class SubItemTableBase : SubItemBase
  {
    #region constructor
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public SubItemTableBase(CollectionSubItemBases itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public SubItemTableBase(CollectionSubItemBases itemCollection, int index)
      : base("Table", itemCollection, index)
    {
    }

    /// <summary>
    /// All table-based sections, including static tables, use object type "Table".
    /// </summary>
    internal SubItemTableBase(DomItem item)
      : base("Table", item)
    {
    }
    #endregion

    #region methods
    /// <summary>
    /// A condition that forces a page break in the section.
    /// </summary>
    public string PageBreakCondition
    {
      get
      {
        // There is no catch, so an unknown property reaches the caller.
        return GetProperty("PageBreakCondition");
      }
      set
      {
        SetProperty("PageBreakCondition", value);
      }
    }

    /// <summary>
    /// A frame around the section and its sections
    /// </summary>
    public PropertyFrame DefaultFrame
    {
      get
      {
        // A new frame wrapper is built on every access.
        return new PropertyFrame(GetObject("DefaultFrame", true));
      }

    }

    /// <summary>
    /// The minimum size of the table section (a colorable rectangle)
    /// </summary>
    public PropertyFixedSize FixedSize
    {
      get
      {
        // Null is returned when the section has no FixedSize property.
        if (this.PropertyExists("FixedSize"))
          return new PropertyFixedSize(GetObject("FixedSize", true));

        return null;
      }
    }

    /// <summary>
    /// Indicates if tickmarks for detail sections should be rendered (Value=YES) or not (Value=NO)
    /// </summary>
    public string ShowSeparatorTickmarks
    {
      get
      {
        try
        {
          // An empty string is returned when the property is unknown. Writes to an unknown
          // property are ignored.
          return GetProperty("ShowSeparatorTickmarks");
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
          SetProperty("ShowSeparatorTickmarks", value);
        }
        catch (LL_UnknownProperty_Exception)
        {
          // ignored
        }
      }
    }

    /// <summary>
    /// The table identifier is evaluated by the TableProcessEvent callback. 
    /// Usually, the macro instruction $[NAVIGATOR="TableId"] is used to specify TableId. 
    /// Can also be used for design view background images this is why macros are evaluated in design mode.
    /// </summary>
    public string TableId
    {
      get
      {
        try
        {
          // The native property is spelled "TableID". An empty string is returned when it is
          // unknown.
          return GetProperty("TableID");
        }
        catch (LL_UnknownProperty_Exception)
        {
          // ignored
          return string.Empty;
        }
      }
      set
      {
        try
        {
          SetProperty("TableID", value);
        }
        catch (LL_UnknownProperty_Exception)
        {
          // ignored
        }
      }
    }

    /// <summary>
    /// defines the section within a navigator section to be used for sorting data
    /// </summary>
    public string SortOrderId
    {
      get
      {
        try
        {
          // The native property is spelled "SortOrderID".
          return GetProperty("SortOrderID");
        }
        catch (LL_UnknownProperty_Exception)
        {
          // ignored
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
          // ignored
        }
      }
    }

    /// <summary>
    /// The design scheme to be used for the object. Name must match section name.
    /// </summary>
    public string DesignScheme
    {
      get
      {
        try
        {
          // An empty string is returned when the property is unknown.
          return GetProperty("DesignScheme");
        }
        catch (LL_UnknownProperty_Exception)
        {
          // ignored
          return string.Empty;
        }
      }
      set
      {
        try
        {
          SetProperty("DesignScheme", value);
        }
        catch (LL_UnknownProperty_Exception)
        {
          // ignored
        }
      }
    }
    #endregion
  }
}
