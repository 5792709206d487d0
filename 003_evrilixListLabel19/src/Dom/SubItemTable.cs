using System;
#pragma warning disable 0419

namespace evrilix.ListLabel19.Dom
{
  /// <summary>
  /// A table section to create tabular, multi-line lists.
  /// </summary>
  public class SubItemTable : SubItemTableBase
  {
    private CollectionSubItemBases subItemCollection = null;
    private PropertyTableLines lines = null;

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public SubItemTable(CollectionSubItemBases itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public SubItemTable(CollectionSubItemBases itemCollection, int index)
      : base(itemCollection, index)
    {
    }

    internal SubItemTable(DomItem item) : base(item)
    {
    }
    #region properties

    /// <summary>
    /// The order of the table section's sections. Not visible for a detail section.
    /// </summary>
    public CollectionSubItemBases SubItems
    {
      get
      {
        if (subItemCollection == null)
        {
          // The collection is created and filled by InitializeList only on the first read, and
          // later reads return the same instance.
          subItemCollection = new CollectionSubItemBases(GetObject("SubItems", true));
          subItemCollection.InitializeList();
        }
        return subItemCollection;
      }
    }


    /// <summary>
    /// The table's lines
    /// </summary>
    public PropertyTableLines Lines
    {
      get
      {
        // This is cached like SubItems.
        if (lines == null)
          lines = new PropertyTableLines(GetObject("Lines", true));
        return lines;
      }
    }

    /// <summary>
    /// The options for the table lines
    /// </summary>
    public PropertyLineOptions LineOptions
    {
      get
      {
        return new PropertyLineOptions(GetObject("LineOptions", true));
      }
    }

    /// <summary>
    /// Defines whether records that are grouped in this (group) section should be closed (default) or opened when the list is displayed. 
    /// </summary>
    public bool? Expandable
    {
      get
      {
        try
        {
          // Null is returned when the property is unknown. Any stored value other than "True"
          // reads as false.
          return (GetProperty("Expandable") == "True");
        }
        catch (LL_UnknownProperty_Exception)
        {
          // ignored
          return null;
        }

      }
      set
      {
        try
        {
          // Assigning null leaves the stored value unchanged.
          if (value.HasValue)
            SetProperty("Expandable", value.Value ? "True" : "False");
        }
        catch (LL_UnknownProperty_Exception)
        {
          // ignored
        }
      }
    }


    /// <summary>
    /// The relation name of the section; used to share or copy values with other sections
    /// </summary>
    /// <remarks>Changing the Name of a SubItem will reset its RelationId</remarks>
    public string RelationId
    {
      get
      {
        try
        {
          // The native property is spelled "RelationID".
          return GetProperty("RelationID");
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
          SetProperty("RelationID", value);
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
