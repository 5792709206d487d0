#pragma warning disable 0419

using System;

namespace evrilix.ListLabel19.Dom
{
  /// <summary>
  /// The base class for Table lines
  /// </summary>
  public abstract class TableLineBase : DomItem
  {
    /// <summary>
    /// This is filled on first access to Fields.
    /// </summary>
    private CollectionTableFieldBases fieldCollection = null;

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="index"></param>
    /// <param name="itemCollection"></param>
    protected TableLineBase(CollectionTableLinesBase itemCollection, int index)
    {
      // A native "Line" item is created at index first. This wrapper is then inserted at the same
      // index, so the collection order matches the native order.
      DomItem newItem = itemCollection.NewItem(index, "Line");
      domHandle = newItem.Handle;
      internalParentComponent = newItem.Parent;

      itemCollection.Insert(index, this);

      InternalObjectType = "Line";
    }

    /// <summary>
    /// This wraps an existing line. Nothing is created or inserted.
    /// </summary>
    internal TableLineBase(DomItem item) : base(item.Parent, item.Handle)
    {
    }

    /// <summary>
    /// The field collection
    /// </summary>
    public CollectionTableFieldBases Fields
    {
      get
      {
        if (fieldCollection == null)
        {
          // The field collection is built and initialized once, and later reads reuse it.
          fieldCollection = new CollectionTableFieldBases(GetObject("Fields", true));
          fieldCollection.InitializeList();
        }
        return fieldCollection;
      }
    }

    /// <summary>
    /// Most often provided for header lines or total lines, returns an instance of <see cref="PropertyAnchor"/>
    /// </summary>
    public PropertyAnchor Anchor
    {
      get
      {
        // A new anchor wrapper is built on every access.
        return new PropertyAnchor(GetObject("Anchor", true));
      }
    }

    /// <summary>
    /// The name of the line
    /// </summary>
    public string Name
    {
      get
      {
        // The line properties have no catch, so an unknown property reaches the caller.
        return GetProperty("Name");
      }
      set
      {
        SetProperty("Name", value);
      }
    }

    /// <summary>
    /// A condition depending on which the line will be printed or not
    /// </summary>
    public string Condition
    {
      get
      {
        return GetProperty("Condition");
      }
      set
      {
        SetProperty("Condition", value);
      }
    }

    /// <summary>
    /// A Boolean value indicating whether the line should be displayed in design mode
    /// </summary>
    public string DisplayInDesigner
    {
      get
      {
        return GetProperty("DisplayInDesigner");
      }
      set
      {
        SetProperty("DisplayInDesigner", value);
      }
    }

    /// <summary>
    /// The space on the page reserved for the line; an instance of <see cref="PropertyReservedSpace"/>
    /// </summary>
    public PropertyReservedSpace ReservedSpace
    {
      get
      {
        // This returns a new wrapper on every access, as do DefaultFont and Bookmark.
        return new PropertyReservedSpace(GetObject("ReservedSpace", true));
      }
    }

    /// <summary>
    /// The default font properties for the line's fields; an instance of a <see cref="PropertyFontExt"/>
    /// </summary>
    public PropertyFontExt DefaultFont
    {
      get
      {
        return new PropertyFontExt(GetObject("DefaultFont", true));
      }
    }

    /// <summary>
    /// An anchor point for up/down movement as well as a reference point in callbacks; returns an instance of <see cref="PropertyBookmark"/>
    /// </summary>
    public PropertyBookmark Bookmark
    {
      get
      {
        return new PropertyBookmark(GetObject("Bookmark", true));
      }
    }
  }

  /// <summary>
  /// The data line in tables.
  /// </summary>
  public class TableLineData : TableLineBase
  {
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public TableLineData(CollectionTableLinesData itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public TableLineData(CollectionTableLinesData itemCollection, int index)
      : base(itemCollection, index)
    {
    }
    /// <summary>
    /// This wraps an existing data line.
    /// </summary>
    internal TableLineData(DomItem item) : base(item)
    {
    }

    /// <summary>
    /// A bookmark table for the line's drill-down source fields
    /// </summary>
    public CollectionDrillDownLinks DrillDownLinks
    {
      get
      {
        try
        {
          // A new collection is built and initialized on every read, unlike Fields, which is
          // cached.
          var result = new CollectionDrillDownLinks(GetObject("DrillDownLinks", true));
          result.InitializeList();
          return result;
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-in not loaded
          return null;
        }
      }
    }
  }

  /// <summary>
  /// The table line in tables which is printed at the top of a page
  /// </summary>
  public class TableLineHeader : TableLineBase
  {
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public TableLineHeader(CollectionTableLinesHeader itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public TableLineHeader(CollectionTableLinesHeader itemCollection, int index)
      : base(itemCollection, index)
    {
    }
    /// <summary>
    /// This wraps an existing header line.
    /// </summary>
    internal TableLineHeader(DomItem item) : base(item)
    {
    }

  }


  /// <summary>
  /// A table header line printed for each column group
  /// </summary>
  public class TableLineGroupHeader : TableLineBase
  {
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public TableLineGroupHeader(CollectionTableLinesGroupHeader itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public TableLineGroupHeader(CollectionTableLinesGroupHeader itemCollection, int index)
      : base(itemCollection, index)
    {
    }
    /// <summary>
    /// This wraps an existing group header line.
    /// </summary>
    internal TableLineGroupHeader(DomItem item) : base(item)
    {
    }

    #region properties
    /// <summary>
    /// Name of one or more formulas which determine the criteria for allocating data lines to groups
    /// </summary>
    public string GroupBy
    {
      get
      {
        // The value is passed through as given and is not checked here.
        return GetProperty("GroupBy");
      }
      set
      {
        SetProperty("GroupBy", value);
      }
    }

    /// <summary>
    /// the sequence of table fields which are totalled for the group
    /// </summary>
    public string GroupSums
    {
      get
      {
        return GetProperty("GroupSums");
      }
      set
      {
        SetProperty("GroupSums", value);
      }
    }

    /// <summary>
    /// Forces a page break before the table section.
    /// Possible values: NEVER, ALWAYS, NEED.
    /// </summary>
    public string BreakBefore
    {
      get
      {
        // The allowed values are NEVER, ALWAYS and NEED. Unlike SubItemBase.BreakBefore, an
        // unknown property reaches the caller.
        return GetProperty("BreakBefore");
      }
      set
      {
        SetProperty("BreakBefore", value);
      }
    }

    /// <summary>
    /// Repeat the group header in each table section if the table must break over several pages to list all the lines.
    /// </summary>
    public string RepeatAsHeader
    {
      get
      {
        // There is no catch, so an unknown property reaches the caller.
        return GetProperty("RepeatAsHeader");
      }
      set
      {
        SetProperty("RepeatAsHeader", value);
      }
    }
    #endregion
  }




  /// <summary>
  /// A table footer line printed for each column group
  /// </summary>
  public class TableLineGroupFooter : TableLineBase
  {
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public TableLineGroupFooter(CollectionTableLinesGroupFooter itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public TableLineGroupFooter(CollectionTableLinesGroupFooter itemCollection, int index)
      : base(itemCollection, index)
    {
    }
    /// <summary>
    /// This wraps an existing group footer line.
    /// </summary>
    internal TableLineGroupFooter(DomItem item) : base(item)
    {
    }

    #region properties
    /// <summary>
    /// Name of one or more formulas which determine the criteria for allocating data lines to groups
    /// </summary>
    public string GroupBy
    {
      get
      {
        return GetProperty("GroupBy");
      }
      set
      {
        SetProperty("GroupBy", value);
      }
    }

    /// <summary>
    /// the sequence of table fields which are totalled for the group
    /// </summary>
    public string GroupSums
    {
      get
      {
        return GetProperty("GroupSums");
      }
      set
      {
        SetProperty("GroupSums", value);
      }
    }
    /// <summary>
    /// Forces a page break after the group footer.
    /// </summary>
    public string TriggerNewPage
    {
      get
      {
        // There is no catch, so an unknown property reaches the caller.
        return GetProperty("TriggerNewPage");
      }
      set
      {
        SetProperty("TriggerNewPage", value);
      }
    }
    #endregion
  }

  /// <summary>
  /// The table line for total lines in tables which is printed at the end of a table
  /// </summary>
  public class TableLineFooter : TableLineBase
  {
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public TableLineFooter(CollectionTableLinesFooter itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public TableLineFooter(CollectionTableLinesFooter itemCollection, int index)
      : base(itemCollection, index)
    {
    }
    /// <summary>
    /// This wraps an existing footer line.
    /// </summary>
    internal TableLineFooter(DomItem item) : base(item)
    {
    }

  }


}
