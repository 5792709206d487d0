using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace evrilix.ListLabel19.DesignerExtensions
{
  /// <summary>
  /// Corresponds to the Design Designer custom interface. Base of all user defined designer properties.
  /// </summary>
  public abstract class DesignerProperty : IDesignerProperty, IDisposable
  {
    #region IDisposable

    private bool disposed = false;

    /// <summary>
    /// Private, so every property must go through the typed constructor below.
    /// </summary>
    private DesignerProperty()
    {
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    ~DesignerProperty()
    {
      this.Dispose(false);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!this.disposed)
      {
        if (disposing)
        {
          // dispose managed resources
          if (this.Formula is IDisposable)
            (this.Formula as IDisposable).Dispose();
        }

        this.disposed = true;
      }
    }
    #endregion

    internal DesignerObject Parent
    {
      set;
      get;
    }

    /// <param name="type">Format style of the designer property</param>
    /// <param name="name">Formal name of the designer property</param>
    /// <param name="defaultValue">Initial value of the designer property</param>
    internal DesignerProperty(DesignerPropertyType type, string name, object defaultValue)
    {
      this.Name = name;
      this.DisplayName = String.Empty;
      this.Description = String.Empty;
      this.Group = "Data";
      this.PropertyType = type;
      this.DefaultValue = defaultValue;
      this.AllowFormula = true;
    }

    /// <summary>
    /// Shallow copy: the clone shares the property item, DefaultValue, LastValue and the
    /// ValueChanged subscribers.
    /// </summary>
    internal DesignerProperty Clone()
    {
      DesignerProperty p = (DesignerProperty)this.MemberwiseClone();
      return p;
    }

    /// <summary>
    /// Gets or sets the name of the DesignerProperty.
    /// This property is NOT LOCALIZED.
    /// </summary>
    public string Name
    {
      set;
      get;
    }

    /// <summary>
    /// Gets or sets the display name of the DesignerProperty, a string that may possibly be changed by
    /// local code based on Designer's language setting.
    /// This property is LOCALIZED.
    /// </summary>
    public string DisplayName
    {
      set;
      get;
    }

    /// <summary>
    /// Gets or sets the description of the DesignerProperty, a string that may possibly be changed by
    /// local code based on Designer's language setting.
    /// This property is LOCALIZED.
    /// </summary>
    public string Description
    {
      set;
      get;
    }

    /// <summary>
    /// Gets or sets the category name for the DesignerProperty.
    /// This property is NOT LOCALIZED.
    /// </summary>
    public string Group
    {
      set;
      get;
    }

    /// <summary>
    /// Gets or sets the default value for the designer property.
    /// </summary>
    public object DefaultValue
    {
      set;
      get;
    }

    /// <summary>
    /// Gets or sets whether a formula evaluator (string and so on) is to be displayed.
    /// </summary>
    public bool AllowFormula
    {
      set;
      get;
    }

    private bool _enabled = true;

    /// <summary>
    /// Gets or sets a value indicating whether the property on the ListLabel Designer is enabled.
    /// </summary>
    public bool Enabled 
    { 
      get
      {
        return this._enabled;
      }
      set
      {
        // Before a property item is attached the assignment is ignored and Enabled keeps its
        // previous value.
        if (this._propertyItem != null)
        {
          this._enabled = value;
          this._propertyItem.SetEnabled(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the DesignerPropertyType.
    /// </summary>
    internal DesignerPropertyType PropertyType
    {
      set;
      get;
    }

    /// <summary>
    /// Gets or sets a value indicating how the designer property value is represented in a List &amp; Label formula context.
    /// </summary>
    public virtual object Formula
    {
      set
      {
        // Without a property item the value is kept as DefaultValue, which SetPropertyItem pushes
        // into the item on first attach.
        if (this._propertyItem != null)
          this._propertyItem.SetValue(ref value);
        else
          this.DefaultValue = value;
      }
      get
      {
        if (this._propertyItem != null)
        {
          object p = new object();
          this._propertyItem.GetValue(false, out p);
          return p;
        }
        else
          return this.DefaultValue;
      }
    }

    /// <summary>
    /// Only necessary for inheriting classes, it's for internal designer property change management.
    /// </summary>
    protected object LastValue
    {
      set;
      get;
    }

    /// <summary>
    /// Gets a value indicating whether the content of the designer property has changed 
    /// since the last time this value was accessed.
    /// </summary>
    public bool HasChanged
    {
      get
      {
        bool dirty = false;
        // The first read only records a baseline and reports false. Comparison uses hash codes,
        // and every read resets the baseline.
        if (this.LastValue != null)
          dirty = ! (this.Value.GetHashCode() == this.LastValue.GetHashCode());

        this.LastValue = this.Value;

        return dirty;
      }
    }

    /// <summary>
    /// Gets a value indicating how the designer property's value is represented by List &amp; Label.
    /// </summary>
    public virtual object Value
    {
      get
      {
        // Value and Formula read the same item and differ only in the flag passed to GetValue;
        // with no item, Value is null.
        if (this._propertyItem != null)
        {
          object o = new object();
          this._propertyItem.GetValue(true, out o);
          return o;
        }
        else
          return null;
      }
    }

    /// <summary>
    /// Gets called when the user pressed the "change" button with the designer
    /// property's editor.
    /// </summary>
    protected virtual void OnButtonClicked()
    {
    }

    public event EventHandler<EventArgs> ValueChanged;

    /// <summary>
    /// A method for overriding, that responds to request during user's input in the ListLabel Designer
    /// for UI-customizations like preselecting color dialogs when no color has been assigned and similar things.
    /// </summary>
    /// <param name="optionName">Option name</param>
    /// <returns>
    /// Returns one of the options "LocalizedName", "LocalizedDescription", "Group", "Type", "DefaultValue", "AllowFormula",
    /// one of those equivalent to the class properties as decribed above.
    /// </returns>
    protected virtual object GetOption(string optionName)
    {
      // A null result makes the COM GetOption return E_INVALIDARG, so an unknown option and a
      // known one whose value is null, such as a null DefaultValue, both come back as invalid.
      switch (optionName)
      {
        case "Group":
          if (string.IsNullOrEmpty(this.Group))
            throw new evrilix.ListLabel19.ListLabelException("Group property can't be null nor empty");
          return this.Group;

        case "LocalizedName":
          return this.DisplayName;
        case "LocalizedDescription":
          return this.Description;
        case "Type":
          return DesignerPropertyTypeHelper.GetString(this.PropertyType);

        case "DefaultValue":
          return this.DefaultValue;
        case "AllowFormula":
          return this.AllowFormula;
        default:
          return null;
      }
    }

    int IDesignerProperty.SetLLJob(int jobHandle, IntPtr baseInterface)
    {
      return 0;
    }

    int IDesignerProperty.GetName(out string name)
    {
      // Throws instead of returning an HRESULT when the name is missing.
      if (string.IsNullOrEmpty(this.Name))
        throw new evrilix.ListLabel19.ListLabelException("Name property can't be null nor empty");

      name = this.Name;
      return 0;
    }

    protected bool HasPropertyItem
    {
      get
      {
        return this._propertyItem != null ? true : false;
      }
    }

    private IDesignerPropertyItem _propertyItem;

    int IDesignerProperty.SetPropertyItem(object propertyItem)
    {
      // Captured before the assignment, so only the first attach copies DefaultValue into the
      // item.
      bool initialValue = (_propertyItem == null);

      // Detaching releases the COM reference to the previous item.
      if (propertyItem == null && _propertyItem != null)
        Marshal.ReleaseComObject(_propertyItem);

      _propertyItem = propertyItem as IDesignerPropertyItem;

      if (initialValue && DefaultValue != null)
      {
        this.Formula = DefaultValue;
        if (this.Parent != null)
          this.Parent.UpdateView(false);
      }
      return 0;
    }

    /// <summary>
    /// unchecked is required because the literal, read as unsigned, is larger than int.MaxValue.
    /// </summary>
    private const int E_INVALIDARG = unchecked((int)0x80070057);

    int IDesignerProperty.GetOption(string option, out object value)
    {
      value = GetOption(option);

      if (value == null)
        return E_INVALIDARG;
      
      return 0;
    }

    int IDesignerProperty.NotifyChanged()
    {
      // Copied to a local so the field can't become null between the check and the call;
      // subscribers receive the parent object as sender.
      EventHandler<EventArgs> eh = this.ValueChanged;
      if (eh != null)
        eh(this.Parent, new EventArgs());

      // After a change the parent view is refreshed with true, whereas the initial attach passes
      // false.
      if (this.Parent != null)
        this.Parent.UpdateView(true);


      return 0;
    }

    int IDesignerProperty.NotifyButtonClicked()
    {
      this.OnButtonClicked();
      return 0;
    }
  }
}
