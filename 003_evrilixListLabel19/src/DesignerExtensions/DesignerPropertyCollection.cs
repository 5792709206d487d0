/*
 * Holds the designer properties of one designer object. Each inserted property gets the
 * collection's parent. The class also supports lookup by name and a combined change check.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace evrilix.ListLabel19.DesignerExtensions
{
  /// <summary>
  /// Collection of DesignerPropert{y|ies}.
  /// </summary>
  public sealed class DesignerPropertyCollection : Collection<DesignerProperty>
  {
    private DesignerPropertyCollection()
    {
    }

    internal DesignerObject Parent
    {
      get;
      set;
    }

    public bool HasChanged
    {
      get
      {
        bool hasChanged = false;

        // Uses |= rather than || so that every property's HasChanged getter runs and updates its
        // stored last value.
        foreach (DesignerProperty p in this)
          hasChanged |= p.HasChanged;

        return hasChanged;
      }
    }

    internal DesignerPropertyCollection(DesignerObject parent)
    {
      this.Parent = parent;
    }

    protected override void InsertItem(int index, DesignerProperty item)
    {
      base.InsertItem(index, item);
      // Set after insertion so the property can reach its designer object, for example to refresh
      // the view.
      item.Parent = this.Parent;
    }

    public DesignerProperty this[string name]
    {
      get
      {
        foreach (DesignerProperty p in this)
        {
          // Linear, case-sensitive search that returns the first match; a missing name throws
          // KeyNotFoundException.
          if (p.Name == name)
            return p;
        }

        throw new KeyNotFoundException(String.Format("The property {0} could not be found in the property list.", name));
      }
    }
  }
}
