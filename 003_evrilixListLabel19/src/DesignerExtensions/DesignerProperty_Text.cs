using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Globalization;

namespace evrilix.ListLabel19.DesignerExtensions
{
  /// <summary>
  /// User DesignerPropert{y|ies} of type "Text", which are basically strings.
  /// May be used to show an altered variable content at print time.
  /// </summary>
  public sealed class TextDesignerProperty : DesignerProperty
  {
    public TextDesignerProperty(string name, object defaultValue)
      : base(DesignerPropertyType.Text, name, defaultValue)
    {
    }
  }

  /// <summary>
  /// User DesignerPropert{y|ies} of type "Numeric", which are basically floating point values.
  /// </summary>
  public sealed class NumericDesignerProperty : DesignerProperty
  {
    public NumericDesignerProperty(string name, object defaultValue)
      : base(DesignerPropertyType.Numeric, name, defaultValue)
    {
      this.Signed = true;
    }

    /// <summary>
    /// If type is numeric, gets or sets a value whether negative values, too, are allowed in the designer.
    /// </summary>
    public bool Signed
    {
      get;
      set;
    }

    protected override object GetOption(string option)
    {
      switch(option)
      {
        case "Signed":
          return Signed;
        default:
          return base.GetOption(option);
      }
    }
  }

  /// <summary>
  /// User DesignerPropert{y|ies} of type "Color".
  /// </summary>
  public sealed class ColorDesignerProperty : DesignerProperty
  {
    public ColorDesignerProperty(string name, System.Drawing.Color defaultValue)
      : base(DesignerPropertyType.Color, name, defaultValue)
    {
      this.DefaultValue = defaultValue;
    }

    /// <summary>
    /// Method for converting a WinAPI COLORREF to a Color instance.
    /// </summary>
    /// <param name="colorref">Windows API color reference used by List &amp; Label</param>
    /// <returns>Resulting .NET color</returns>
    private static System.Drawing.Color ColorFromColorref(int colorref)
    {
      int r = (colorref & 0xff0000) >> 16;
      int g = (colorref & 0x00ff00) >> 8;
      int b = (colorref & 0x0000ff);

      return System.Drawing.Color.FromArgb(b, g, r);
    }

    /// <summary>
    /// Gets the currently assigned color.
    /// </summary>
    public new System.Drawing.Color Value
    {
      get
      {
        object color = base.Value;

        if (color != null)
          return ColorFromColorref(Convert.ToInt32(color));
        else
          return System.Drawing.Color.Black;
      }
    }

    /// <summary>
    /// Gets or sets the default color.
    /// </summary>
    public new System.Drawing.Color DefaultValue
    {
      get
      {
        object color = base.DefaultValue;

        string rgb = color as string;
        if (rgb != null)
        {
          Match m = Regex.Match(rgb, @"RGB\((\d+),(\d+),(\d+)\)");
          if (m.Success)
            return System.Drawing.Color.FromArgb(Convert.ToInt32(m.Groups[1].Value), Convert.ToInt32(m.Groups[2].Value), Convert.ToInt32(m.Groups[3].Value));
        }

        if (color != null)
          return ColorFromColorref(Convert.ToInt32(color));
        else
          return System.Drawing.Color.Black;
      }
      set
      {
        base.DefaultValue = String.Format("RGB({0},{1},{2})", value.R, value.G, value.B);
      }
    }
  }

  /// <summary>
  /// User DesignerPropert{y|ies} of type "Font".
  /// </summary>
  public sealed class FontDesignerProperty : DesignerProperty
  {
    public FontDesignerProperty(string name, object defaultValue)
      : base(DesignerPropertyType.Font, name, defaultValue)
    {
    }

    /// <summary>
    /// Function for converting a List &amp; Label font string to a .NET font object.
    /// </summary>
    /// <param name="fontString">Font specified in the List &amp; Label style.</param>
    /// <returns>Font instance as .NET font.</returns>
    private static System.Drawing.Font FontFromFontString(string fontString)
    {
      LOGFONT logFont = new LOGFONT();
      String pattern = @"{\((\d+),(\d+),(\d+)\),([\d.]+),([\d-]+),(\d+),(\d+),(\d+),(\d+),(\d+),(\d+),(\d+),(\d+),(\d+),(\d+),(\d+),(\d+),(.+)}";
      Regex r = new Regex(pattern);
      Match m = r.Match(fontString);

      if (m.Success)
      {
        logFont.lfHeight = Convert.ToInt32(Convert.ToDouble(m.Groups[4].Value, CultureInfo.InvariantCulture) * 100 / 72);
        logFont.lfWidth = Convert.ToInt32(m.Groups[6].Value);
        logFont.lfEscapement = Convert.ToInt32(m.Groups[7].Value);
        logFont.lfOrientation = Convert.ToInt32(m.Groups[8].Value);
        logFont.lfWeight = Convert.ToInt32(m.Groups[9].Value);
        logFont.lfItalic = Convert.ToByte(m.Groups[10].Value);
        logFont.lfUnderline = Convert.ToByte(m.Groups[11].Value);
        logFont.lfStrikeOut = Convert.ToByte(m.Groups[12].Value);
        logFont.lfCharSet = Convert.ToByte(m.Groups[13].Value);
        logFont.lfOutPrecision = Convert.ToByte(m.Groups[14].Value);
        logFont.lfClipPrecision = Convert.ToByte(m.Groups[15].Value);
        logFont.lfQuality = Convert.ToByte(m.Groups[16].Value);
        logFont.lfPitchAndFamily = Convert.ToByte(m.Groups[17].Value);
        logFont.lfFaceName = m.Groups[18].Value;

        return System.Drawing.Font.FromLogFont(logFont);
      }
      else
        return null;
    }

    /// <summary>
    /// Method for retrieving the Color information from a List &amp; Label font description string.
    /// </summary>
    /// <param name="fontString">Font specified in the List &amp; label style.</param>
    /// <returns>Color instance from the font specification.</returns>
    private static System.Drawing.Color ColorFromFontString(string fontString)
    {
      String pattern = @"{\((\d+),(\d+),(\d+)\).+}";
      Regex r = new Regex(pattern);

      Match m = r.Match(fontString);

      if (m.Success)
        return System.Drawing.Color.FromArgb(Convert.ToInt32(m.Groups[1].Value), Convert.ToInt32(m.Groups[2].Value), Convert.ToInt32(m.Groups[3].Value));
      else
        return System.Drawing.Color.Black;
    }

    /// <summary>
    /// Gets the current font.
    /// </summary>
    public System.Drawing.Font Font
    {
      get
      {
        object font = this.Value;
        if (font == null)
          return null;
        return FontFromFontString(font.ToString());
      }
    }

    public System.Drawing.Font GetScaledFont(System.Drawing.Graphics g)
    {
      System.Drawing.Font font = this.Font;
      return new System.Drawing.Font(font.FontFamily.Name, (float)CoordinateHelper.ConvertUnit(font.Size,
                                                                                        CoordinateHelper.ConversionUnit.Point,
                                                                                        Parent.UnitSystem,
                                                                                       g), font.Style, font.Unit, font.GdiCharSet);
    }

    /// <summary>
    /// Gets the color as specified in the font string
    /// </summary>
    public System.Drawing.Color Color
    {
      get
      {
        object font = this.Value;
        if (font == null)
          return System.Drawing.Color.Black;
        return ColorFromFontString(font.ToString());
      }
    }
  }

  /// <summary>
  /// User DesignerPropert{y|ies} holding a serializable object that is edited in a custom dialog.
  /// </summary>
  public sealed class DialogBasedDesignerProperty : DesignerProperty
  {
    public DialogBasedDesignerProperty(string name, ISerializable defaultValue)
      : base(DesignerPropertyType.DialogBased, name, defaultValue)
    {
    }

    public override object Value
    {
      get
      {
        return this.Content;
      }
    }

    public override object Formula
    {
      set
      {
        this.Content = value;
      }
      get
      {
        return base.Formula;
      }
    }

    protected override object GetOption(string option)
    {
      switch(option)
      {
        case "DisplayString":
          object o = this.Content;
          return (o != null) ? o.ToString() : String.Empty;
        default:
          return base.GetOption(option);
      }
    }

    private object Content
    {
      get
      {
        object result = base.Value;

        System.Runtime.InteropServices.ComTypes.IStream r = result as System.Runtime.InteropServices.ComTypes.IStream;
        if (r != null)
        {
          BinaryFormatter bf = new BinaryFormatter();
          bf.Binder = new StoredValueBinder(this.Parent.GetType().Assembly);
          try
          {
            using (ComStreamWrapper inputStream = new ComStreamWrapper(result as IStream))
              return bf.Deserialize(inputStream);
          }
          catch (SerializationException)
          {
            return null;
          }
        }
        else
          return null;
      }
      set
      {
        if (! (value is ISerializable))
          throw new ArgumentException("Value needs to be serializable in order to be usable for DialogBasedDesignerProperty");

        if (this.HasPropertyItem)
        {
          BinaryFormatter bf = new BinaryFormatter();
          MemoryStreamWrapper mem = new MemoryStreamWrapper();
          bf.Serialize(mem, value);
          base.Formula = mem;
        }
        else
          base.Formula = value;
      }
    }

    public event EventHandler<EventArgs> ButtonClicked;

    protected override void OnButtonClicked()
    {
      EventHandler<EventArgs> handler = this.ButtonClicked;
      if (handler != null)
        handler(this.Parent, new EventArgs());
    }
  }

  /// <summary>
  /// User DesignerPropert{y|ies} without any own value of it own, but a reference to another DesignerProperty / Microsoft COM
  /// (System.Runtime.Serialization.ISerializable) found in the dictionary. (Enumerable, where each individual reference is presented with a
  /// corresponding string shown in the Designer's dropdown-list).
  /// </summary>
  public sealed class DictionaryDesignerProperty : DesignerProperty, IDictionaryItemsEnumeration
  {
    public DictionaryDesignerProperty(string name, object defaultValue)
      : base(DesignerPropertyType.Dictionary, name, defaultValue)
    {
    }
    private System.Collections.Generic.IEnumerator<object> _keyEnumerator;

    private System.Collections.Generic.Dictionary<object, string> _dictionary = new System.Collections.Generic.Dictionary<object, string>();

    /// <summary>
    /// Gets or sets the Dictionary instance that containes the references and the owner's designators
    /// as key-value-pairs, shown in the Designer's dropdown-list.
    /// </summary>
    public System.Collections.Generic.Dictionary<object, string> Dictionary
    {
      get
      {
        return this._dictionary;
      }
      private set
      {
        this._dictionary = value;
      }
    }


    #region IDictionaryItemsEnumeration Members

    void IDictionaryItemsEnumeration.Next(int size, out object key, out string value, out int count)
    {
      if (this._keyEnumerator == null)
        this._keyEnumerator = (System.Collections.Generic.IEnumerator<object>)this.Dictionary.Keys.GetEnumerator();

      if (this._keyEnumerator.MoveNext())
      {
        key = this._keyEnumerator.Current;
        value = this._dictionary[key];
        count = 1;
      }
      else
      {
        key = null;
        value = null;
        count = 0;
        this._keyEnumerator.Dispose();
        this._keyEnumerator = null;
      }
    }

    void IDictionaryItemsEnumeration.Skip(int value)
    {
      throw new NotSupportedException();
    }

    void IDictionaryItemsEnumeration.Reset()
    {
      if (this._keyEnumerator != null)
        this._keyEnumerator.Reset();
    }

    #endregion
  }

  /// <summary>
  /// User DesignerPropert{y|ies} of type "Unit", which are numerics in a string with a unit identifier appended (i.e. "1.3cm", "0.5in")..
  /// </summary>
  public sealed class UnitDesignerProperty : DesignerProperty
  {
    public UnitDesignerProperty(string name, object defaultValue)
      : base(DesignerPropertyType.Unit, name, defaultValue)
    {
    }
  }

  /// <summary>
  /// User DesignerPropert{y|ies} of type "Percentage".
  /// </summary>
  public sealed class PercentageDesignerProperty : DesignerProperty
  {
    public PercentageDesignerProperty(string name, object defaultValue)
      : base(DesignerPropertyType.Percentage, name, defaultValue)
    {
      Minimum = 0;
      Maximum = 100;
    }

    /// <summary>
    /// Gets or sets the value, indicating the minimum possible value.
    /// </summary>
    public double Minimum
    {
      set;
      get;
    }

    /// <summary>
    /// Gets or sets the value, indicating the maximum possible value.
    /// </summary>
    public double Maximum
    {
      set;
      get;
    }

    protected override object GetOption(string option)
    {
      switch (option)
      {
        case "Min":
          return Minimum;
        case "Max":
          return Maximum;
        default:
          return base.GetOption(option);
      }
    }
  }

  /// <summary>
  /// User DesignerPropert{y|ies} of type "Point size".
  /// </summary>
  public sealed class PointSizeDesignerProperty : DesignerProperty
  {
    public PointSizeDesignerProperty(string name, object defaultValue)
      : base(DesignerPropertyType.PointSize, name, defaultValue)
    {
    }
  }

  /// <summary>
  /// User DesignerPropert{y|ies} of type "Boolean", which is basically TRUE or FALSE, represented as either a drop down list with 
  /// TRUE/FALSE values or a option box.
  /// </summary>
  public sealed class BoolDesignerProperty : DesignerProperty
  {
    public BoolDesignerProperty(string name, object defaultValue)
      : base(DesignerPropertyType.Boolean, name, defaultValue)
    {
      this.BoolType = BoolDesignerPropertyType.TrueFalse;
    }

    /// <summary>
    /// Gets or sets a value on how boolean values are represented, either as drop-down list (TRUE/FALSE), or as option box (YES/NO).
    /// </summary>
    public BoolDesignerPropertyType BoolType
    {
      set;
      get;
    }

    protected override object GetOption(string option)
    {
      switch (option)
      {
        case "Subtype":
          switch (BoolType)
          {
            case BoolDesignerPropertyType.TrueFalse:
              return "truefalse";
            case BoolDesignerPropertyType.YesNo:
              return "yesno";
            default:
              return null;
          }
        default:
          return base.GetOption(option);
      }
    }
  }
}
