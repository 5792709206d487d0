namespace evrilix.ListLabel19
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.ComponentModel.Design;
  using System.Drawing.Design;
  using System.Security.Permissions;

  using System.Collections.ObjectModel;

  /// <summary>
  /// Holds display names for tables, relations, sort orders, static texts and identifiers, each
  /// kept per culture id.
  /// </summary>
  public sealed class ListLabelDictionary
  {
    private ListLabelLocalizationHelper tables;
    private ListLabelLocalizationHelper relations;
    private ListLabelLocalizationHelper sortOrders;
    private ListLabelLocalizationHelper staticTexts;
    private ListLabelIdentifierLocalizationHelper identifiers;

    internal ListLabelDictionary(ListLabel parent)
    {
      this.tables = new ListLabelLocalizationHelper(parent, LlDictionaryType.Table);
      // Created after tables, because the identifier helper is handed the tables helper.
      this.identifiers = new ListLabelIdentifierLocalizationHelper(parent, tables);
      this.relations = new ListLabelLocalizationHelper(parent, LlDictionaryType.Relation);
      this.sortOrders = new ListLabelLocalizationHelper(parent, LlDictionaryType.SortOrder);
      this.staticTexts = new ListLabelLocalizationHelper(parent, LlDictionaryType.Static);
    }

    /// <summary>
    /// Each helper also resets its dictionary in the core, so Parent.Core has to exist.
    /// </summary>
    public void Clear()
    {
      this.Identifiers.Clear();
      this.Tables.Clear();
      this.Relations.Clear();
      this.SortOrders.Clear();
      this.StaticTexts.Clear();
    }

    public ListLabelLocalizationHelper Tables
    {
      get { return this.tables; }
    }

    public ListLabelLocalizationHelper SortOrders
    {
      get { return this.sortOrders; }
    }

    public ListLabelLocalizationHelper Relations
    {
      get { return this.relations; }
    }

    public ListLabelLocalizationHelper StaticTexts
    {
      get { return this.staticTexts; }
    }


    public ListLabelIdentifierLocalizationHelper Identifiers
    {
      get { return this.identifiers; }
    }
  }
}//namespace evrilix.ListLabel19

namespace evrilix.ListLabel19
{
  using System;
  using System.Collections.Generic;
  /// <summary>
  /// Base class for localized display names per culture.
  /// </summary>
  public abstract class ListLabelLocalizationHelperBase
  {
    /// <summary>
    /// Maps culture id to a map from item name to display name. Culture id 0 is used by the
    /// overloads that take no culture id.
    /// </summary>
    Dictionary<int, Dictionary<string, string>> _localizedIdentifiers = new Dictionary<int, Dictionary<string, string>>();
    ListLabel _parent;
    LlDictionaryType _dictionaryType;
    protected ListLabelLocalizationHelperBase(ListLabel myParent, LlDictionaryType glossaryType)
    {
      this._parent = myParent;
      this._dictionaryType = glossaryType;
    }

    protected ListLabel Parent
    {
      get { return this._parent; }
    }

    /// <summary>
    /// Yields culture ids, not item names.
    /// </summary>
    public IEnumerator<int> GetEnumerator()
    {
      foreach (int value in _localizedIdentifiers.Keys)
      {
        yield return value;
      }
    }

    public abstract void Add(string itemName, string itemDisplayName);

    public abstract void Add(string itemName, string itemDisplayName, int LCID);

    protected LlDictionaryType DictionaryType
    {
      get { return this._dictionaryType; }
    }

    /// <summary>
    /// Culture ids in the order they were first used, kept in step with _localizedIdentifiers.
    /// </summary>
    List<int> _LCIDs = new List<int>();
    internal System.Collections.ObjectModel.ReadOnlyCollection<int> LCIDs
    {
      
      get { return this._LCIDs.AsReadOnly(); }
    }

    /// <summary>
    /// Reading an unknown culture id creates an empty entry for it. A mere lookup therefore makes
    /// Empty false and adds the id to LCIDs.
    /// </summary>
    protected Dictionary<string, string> this[int LCID]
    {
      get
      {
        if (!this._localizedIdentifiers.ContainsKey(LCID))
        {
          _localizedIdentifiers.Add(LCID, new Dictionary<string, string>());
          _LCIDs.Add(LCID);
        }
        return _localizedIdentifiers[LCID];
      }

    }

    /// <summary>
    /// Checks if the current ListLabelLocalizationHelper contains a key.
    /// </summary>
    /// <param name="itemName">The item to check for.</param>
    /// <returns><c>true</c> if the item was found; otherwise, <c>false</c>.</returns>
    public bool Contains(string itemName)
    {
      bool returnValue = false;
      foreach (int LCID in LCIDs)
      {
        if (this[LCID].ContainsKey(itemName))
        {
          returnValue = true;
          break;
        }
      }

      return returnValue;
    }

    /// <summary>
    /// Checks if the current ListLabelLocalizationHelper contains a key.
    /// </summary>
    /// <param name="itemName">The item to check for.</param>
    /// <param name="LCID">The culture id to search in.</param>
    /// <returns><c>true</c> if the item was found; otherwise, <c>false</c>.</returns>
    public bool Contains(string itemName, int LCID)
    {
      // Checked first so that a lookup for an unknown culture does not create an entry.
      if (!this._localizedIdentifiers.ContainsKey(LCID))
        return false;
      return this[LCID].ContainsKey(itemName);
    }

    /// <summary>
    /// Gets a value indicating whether the current ListLabelLocalizationHelper is empty.
    /// </summary>
    public bool Empty
    {
      get
      {
        return this._localizedIdentifiers.Count == 0;
      }
    }

    /// <summary>
    /// Clears all entries from the collection.
    /// </summary>
    public virtual void Clear()
    {
      this._localizedIdentifiers.Clear();
      _LCIDs.Clear();

      // Passes culture 0 with no name and no display name to the core for this dictionary type.
      Parent.Core.LlLocAddDictionaryEntry(0, null, null, this.DictionaryType);
    }

    /// <summary>
    /// return the ItemDisplayName for the item with the given ItemName
    /// </summary>
    /// <param name="itemName">The name of the item to look up.</param>
    /// <param name="returnItemIfNotFound">Boolean falg indicated whether the itemName itself should be returned if not found.</param>
    /// <returns>The display name of the item or if no item was found and the returnItemIfNotFound flag is set, the item name is returned. If the item is not found and the returnItemIfNotFound flag is false an empty string ist returned.</returns>
    public string GetItemDisplayName(string itemName, bool returnItemIfNotFound, int LCID)
    {
      // Empty is checked first; otherwise this[LCID] creates an entry for an unknown culture. With
      // returnItemIfNotFound true, a missing "Orders" returns "Orders"; with false it returns an
      // empty string.
      if (this.Empty || !this[LCID].ContainsKey(itemName))
      {
        return returnItemIfNotFound ? itemName : string.Empty;
      }
      return this[LCID][itemName].ToString();
    }

    /// <summary>
    /// return the ItemDisplayName for the item with the given ItemName
    /// </summary>
    /// <param name="itemName">The ItemName to use as the key into a dictionary look up</param>
    /// <param name="returnItemIfNotFound">Flag indicategin wthehter the itemName itself should be returned if not found.</param>
    /// <returns>returns the entry in the dictionary or if no such item was found and the returnItemIfNotFound flag is set, the item name is returned. If the item is not found and the returnItemIfNotFound flag is false an empty string ist returned.</returns>
    public string GetItemDisplayName(string itemName, bool returnItemIfNotFound)
    {
      // Looks the item up under culture id 0.
      return GetItemDisplayName(itemName, returnItemIfNotFound, 0);
    }

    /// <summary>
    /// return the ItemDisplayName for the item with the given ItemName
    /// </summary>
    /// <param name="itemName">The item name to look up.</param>
    /// <returns>The item dipslay name or if the item is not found an empty string.</returns>
    public string GetItemDisplayName(string itemName)
    {
      return this.GetItemDisplayName(itemName, false);
    }
  }
}//ns
