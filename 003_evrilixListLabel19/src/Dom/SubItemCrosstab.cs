using System;

namespace evrilix.ListLabel19.Dom
{
  /// <summary>
  /// A crosstab section
  /// </summary>
  public class SubItemCrosstab : SubItemBase
  {
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public SubItemCrosstab(CollectionSubItemBases itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public SubItemCrosstab(CollectionSubItemBases itemCollection, int index)
      : base("Crosstab", itemCollection, index)
    {
    }

    /// <summary>
    /// This wraps an existing crosstab item without touching its definition.
    /// </summary>
    internal SubItemCrosstab(DomItem item) : base("Crosstab", item)
    {
    }

    /// <summary>
    /// defines the columns of the crosstab section.
    /// </summary>
    public PropertyCrosstabDefinition Definition
    {
      get
      {
        // A new definition wrapper is built on every access.
        return new PropertyCrosstabDefinition(GetObject("Definition", true));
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
        return GetProperty("SourceTablePath");
      }
      set
      {
        SetProperty("SourceTablePath", value);

        // TableID is set to the text before the first ';', or to the whole path when there is
        // none. For example, "R1::Orders;R2::Items" gives TableID "R1::Orders".
        if (value.IndexOf(';') != -1)
          SetProperty("TableID", value.Substring(0, value.IndexOf(';')));
        else
          SetProperty("TableID", value);
      }
    }

    /// <summary>
    /// The frame around the crosstab section
    /// </summary>
    public PropertyReservedSpace BorderDistance
    {
      get
      {
        // A new wrapper is built on every access.
        return new PropertyReservedSpace(GetObject("BorderDistance", true));
      }

    }
  }

}
