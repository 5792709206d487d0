using System;

namespace evrilix.ListLabel19.Dom
{
  /// <summary>
  /// A static table with header and detail fields for free positioning and resizing of fields
  /// </summary>
  public class SubItemStaticTable : SubItemTableBase
  {
    #region members
    PropertyTableLinesStaticTable lines = null;
    #endregion

    #region constructor
    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    public SubItemStaticTable(CollectionSubItemBases itemCollection)
      : this(itemCollection, itemCollection.Count)
    {
    }

    /// <summary>
    /// Constructor for this class 
    /// </summary>
    /// <param name="itemCollection"></param>
    /// <param name="index"></param>
    public SubItemStaticTable(CollectionSubItemBases itemCollection, int index)
      : base(itemCollection, index)
    {
      // Both constructors force this table id. The internal one overwrites whatever id the wrapped
      // item had.
      TableId = "LLStaticTable";
    }

    internal SubItemStaticTable(DomItem item) : base(item)
    {
      TableId = "LLStaticTable";
    }
    #endregion

    #region methods
    /// <summary>
    /// The options for the table lines
    /// </summary>
    public PropertyLineOptionsStaticTable LineOptions
    {
      get
      {
        // A new wrapper is built on every access, while Lines is cached.
        return new PropertyLineOptionsStaticTable(GetObject("LineOptions", true));
      }
    }

    /// <summary>
    /// The lines containing the fields for a static table.
    /// </summary>
    public PropertyTableLinesStaticTable Lines
    {
      get
      {
        // The lines wrapper is created once and reused on later reads.
        if (lines == null)
          lines = new PropertyTableLinesStaticTable(GetObject("Lines", true));
        return lines;
      }
    }
    #endregion
  }
}
