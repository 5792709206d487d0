using System;

namespace evrilix.ListLabel19.Dom
{
  /// <summary>
  /// Base class for SubItems
  /// </summary>
  public class SubItemBase : DomItem
  {
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="objectType"></param>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    protected SubItemBase(string objectType, CollectionSubItemBases itemCollection, int index)
    {
      // The native item is created at index first, and its handle and parent are taken over. This
      // wrapper is then inserted at the same index, so the collection order matches the native
      // order.
      DomItem newItem = itemCollection.NewItem(index, objectType);
      domHandle = newItem.Handle;
      internalParentComponent = newItem.Parent;

      itemCollection.Insert(index, this);

      // The object type is recorded only after the item exists and is in the collection.
      InternalObjectType = objectType;
    }

    /// <summary>
    /// This wraps an existing item. Nothing is created or inserted.
    /// </summary>
    internal SubItemBase(string objectType, DomItem item) : base(item.Parent, item.Handle)
    {
      InternalObjectType = objectType;
    }

    /// <summary>
    /// Returns the object type. Read-only.
    /// </summary>
    internal string ObjectType
    {
      get
      {
        // There is no catch here, so an unknown property reaches the caller.
        return GetProperty("ObjectType");
      }
    }


    /// <summary>
    /// Forces a page break before the section.
    /// Possible values: NEVER, ALWAYS, NEED (see the Visual Basic help for LlBreakConditionType).
    /// </summary>
    public string BreakBefore
    {
      get
      {
        // If the section lacks this property, the getter returns an empty string and the setter
        // does nothing.
        try
        {
          return GetProperty("BreakBefore");
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type
          return string.Empty;
        }
      }
      set
      {
        try
        {
          SetProperty("BreakBefore", value);
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type -> ignore
        }
      }
    }

    /// <summary>
    /// An anchor point for up/down movement as well as a reference point in callbacks
    /// </summary>
    public PropertyBookmark Bookmark
    {
      get
      {
        try
        {
          // Null is returned when the section has no Bookmark.
          return new PropertyBookmark(GetObject("Bookmark", true));
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type
          return null;
        }
      }
    }


    /// <summary>
    /// Bookmark for column in data table. Necessary to find associated data columns in the callbacks.
    /// </summary>
    public PropertyBookmark IndexBookmark
    {
      get
      {
        try
        {
          return new PropertyBookmark(GetObject("IndexBookmark", true));
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type
          return null;
        }
      }
    }


    /// <summary>
    /// Contains the columns in the section. This property is set automatically for table and list sections.
    /// </summary>
    public PropertyColumns Columns
    {
      get
      {
        try
        {
          // Null is returned when the property does not exist or is unknown.
          if (this.PropertyExists("Columns"))
            return new PropertyColumns(this.GetObject("Columns", true));
        }
        catch (LL_UnknownProperty_Exception)
        {
          // ignored
        }

        return null;
      }
    }

    /// <summary>
    /// An SQL filter finding data records in the database that belong in the section
    /// </summary>
    public string Filter
    {
      get
      {
        // Unlike most properties here, Filter has no catch, so failures reach the caller.
        return GetProperty("Filter");
      }
      set
      {
        SetProperty("Filter", value);
      }
    }

    /// <summary>
    /// Name of item
    /// </summary>
    public string Name
    {
      get
      {
        try
        {
          return GetProperty("Name");
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type
          return string.Empty;
        }
      }
      set
      {
        try
        {
          // A rejected name is ignored as well, and the previous name then stays in place.
          SetProperty("Name", value);
        }
        catch (LL_InvalidOperation_Exception)
        {
          // ignored
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type
        }
      }
    }

    /// <summary>
    /// The section header's distance from the top of the page or the bottom of the section above it
    /// </summary>
    public string DistanceTop
    {
      get
      {
        try
        {
          return GetProperty("DistanceTop");
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type
          return string.Empty;
        }
      }
      set
      {
        try
        {
          SetProperty("DistanceTop", value);
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type -> ignore
        }
      }
    }

    /// <summary>
    /// A Boolean expression that determines the Visible attribute's value
    /// </summary>
    public string Condition
    {
      get
      {
        try
        {
          return GetProperty("Condition");
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type
          return string.Empty;
        }
      }
      set
      {
        try
        {
          SetProperty("Condition", value);
        }
        catch (LL_UnknownProperty_Exception)
        {
          // Add-In not loaded or incorrect object type
        }
      }
    }
  }
}
