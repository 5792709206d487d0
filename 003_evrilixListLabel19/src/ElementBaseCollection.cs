using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// 	ListLabel variables collection base class for adding and accessing variable for data print.
    /// </summary>
    public abstract class ElementBaseCollection : IDictionary, IDisposable
    {
        /// <summary>
        /// These types are compared by reference in GetFieldTypeFromDataType, which works because
        /// the runtime keeps one Type instance per type.
        /// </summary>
        protected static readonly Type ByteType = Type.GetType("System.Byte");
        protected static readonly Type DecimalType = Type.GetType("System.Decimal");
        protected static readonly Type DoubleType = Type.GetType("System.Double");
        protected static readonly Type Int16Type = Type.GetType("System.Int16");
        protected static readonly Type Int32Type = Type.GetType("System.Int32");
        protected static readonly Type Int64Type = Type.GetType("System.Int64");
        protected static readonly Type SByteType = Type.GetType("System.SByte");
        protected static readonly Type SingleType = Type.GetType("System.Single");
        protected static readonly Type UInt16Type = Type.GetType("System.UInt16");
        protected static readonly Type UInt32Type = Type.GetType("System.UInt32");
        protected static readonly Type UInt64Type = Type.GetType("System.UInt64");
        protected static readonly Type StringType = Type.GetType("System.String");
        protected static readonly Type CharType = Type.GetType("System.Char");
        protected static readonly Type DateTimeType = Type.GetType("System.DateTime");
        protected static readonly Type TimeSpanType = Type.GetType("System.TimeSpan");
        protected static readonly Type BooleanType = Type.GetType("System.Boolean");
        /// <summary>
        /// These are GetObjectType return codes for the two handle kinds that DeleteGDIObject
        /// frees.
        /// </summary>
        protected const int OBJ_ENHMETAFILE = 13;
        protected const int OBJ_BITMAP = 7;

        /// <summary>
        /// List and Label object
        /// </summary>
        protected ListLabel m_LL;

        // Use C# destructor syntax for finalization code.
        // This destructor will run only if the Dispose method
        // does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
        ~ElementBaseCollection()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        internal ElementBaseCollection(ListLabel ll)
        {
            m_LL = ll;
        }

        private bool disposed = false;

        /// <summary>
        /// release all resources allocated by this object
        /// </summary>
        public void Dispose()
        {
            // Disposing here frees the GDI handles deterministically; the finalizer path only
            // frees them later.
            Dispose(true);
            // Take yourself off of the finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// release all unmanaged resources and optionally managed resources
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops, so every handle is deleted only once.
            if (!this.disposed)
            {
                // After a disposing call m_Values is null, and Count, Keys, Add and Clear then
                // throw NullReferenceException. The handles below are freed on both paths because
                // they are unmanaged.
                if (disposing)
                {
                    // set reference types to null
                    m_Values = null;
                }

                // cleanup unmanaged resources here
                DeleteGDIObjects();
                disposed = true;
            }
        }

        /// <summary>
        /// Clear all variables
        /// </summary>
        public virtual void Clear()
        {
            // This also frees the handles in the previous slot that were kept alive for delayed
            // output, so it must not run while the engine may still draw them.
            m_Values.Clear();
            DeleteGDIObjects();
        }

        #region public properties

        /// <summary>
        /// Returns the number of variables defined in the collection.
        /// </summary>
        /// <value>The number of variables defined in the collection.</value>
        public int Count
        {
            get
            {
                return m_Values.Count;
            }
        }

        /// <summary>
        /// Gets the variable (or field) names as a ICollection.
        /// </summary>
        /// <value>A ICollection containing the names in the collection.</value>
        public ICollection Keys
        {
            get
            {
                return m_Values.Keys;
            }
        }

        #endregion

        #region ICollection implementation

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        int ICollection.Count
        {
            get { return m_Values.Count; }
        }

        object ICollection.SyncRoot
        {
            // Returns null, so callers cannot lock on SyncRoot; the collection provides no
            // synchronization.
            get { return null; }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Copying is not supported. Enumerate the collection instead.
            throw new NotSupportedException("Property Values is not supported");
        }

        #endregion

        #region dictionary-based access

        /// <summary>
        /// Returns true if a variable with the specified name is defined in the collection.
        /// </summary>
        /// <param name="name">The variable name.</param>
        /// <returns></returns>
        public bool Contains(string name)
        {
            return m_Values.Contains(name);
        }

        /// <summary>
        /// Gets or sets the value of a variable specified by the variable name. If the variable is not defined in the collection, you can set the value.
        /// In this case however, ListLabel will automatically choose the variable type (see "ll_variable_types" topic). To make sure the 
        /// expected variable type is used, use one of the Add methods.
        /// </summary>
        /// <value>The value of the variable.</value>
        public object this[string name]
        {
            // Returns the converted form that was stored, a string or an IntPtr, not the original
            // object. For example, true reads back as "1". A missing name yields null.
            get { return m_Values[name]; }
            set
            {
                // Setting goes through Add(string, object), so the runtime type picks the field
                // type, and a name not used in the current report is not stored at all.
                Add(name, value);
            }
        }

        #endregion

        #region IDictionary implementation

        ICollection IDictionary.Keys
        {
            get { return m_Values.Keys; }
        }

        bool IDictionary.IsFixedSize
        {
            get { return false; }
        }

        bool IDictionary.IsReadOnly
        {
            get { return false; }
        }

        ICollection IDictionary.Values
        {
            // Values are not exposed. Read each one through the indexer using Keys.
            get { throw new NotSupportedException("Property Values is not supported"); }
        }

        object IDictionary.this[object name]
        {
            // The key is converted with ToString, so a null key throws NullReferenceException.
            get { return this[name.ToString()]; }
            set
            {
                // This goes through Add(string, object), the same path as the string indexer.
                Add(name.ToString(), value);
            }
        }

        void IDictionary.Add(object name, object value)
        {
            Add(name.ToString(), value);
        }

        bool IDictionary.Contains(object name)
        {
            return Contains(name.ToString());
        }

        void IDictionary.Remove(object name)
        {
            // Removing single entries is not supported. Clear removes everything.
            throw new NotSupportedException("Property Values is not supported");
        }

        /// <summary>
        /// Gets all name-value pairs stored in the collection as IDictionaryEnumerator.
        /// </summary>
        /// <returns>An IDictionaryEnumerator that iterates through the collection.</returns>
        /// <remarks>
        /// This method implements the IDictionary interface and supports
        /// the enumeration of all name-value pairs within the collection. However,
        /// for optimal performance, you should use the explicitly typed GetEnumerator() methods
        /// instead.
        /// </remarks>
        /// <seealso cref="GetEnumerator()">GetEnumerator</seealso>
        IDictionaryEnumerator IDictionary.GetEnumerator()
        {
            // Both enumerator paths return the subclass enumerator from GetEnumerator().
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region AddElement methods

        /// <summary>
        ///     Adds a string variable with the specified name to the collection.
        /// </summary>
        /// <param name="name">A string that contains the variable name</param>
        /// <param name="value">A string that contains the variable value</param>
        protected void AddElement(string name, string value)
        {
            // A null value is stored as the "(NULL)" marker text. The value is stored before
            // DefineElement runs, so it stays in the collection even if the definition throws.
            if (value == null) value = "(NULL)";

            m_Values[name] = value;
            DefineElement(name, value);
        }

        /// <summary>
        ///     Adds an element with the specified name, value and type to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A string that contains the element value</param>
        /// <param name="fieldType">An LlFieldType value that defines the element type</param>
        protected void AddElement(string name, string value, LlFieldType fieldType)
        {
            if (value == null) value = "(NULL)";

            m_Values[name] = value;
            DefineElement(name, value, fieldType);
        }

        /// <summary>
        ///     Adds an pointer (IntPtr) element with the specified name, value and type to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An IntPtr value that contains the element value</param>
        /// <param name="fieldType">An FieldType value that defines the element type</param>
        protected void AddElement(string name, IntPtr value, LlFieldType fieldType)
        {
            // The handle is stored as given and is not registered for deletion here. Only callers
            // that also call AddGDIObject hand over ownership.
            m_Values[name] = value;
            DefineElement(name, value, fieldType);
        }

        /// <summary>
        ///     Inherited classes should implement this method to handle the AddElement calls.
        /// </summary>
        /// <remarks>
        ///     This method is called by all AddElement methods to add the values specified to a variable
        ///     or data field definition.
        /// </remarks>
        protected abstract void DefineElement(string name, string value);

        /// <summary>
        ///     Inherited classes should implement this method to handle the AddElement calls.
        /// </summary>
        /// <remarks>
        ///     This method is called by all AddElement methods to add the values specified to a variable
        ///     or data field definition.
        /// </remarks>
        protected abstract void DefineElement(string name, string value, LlFieldType fieldType);

        /// <summary>
        ///     Inherited classes should implement this method to handle the AddElement calls.
        /// </summary>
        /// <remarks>
        ///     This method is called by all AddElement methods to add the values specified to a variable
        ///     or data field definition.
        /// </remarks>
        protected abstract void DefineElement(string name, IntPtr value, LlFieldType fieldType);

        /// <summary>
        ///     Returns an enumerator for the elements of the collection.
        /// </summary>
        /// <returns>An ElementBaseEnumerator object that can be used to iterate through the variables respectively data fields in the collection.</returns>
        public abstract ElementBaseEnumerator GetEnumerator();
        #endregion

        #region Add methods

        /// <summary>
        ///     Adds a string element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A string that contains the element value</param>
        public virtual void Add(string name, string value)
        {
            AddElement(name, value);
        }

        /// <summary>
        ///     Adds a char array element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A char array that contains the element value</param>
        public virtual void Add(string name, char[] value)
        {
            // new string on a null char array returns an empty string, so a null array is stored
            // as "" rather than "(NULL)".
            AddElement(name, new string(value));
        }

        /// <summary>
        ///     Adds a stringbuilder element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An StringBuilder that contains the element value</param>
        public virtual void Add(string name, StringBuilder value)
        {
            // A null StringBuilder throws NullReferenceException here.
            AddElement(name, value.ToString());
        }

        /// <summary>
        ///     Adds a short element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A short value that contains the element value</param>
        public virtual void Add(string name, short value)
        {
            AddElement(name, value.ToString(), LlFieldType.Numeric_Integer);
        }

        /// <summary>
        ///     Adds an int element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An int value that contains the element value</param>
        public virtual void Add(string name, int value)
        {
            AddElement(name, value.ToString(), LlFieldType.Numeric_Integer);
        }

        /// <summary>
        ///     Adds an long element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A long value that contains the element value</param>
        public virtual void Add(string name, long value)
        {
            AddElement(name, value.ToString(), LlFieldType.Numeric_Integer);
        }

        /// <summary>
        ///     Adds an float element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A float value that contains the element value</param>
        public virtual void Add(string name, float value)
        {
            // Numbers are formatted with the current thread culture, so 1.5 becomes "1.5" or "1,5"
            // depending on that culture.
            AddElement(name, value.ToString(), LlFieldType.Numeric);
        }

        /// <summary>
        ///     Adds an double element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A double value that contains the element value</param>
        public virtual void Add(string name, double value)
        {
            AddElement(name, value.ToString(), LlFieldType.Numeric);
        }

        /// <summary>
        ///     Adds an byte element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A byte value that contains the element value</param>
        public virtual void Add(string name, byte value)
        {
            AddElement(name, value.ToString(), LlFieldType.Numeric_Integer);
        }

        /// <summary>
        ///     Adds an decimal element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A decimal value that contains the element value</param>
        public virtual void Add(string name, decimal value)
        {
            AddElement(name, value.ToString(), LlFieldType.Numeric);
        }

        /// <summary>
        ///     Adds an bool element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A bool value that contains the element value</param>
        public virtual void Add(string name, bool value)
        {
            // Booleans are passed as "1" or "0", never as the culture-dependent "True" or "False".
            AddElement(name, value ? "1" : "0", LlFieldType.Boolean);
        }

        /// <summary>
        ///     Adds an DateTime element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An DateTime value that contains the element value</param>
        public virtual void Add(string name, DateTime value)
        {
            // Ticks count 100-nanosecond units since 0001-01-01, so dividing by 10e6 (ten million)
            // gives seconds and dividing by 86400 gives days as a double, with the time of day
            // kept as the fraction; the constant is then added. Example: noon on 0001-01-02 is
            // 1,296,000,000,000 ticks, which gives 1.5 days and the text 1721426.5. The double is
            // formatted with the current culture, so the decimal separator follows the thread
            // culture.
            AddElement(name, (value.Ticks / 10e6 / (24 * 60 * 60) + 1721425).ToString(), LlFieldType.Date);
        }

        /// <summary>
        ///     Adds an TimeSpan element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An TimeSpan value that contains the element value</param>
        public virtual void Add(string name, TimeSpan value)
        {
            // convert value to days/part of day
            // since there is no direct match of a TimeSpan value inside ListLabel, the value
            // is converted to a fraction of days. HH:mm:ss will be computed as a fraction of a day.
            double d = (value.Days + value.Hours / 24.0 + value.Minutes / 24.0 / 60.0 + value.Seconds / 24.0 / 60.0 / 60.0 + value.Milliseconds / 24.0 / 60.0 / 60.0 / 1000.0);
            // Example: 1 day 6 h 30 min gives 1 + 0.25 + 0.0208333 = 1.2708333. All components of
            // a negative TimeSpan are negative, so -1 h 30 min gives -0.0625.
            AddElement(name, d.ToString(), LlFieldType.Numeric);
        }

        /// <summary>
        ///     Adds an Bitmap element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An Bitmap value that contains the element value</param>
        public virtual void Add(string name, Bitmap value)
        {
            // A null bitmap passes a zero handle and registers nothing, so the handle previously
            // current under this name stays in the current slot.
            if (value != null)
            {
                // convert image to bitmap handle
                IntPtr hBitmap = value.GetHbitmap();
                // GetHbitmap creates a new GDI bitmap on every call, and that bitmap must be
                // deleted by its owner. Registering it here is what lets DeleteGDIObjects free it.
                // It is registered before the element is defined, so the handle is tracked even if
                // DefineElement throws.
                AddGDIObject(name, hBitmap);
                AddElement(name, hBitmap, LlFieldType.Drawing_hBitmap);
            }
            else
                AddElement(name, IntPtr.Zero, LlFieldType.Drawing_hBitmap);
        }

        /// <summary>
        ///     Adds an Icon element with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///     Icons are converted to bitmaps first.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An Icon value that contains the element value</param>
        public virtual void Add(string name, Icon value)
        {
            // ToBitmap creates a new Bitmap, so the handle taken from it is independent of the
            // icon.
            using (Bitmap bitmap = value != null ? value.ToBitmap() : null)
                Add(name, bitmap);
        }

        /// <summary>
        ///     Adds an Metafile element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An Metafile value that contains the element value</param>
        public virtual void Add(string name, Metafile value)
        {
            // convert metafile to metafile handle
            LlFieldType fieldTypeValue = LlFieldType.Drawing_hEMeta; // default: enhanced metafile

            if (value != null)
            {
                // Only the announced field type changes for WMF input. The handle still comes from
                // GetHenhmetafile.
                if (value.RawFormat.Equals(ImageFormat.Wmf))
                    fieldTypeValue = LlFieldType.Drawing_hMeta; // WMF metafile
                // After GetHenhmetafile the Metafile instance can no longer be used to draw. The
                // handle is owned here from now on and is freed through DeleteGDIObject as an
                // enhanced metafile.
                IntPtr hMeta = value.GetHenhmetafile();
                AddGDIObject(name, hMeta);
                AddElement(name, hMeta, fieldTypeValue);
            }
            else
            {
                // Registering a zero handle still moves any earlier handle under this name into
                // the previous slot. The zero itself matches neither case in DeleteGDIObject, so
                // nothing is deleted for it later.
                AddGDIObject(name, IntPtr.Zero);
                AddElement(name, IntPtr.Zero, fieldTypeValue);
            }
        }

        /// <summary>
        ///     Adds an Image element with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///     Images are converted to bitmaps first.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An Image value that contains the element value</param>
        public virtual void Add(string name, Image value)
        {
            // The Bitmap copy leaves the caller's image untouched. Overload resolution uses the
            // static type, so a Metafile passed as Image is converted to a bitmap here, whereas
            // Add(string, object) dispatches on the runtime type and keeps it a metafile.
            using (Bitmap bmpCopy = value != null ? new Bitmap(value) : null)
                this.Add(name, bmpCopy);
        }

        /// <summary>
        ///     Adds an LlBarcode element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An LlBarcode value that contains the element value</param>
        public virtual void Add(string name, LlBarcode value)
        {
            // The barcode type and the text mode are combined as bit flags into one field type
            // value, and the content is passed as plain text. A null barcode throws
            // NullReferenceException.
            LlFieldType fieldTypeValue = (LlFieldType)((int)value.BarcodeType | (int)value.Textmode);
            AddElement(name, value.Content, fieldTypeValue);
        }

        /// <summary>
        ///     Adds an object with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///     The Object can be a type like <see cref="Add(string, short)">short</see>,
        ///     <see cref="Add(string, decimal)">decimal</see>, <see cref="Add(string, char[])">char[]</see>,
        ///     <see cref="Add(string, StringBuilder)">StringBuilder</see>,
        ///     <see cref="Add(string, int)">int</see>, <see cref="Add(string, long)">long</see>, <see cref="Add(string, float)">float</see>, <see cref="Add(string, double)">double</see>,
        ///     <see cref="Add(string, byte)">byte</see>, <see cref="Add(string, bool)">bool</see>, <see cref="Add(string, DateTime)">DateTime</see>,
        ///     <see cref="Add(string, Bitmap)">Bitmap</see>, <see cref="Add(string, Icon)">Icon</see>,
        ///     <see cref="Add(string, Image)">Image</see> or <see cref="Add(string, Metafile)">Metafile</see>
        ///     It also can be null which will be converted to "(NULL)". DataRow.DBNull
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">An object value that contains the element value</param>
        public virtual void Add(string name, object value)
        {
            // skip elements that are not used in the current report
            if (this is VariableCollection)
            {
                // The used-name check exists only in this object overload; the typed overloads
                // always define the element. A skipped name returns before anything is stored, so
                // it does not appear in Keys or Count.
                if (!m_LL.Core.LlPrintIsVariableUsed(name)) return;
            }
            else if (this is FieldCollection)
            {
                if (!m_LL.Core.LlPrintIsFieldUsed(name)) return;
            }
            else if (this is ChartFieldCollection)
            {
                if (!m_LL.Core.LlPrintIsChartFieldUsed(name)) return;
            }

            // DBNull is compared by reference because DBNull.Value is its only instance. Both null
            // and DBNull are stored as the "(NULL)" text with no explicit field type.
            if (value == null || ReferenceEquals(value, DBNull.Value))
            {
                this.Add(name, "(NULL)");
                return;
            }

            // Each test below matches an exact runtime type, so the static type at the call site
            // does not matter here. An int passed as object still reaches Add(string, int).
            if (value is string)
            {
                this.Add(name, value.ToString());
                return;
            }

            if (value is Int16) //short 16-bit signed integer
            {
                this.Add(name, (Int16)value);
                return;
            }

            if (value is sbyte) //SByte 8-bit signed integer
            {
                // sbyte is widened to short, which always holds its range of -128 to 127.
                this.Add(name, (Int16)((sbyte)value));
                return;
            }

            if (value is int) //int 32-bit signed integer
            {
                this.Add(name, (int)value);
                return;
            }
            if (value is long) //Int64 64-bit signed integer
            {
                this.Add(name, (long)value);
                return;
            }

            if (value is uint) //unsigned int 32-bit unsigned integer
            {
                // uint is widened to long because uint.MaxValue (4294967295) exceeds int.MaxValue
                // (2147483647).
                this.Add(name, (long)((uint)value));
                return;
            }
            if (value is UInt16) //UInt16 16-bit unsigned integer
            {
                // UInt16 is widened to int because 65535 exceeds short.MaxValue (32767).
                this.Add(name, (int)((UInt16)value));
                return;
            }
            if (value is ulong) //UInt64 64-bit unsigned integer
            {
                // ulong is passed as text with an integer type because ulong.MaxValue
                // (18446744073709551615) does not fit in long (9223372036854775807).
                this.Add(name, value.ToString(), LlFieldType.Numeric_Integer);
                return;
            }

            if (value is float) //Single single-precision floating point type
            {
                this.Add(name, (float)value);
                return;
            }
            if (value is double) //Double double-precision floating point type
            {
                this.Add(name, (double)value);
                return;
            }
            if (value is decimal) //Decimal decimal type
            {
                this.Add(name, (decimal)value);
                return;
            }
            if (value is byte) //Byte 8-bit unsigned integer
            {
                this.Add(name, (byte)value);
                return;
            }
            if (value is bool) //Boolean Boolean value
            {
                this.Add(name, (bool)value);
                return;
            }
            if (value is DateTime)
            {
                this.Add(name, (DateTime)value);
                return;
            }
            if (value is TimeSpan)
            {
                this.Add(name, (TimeSpan)value);
                return;
            }
            if (value is Bitmap)
            {
                this.Add(name, ((Bitmap)value));
                return;
            }
            if (value is Icon)
            {
                this.Add(name, (Icon)value);
                return;
            }
            if (value is Metafile)
            {
                this.Add(name, ((Metafile)value));
                return;
            }
            if (value is LlBarcode)
            {
                this.Add(name, ((LlBarcode)value));
                return;
            }
            if (value is byte[])
            {
                using (MemoryStream memStream = new MemoryStream())
                {
                    byte[] arBytes = value as byte[];
                    // Requires at least 80 bytes so that indices 78 and 79 exist. Shorter arrays,
                    // and arrays without the signature, go straight to the whole-array attempt
                    // below.
                    if (arBytes.GetUpperBound(0) >= 79
                        // check for the 'plain' BMP signature behind a 78 byte header
                        && arBytes[78] == 0x42
                        && arBytes[79] == 0x4D)
                    {
                        try
                        {
                            // This copies everything after the 78-byte header, so the stream
                            // starts at the signature that was found.
                            memStream.Write(arBytes, 78, arBytes.Length - 78);
                            // Image.FromStream needs its stream to stay open for the lifetime of
                            // the image. The copy into a new Bitmap on the next line gives an
                            // image that does not depend on memStream, which the using block
                            // disposes.
                            using (Image bmp = Image.FromStream(memStream, true))
                            using (Bitmap bmp2 = new Bitmap(bmp))
                                Add(name, bmp2);
                            // Returning inside the using block still disposes memStream, which is
                            // fine because bmp2 no longer depends on it.
                            return;
                        }
                        catch (ArgumentException)
                        {
                        }
                    }

                    // This is reached when the header test fails or when the header read threw
                    // ArgumentException, the exception FromStream raises for data it cannot read.
                    // Other exception types propagate to the caller.
                    try
                    {
                        memStream.Write(arBytes, 0, arBytes.Length);
                        using (Image bmp = Image.FromStream(memStream, true))
                        using (Bitmap bmp2 = new Bitmap(bmp))
                        {
                            // Prevent distorted terminated image resulting from the bitmap conversion (e.g. 198px width at 200dpi canvas resolution would be resized to 200px)
                            bmp2.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
                            // This goes through Add(string, Bitmap), so the new GDI handle is
                            // registered and later freed by DeleteGDIObjects.
                            Add(name, bmp2);
                        }
                    }
                    catch (ArgumentException)
                    {
                        // could not read a byte[] as an image -> fallback
                        Add(name, value.ToString());
                    }
                }
            }

            else
            {
                // Types with no branch above, such as char, Guid or enums, become their ToString
                // text with no explicit field type.
                this.Add(name, value.ToString());
            }
        }

        /// <summary>
        ///     Adds a nullable page variable value with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///    If the nullable value is null, "(NULL)" will be inserted.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A nullable int value that contains the element value</param>
        public virtual void Add(string name, Int16? value)
        {
            if (value.HasValue)
                AddElement(name, value.Value.ToString(), LlFieldType.Numeric_Integer);
            else
                AddElement(name, "(NULL)", LlFieldType.Numeric_Integer);
        }

        /// <summary>
        ///     Adds a nullable page variable value with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///    If the nullable value is null, "(NULL)" will be inserted.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A nullable int value that contains the element value</param>
        public virtual void Add(string name, int? value)
        {
            if (value.HasValue)
                AddElement(name, value.Value.ToString(), LlFieldType.Numeric_Integer);
            else
                AddElement(name, "(NULL)", LlFieldType.Numeric_Integer);
        }

        /// <summary>
        ///     Adds a nullable page variable value with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///    If the nullable value is null, "(NULL)" will be inserted.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A nullable long value that contains the element value</param>
        public virtual void Add(string name, long? value)
        {
            if (value.HasValue)
                AddElement(name, value.Value.ToString(), LlFieldType.Numeric_Integer);
            else
                AddElement(name, "(NULL)", LlFieldType.Numeric_Integer);
        }

        /// <summary>
        ///     Adds a nullable page variable value with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///    If the nullable value is null, "(NULL)" will be inserted.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A nullable float value that contains the element value</param>
        public virtual void Add(string name, float? value)
        {
            if (value.HasValue)
                AddElement(name, value.Value.ToString(), LlFieldType.Numeric);
            else
                AddElement(name, "(NULL)", LlFieldType.Numeric);
        }

        /// <summary>
        ///     Adds a nullable page variable value with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///    If the nullable value is null, "(NULL)" will be inserted.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A nullable double value that contains the element value</param>
        public virtual void Add(string name, double? value)
        {
            if (value.HasValue)
                AddElement(name, value.Value.ToString(), LlFieldType.Numeric);
            else
                AddElement(name, "(NULL)", LlFieldType.Numeric);
        }

        /// <summary>
        ///     Adds a nullable page variable value with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///    If the nullable value is null, "(NULL)" will be inserted.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A nullable decimal value that contains the element value</param>
        public virtual void Add(string name, decimal? value)
        {
            if (value.HasValue)
                AddElement(name, value.Value.ToString(), LlFieldType.Numeric);
            else
                AddElement(name, "(NULL)", LlFieldType.Numeric);
        }

        /// <summary>
        ///     Adds a nullable page variable value with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///    If the nullable value is null, "(NULL)" will be inserted.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A nullable byte value that contains the element value</param>
        public virtual void Add(string name, byte? value)
        {
            if (value.HasValue)
                AddElement(name, value.Value.ToString(), LlFieldType.Numeric_Integer);
            else
                AddElement(name, "(NULL)", LlFieldType.Numeric);
        }

        /// <summary>
        ///     Adds a nullable page variable value with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///    If the nullable value is null, "(NULL)" will be inserted.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A nullable bool value that contains the element value</param>
        public virtual void Add(string name, bool? value)
        {
            if (value.HasValue)
                AddElement(name, value.Value ? "1" : "0", LlFieldType.Boolean);
            else
                AddElement(name, "(NULL)", LlFieldType.Boolean);
        }

        /// <summary>
        ///     Adds a nullable page variable value with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///    If the nullable value is null, "(NULL)" will be inserted.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A nullable DateTime value that contains the element value</param>
        public virtual void Add(string name, DateTime? value)
        {
            if (value.HasValue)
                Add(name, value.Value);
            else
                AddElement(name, "(NULL)", LlFieldType.Date_Delphi);
        }

        /// <summary>
        ///     Adds an element with specified name, value and type to the collection.
        /// </summary>
        /// <remarks>
        ///     This method will not check whether the specified type matches the content specified
        /// by the value parameter.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A string that contains the element value</param>
        /// <param name="fieldType">An LlFieldType value that defines the element data type</param>
        public virtual void Add(string name, string value, LlFieldType fieldType)
        {
            AddElement(name, value, fieldType);
        }

        /// <summary>
        ///     Adds a stream element with the specified name and value to the collection.
        /// </summary>
        /// <remarks>
        ///     The stream needs to be a text-only stream (a MemoryStream instead of e.g. a file stream
        /// can be converted from an UTF8 encoded byte[] array).
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A stream that contains the element value</param>
        public virtual void AddFromStream(string name, Stream value)
        {
            // A StreamReader created this way decodes as UTF-8 unless a byte order mark says
            // otherwise, and reads from the current position to the end. The reader is not
            // disposed, so the caller's stream stays open.
            StreamReader reader = new StreamReader(value);
            this.Add(name, reader.ReadToEnd());
        }

        /// <summary>
        ///     Adds a stream element with the specified name, value and type to the collection.
        /// </summary>
        /// <remarks>
        ///     The stream needs to be a text-only stream (a MemoryStream instead of e.g. a file stream
        /// can be converted from an UTF8 encoded byte[] array).
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A stream that contains the element value</param>
        /// <param name="fieldType">An LlFieldType value that defines the element data type</param>
        public virtual void AddFromStream(string name, Stream value, LlFieldType fieldType)
        {
            // The decoding and stream rules are the same as in the overload above, but the text is
            // defined with the given type and no check against the content.
            StreamReader reader = new StreamReader(value);
            this.AddElement(name, reader.ReadToEnd(), fieldType);
        }

        /// <summary>
        ///     Adds a TextReader element with the specified name and value to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A TextReader that contains the element value</param>
        public virtual void AddFromTextReader(string name, TextReader value)
        {
            this.AddElement(name, value.ReadToEnd());
        }

        /// <summary>
        ///     Adds a TextReader element with the specified name, value and type to the collection.
        /// </summary>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A TextReader that contains the element value</param>
        /// <param name="fieldType">An LlFieldType value that defines the element data type</param>
        public virtual void AddFromTextReader(string name, TextReader value, LlFieldType fieldType)
        {
            this.AddElement(name, value.ReadToEnd(), fieldType);
        }

        /// <summary>
        /// Adds variables from a NameObjectCollectionBase collection to the collection (slower than AddFromDictionary(IDictionary)).
        /// </summary>
        /// <param name="value">A NameObjectCollectionBase collection that contains the variable name-value pairs.</param>
        /// <seealso cref="AddFromDictionary(string, NameObjectCollectionBase, bool)">The defaults of this overload are:
        /// namePrefix == null, useReflection == false.</seealso>
        public virtual void AddFromDictionary(NameObjectCollectionBase value)
        {
            this.AddFromDictionary(null, value, false);
        }

        /// <summary>
        /// Adds variables from a NameObjectCollectionBase collection to the collection with the specified name prefix (slower than AddFromDictionary(IDictionary)).
        /// </summary>
        /// <param name="namePrefix">A string that contains the variable name prefix. E.g. the classname.</param>
        /// <param name="value">A NameObjectCollectionBase collection that contains the variable name-value pairs.</param>
        /// <seealso cref="AddFromDictionary(string, NameObjectCollectionBase, bool)">The defaults of this overload are
        /// useReflection == false.</seealso>
        public virtual void AddFromDictionary(string namePrefix, NameObjectCollectionBase value)
        {
            this.AddFromDictionary(namePrefix, value, false);
        }

        /// <summary>
        /// Adds variables from a NameObjectCollectionBase collection to the collection with the specified name prefix and name-value pair handling.
        /// </summary>
        /// <param name="namePrefix">A string that contains the variable name prefix. E.g. the classname.</param>
        /// <param name="value">A NameObjectCollectionBase collection that contains the variable name-value pairs.</param>
        /// <param name="useReflection">If True, each value is added through its public properties and fields. Otherwise, each value is added as a single element.</param>
        public virtual void AddFromDictionary(string namePrefix, NameObjectCollectionBase value, bool useReflection)
        {
            // Example: prefix "Order" becomes "Order.", so key "Id" is added as "Order.Id". A
            // prefix that already ends with "." is kept, and a null or empty prefix adds no dot.
            if (namePrefix == null) namePrefix = "";
            if (namePrefix.Length != 0 && !namePrefix.EndsWith(".")) namePrefix += ".";
            // use reflection to allow to use any collection derived from NameObjectCollectionBase
            Type collType = value.GetType();
            // NameObjectCollectionBase exposes no public indexer of its own, so the derived type
            // must provide a public Item indexer taking a string. Without one, indexer is null and
            // the first key throws.
            PropertyInfo indexer = collType.GetProperty("Item", new Type[] { typeof(string) });

            object iValue;
            foreach (string iKey in value.Keys)
            {
                iValue = indexer.GetValue(value, new object[] { iKey });
                // With reflection, each value is expanded into its properties under "prefix.key.";
                // otherwise the value is added as one element.
                if (useReflection)
                    this.AddFromObject(namePrefix + iKey, iValue);
                else
                    this.Add(namePrefix + iKey, iValue);
            }
        }

        /// <summary>
        /// Adds variables from a IDictionary collection to the collection using the "Item" property.
        /// </summary>
        /// <param name="value">A IDictionary collection that contains the variable name-value pairs.</param>
        /// <seealso cref="AddFromDictionary(string, IDictionary, bool)">The defaults of this overload are:
        /// namePrefix == null, useReflection == False.</seealso>
        public virtual void AddFromDictionary(IDictionary value)
        {
            this.AddFromDictionary(null, value, false);
        }

        /// <summary>
        /// Adds variables from a IDictionary collection to the collection with the specified name prefix.
        /// </summary>
        /// <param name="namePrefix">A string that contains the variable name prefix. E.g. the classname.</param>
        /// <param name="value">A IDictionary collection that contains the variable name-value pairs.</param>
        /// <seealso cref="AddFromDictionary(string, IDictionary, bool)">The defaults of this overload are
        /// useReflection == False.</seealso>
        public virtual void AddFromDictionary(string namePrefix, IDictionary value)
        {
            this.AddFromDictionary(namePrefix, value, false);
        }

        /// <summary>
        /// Adds variables from a IDictionary collection to the collection with the specified name prefix and name-value pair handling.
        /// </summary>
        /// <param name="namePrefix">A string that contains the variable name prefix. E.g. the classname.</param>
        /// <param name="value">A IDictionary collection that contains the variable name-value pairs.</param>
        /// <param name="useReflection">If True, each value is added through its public properties and fields. Otherwise, each value is added as a single element.</param>
        public virtual void AddFromDictionary(string namePrefix, IDictionary value, bool useReflection)
        {
            if (namePrefix == null) namePrefix = "";
            if (namePrefix.Length != 0 && !namePrefix.EndsWith(".")) namePrefix += ".";

            foreach (object iKey in value.Keys)
            {
                object iValue = value[iKey];
                if (useReflection)
                    this.AddFromObject(namePrefix + iKey.ToString(), iValue);
                else
                    this.Add(namePrefix + iKey.ToString(), iValue);
            }
        }

        /// <summary>
        /// Adds variables from a IDataRecord to the collection using the column names as variable names.
        /// </summary>
        /// <param name="value">A IDataRecord whose column names will be used as variable names.</param>
        /// <remarks>
        /// This method is especially useful to easily transfer values from ADO.Net to ListLabel. If you need
        /// to use DataSets, you should use the AddFromDataRow method (see that menthod's description additional details about usage of DataSets).
        /// </remarks>
        public virtual void AddFromDataRecord(IDataRecord value)
        {
            this.AddFromDataRecord(null, value);
        }

        /// <summary>
        /// Adds variables from a IDataRecord to the collection using the column names and an optional name prefix as variable names.
        /// </summary>
        /// <param name="value">A IDataRecord whose column names and prefix will be used as variable names.</param>
        /// <param name="namePrefix">A variable name prefix. E.g. the class name.</param>
        /// <remarks>
        /// This method is especially useful to easily transfer values from ADO.Net to ListLabel. If you need
        /// to use DataSets, you should use the AddFromDataRow method (see that menthod's description additional details about usage of DataSets).
        /// </remarks>
        public virtual void AddFromDataRecord(string namePrefix, IDataRecord value)
        {
            if (namePrefix == null) namePrefix = "";
            if (namePrefix.Length != 0 && !namePrefix.EndsWith(".")) namePrefix += ".";

            // GetValue returns DBNull for database nulls, and Add(string, object) stores these as
            // "(NULL)".
            for (int i = 0; i < value.FieldCount; i++)
            {
                this.Add(namePrefix + value.GetName(i), value.GetValue(i));
            }
        }

        /// <summary>
        /// Adds variables from a DataRow to the collection using the column names as variable names.
        /// </summary>
        /// <param name="value">A DataRow whose column names will be used as variable names.</param>
        public virtual void AddFromDataRecord(DataRow value)
        {
            this.AddFromDataRecord(null, value);
        }

        /// <summary>
        /// Adds variables from a DataRow to the collection using the column names and an optional name prefix as variable names.
        /// </summary>
        /// <param name="namePrefix">A variable name prefix. E.g. the class name.</param>
        /// <param name="value">A DataRow whose column names and prefix will be used as variable names.</param>
        public virtual void AddFromDataRecord(string namePrefix, DataRow value)
        {
            if (namePrefix == null) namePrefix = "";
            if (namePrefix.Length != 0 && !namePrefix.EndsWith(".")) namePrefix += ".";

            // Every column is added, including "__LL__" columns, with no field type mapping and no
            // handler, unlike AddFromDataRow.
            foreach (DataColumn dc in value.Table.Columns)
            {
                this.Add(namePrefix + dc.ColumnName, value[dc]);
            }
        }

        /// <summary>
        /// Adds variables from a DataRow to the collection using the column names and the name of the DataTable the row belongs to as variable name prefix.
        /// </summary>
        /// <param name="value">A IDataRecord whose column names and table name will be used as variable names.</param>
        /// <remarks>
        /// This method is especially useful to assign data from ADO.Net typed DataSet to ListLabel.
        /// Since ListLabel works without meta data, the data row names will be extended also to url (and threepartname) names.
        /// Example: the "Name" DataColumn from the first DataRow in the "Contacts" DataTable can be accessed through the following data field URLs:
        /// <list>
        /// <item>"Contacts.1.Name": URL / recordsetname.index.fieldname</item>
        /// <item>"Contacts:Name": threepartname / recordsetname:fieldname (only works with known table/field names without spaces/special characters)</item>
        /// <item>"field://Contacts.1.Name": field:// / type://recordsetname.index.fieldname (allows special characters and spaces in recordset or field names, too)</item>
        /// </list>
        /// As you see, no separate DataSetName will be used, because it would increase the number of characters and can be avoided in most cases. If you need
        /// to prefix the all data rows from all tables, use the overload with the prefix parameter and use it with each row.
        /// </remarks>
        public virtual void AddFromDataRow(DataRow value)
        {
            // The table name becomes the prefix with a "." separator. An empty table name adds no
            // prefix.
            this.AddFromDataRow(value, value.Table.TableName, null);
        }

        /// <summary>
        /// Adds variables from a DataRow to the collection using the column names and an optional name prefix as variable names.
        /// </summary>
        /// <param name="value">A IDataRecord whose column names and table name will be used as variable names.</param>
        /// <param name="namePrefix">A variable name prefix used as recordset name</param>
        /// <remarks>
        /// This method is especially useful to assign data from ADO.Net typed DataSet to ListLabel.
        /// Since ListLabel works without meta data, the data row names will be extended also to url (and threepartname) names.
        /// Example: the "Name" DataColumn from the first DataRow in the "Contacts" DataTable can be accessed through the following data field URLs:
        /// <list>
        /// <item>"Contacts.1.Name": URL / recordsetname.index.fieldname</item>
        /// <item>"Contacts:Name": threepartname / recordsetname:fieldname (only works with known table/field names without spaces/special characters)</item>
        /// <item>"field://Contacts.1.Name": field:// / type://recordsetname.index.fieldname (allows special characters and spaces in recordset or field names, too)</item>
        /// </list>
        /// As you see, no separate DataSetName will be used, because it would increase the number of characters and can be avoided in most cases. If you need
        /// to prefix the all data rows from all tables, use the overload with the prefix parameter and use it with each row.
        /// </remarks>
        public virtual void AddFromDataRow(DataRow value, string Prefix)
        {
            this.AddFromDataRow(value, Prefix, null);
        }

        /// <summary>
        /// Adds variables from an object implementing ITableRow to the collection using the column names and an optional name prefix as variable names.
        /// </summary>
        /// <param name="value">An object implementing ITableRow including data to be added as a record.</param>
        /// <remarks>
        /// This method is especially useful to assign data from ADO.Net typed DataSet to ListLabel.
        /// Since ListLabel works without meta data, the data row names will be extended also to url (and threepartname) names.
        /// Example: the "Name" DataColumn from the first DataRow in the "Contacts" DataTable can be accessed through the following data field URLs:
        /// <list>
        /// <item>"Contacts.1.Name": URL / recordsetname.index.fieldname</item>
        /// <item>"Contacts:Name": threepartname / recordsetname:fieldname (only works with known table/field names without spaces/special characters)</item>
        /// <item>"field://Contacts.1.Name": field:// / type://recordsetname.index.fieldname (allows special characters and spaces in recordset or field names, too)</item>
        /// </list>
        /// As you see, no separate DataSetName will be used, because it would increase the number of characters and can be avoided in most cases. If you need
        /// to prefix the all data rows from all tables, use the overload with the prefix parameter and use it with each row.
        /// The number of columns correspond to the fields available. The names of the columns need to match the names available along
        /// with the variables in the report format.
        /// </remarks>
        public virtual void AddFromInterface(DataProviders.ITableRow value)
        {
            // The row's table name becomes the prefix, and no element handler is used.
            this.AddFromInterface(value, value.TableName, null);
        }

        /// <summary>
        /// Adds variables from an object implementing ITableRow to the collection using the column names and an optional name prefix as variable names.
        /// </summary>
        /// <param name="value">An object implementing ITableRow including data to be added as a record.</param>
        /// <param name="namePrefix">A variable name prefix used as recordset name</param>
        /// <remarks>
        /// This method is especially useful to assign data from ADO.Net typed DataSet to ListLabel.
        /// Since ListLabel works without meta data, the data row names will be extended also to url (and threepartname) names.
        /// Example: the "Name" DataColumn from the first DataRow in the "Contacts" DataTable can be accessed through the following data field URLs:
        /// <list>
        /// <item>"Contacts.1.Name": URL / recordsetname.index.fieldname</item>
        /// <item>"Contacts:Name": threepartname / recordsetname:fieldname (only works with known table/field names without spaces/special characters)</item>
        /// <item>"field://Contacts.1.Name": field:// / type://recordsetname.index.fieldname (allows special characters and spaces in recordset or field names, too)</item>
        /// </list>
        /// As you see, no separate DataSetName will be used, because it would increase the number of characters and can be avoided in most cases. If you need
        /// to prefix the all data rows from all tables, use the overload with the prefix parameter and use it with each row.
        /// The number of columns correspond to the fields available. The names of the columns need to match the names available along
        /// with the variables in the report format.
        /// </remarks>
        public virtual void AddFromInterface(DataProviders.ITableRow value, string Prefix)
        {
            this.AddFromInterface(value, Prefix, null);
        }

        internal static LlFieldType GetFieldTypeFromDataColumn(DataColumn dc)
        {
            return GetFieldTypeFromDataType(dc.DataType);
        }

        /// <summary>
        /// This maps a CLR type to the field type announced for a column. Types not listed fall
        /// back to Text.
        /// </summary>
        internal static LlFieldType GetFieldTypeFromDataType(Type dataType)
        {
            // handle nullable types (just assign the underlying type)
            if (dataType.IsGenericType && dataType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
            {
                // Nullable types use their underlying type, so int? maps like int.
                NullableConverter converter = new NullableConverter(dataType);
                dataType = converter.UnderlyingType;
            }

            // assign data column type to field type based on the underlying data type
            if (dataType == StringType ||
                dataType == CharType)
            {
                return LlFieldType.Text;
            }
            // This mapping only decides the announced type. When that type is left unchanged, the
            // value itself still goes through Add(string, TimeSpan), which sends a Numeric day
            // fraction.
            if (dataType == DateTimeType ||
                // TimeSpan is mapped to a date as well
                dataType == TimeSpanType)
            {
                return LlFieldType.Date;
            }
            if (dataType == BooleanType)
            {
                return LlFieldType.Boolean;
            }
            if (dataType == ByteType ||
                dataType == Int16Type ||
                dataType == Int32Type ||
                dataType == Int64Type ||
                dataType == SByteType ||
                dataType == UInt16Type ||
                dataType == UInt32Type ||
                dataType == UInt64Type)
            {
                return LlFieldType.Numeric_Integer;
            }
            if (dataType == DecimalType ||
                dataType == SingleType ||
                dataType == DoubleType)
            {
                return LlFieldType.Numeric;
            }

            // Image types and byte[] are announced as Drawing; the conversion to a handle happens
            // in Add(string, object).
            if (dataType.IsSubclassOf(typeof(Image)) || dataType == typeof(Image) || dataType == typeof(byte[]))
            {
                // from byte[], Image type, we handle further in Add(string, object)
                return LlFieldType.Drawing;
            }

            return LlFieldType.Text;
        }


        /// <summary>
        /// Adds variables from a DataRow to the collection using the column names and an optional name prefix as variable names.
        /// </summary>
        /// <param name="value">A IDataRecord whose column names and prefix will be used as variable names.</param>
        /// <remarks>
        /// This method is especially useful to transfer values from ADO.Net to ListLabel using (typed) DataSets.
        /// Although this method is especially useful to assign data from ADO.Net typed DataSet to ListLabel , the data row names will be extended also to url (and threepartname) names.
        /// Example: the "Name" DataColumn from the first DataRow in the "Contacts" DataTable can be accessed through the following data field URLs:
        /// <list>
        /// <item>"Contacts.1.Name": URL / recordsetname.index.fieldname</item>
        /// <item>"Contacts:Name": threepartname / recordsetname:fieldname (only works with known table/field names without spaces/special characters)</item>
        /// <item>"field://Contacts.1.Name": field:// / type://recordsetname.index.fieldname (allows special characters and spaces in recordset or field names, too)</item>
        /// </list>
        /// As you see, no separate DataSetName will be used, because it would increase the number of characters and can be avoided in most cases. If you need
        /// to prefix the all data rows from all tables, use the overload with the prefix parameter and use it with each row.
        /// </remarks>
        internal void AddFromDataRow(DataRow value, string Prefix, AutoDefineElementHandler AutoDefineElements)
        {
            DataTable tbl = value.Table;

            // allows to suppress addition of the data field via AutodefineElements
            bool supp = false;

            foreach (DataColumn dc in tbl.Columns)
            {
                // skip special (internal) ListLabel columns
                if (dc.ColumnName.StartsWith("__LL__") == true)
                    continue;

                string columnName;
                // Example with column "Name": prefix "Contacts" gives "Contacts.Name", prefix
                // "Contacts:" gives "Contacts:Name", and a null or empty prefix gives "Name".
                if (!string.IsNullOrEmpty(Prefix))
                {
                    if (!Prefix.EndsWith(":"))
                        columnName = Prefix + "." + dc.ColumnName;

                    else
                        columnName = Prefix + dc.ColumnName;
                }
                else
                    columnName = dc.ColumnName;

                object value1 = value[dc];

                LlFieldType fieldType = ElementBaseCollection.GetFieldTypeFromDataColumn(dc);
                // The original type is kept so that a type changed by the handler can be detected
                // below.
                LlFieldType datatypeFromDataColumn = fieldType;

                // The handler may rename the element, replace its value, suppress it or change its
                // type; all four results are read back from the event arguments.
                if (AutoDefineElements != null)
                {
                    AutoDefineElementEventArgs ee = new AutoDefineElementEventArgs(string.IsNullOrEmpty(m_LL.Core.FileNamePendingPrint), columnName, value1, 0, fieldType);
                    AutoDefineElements(m_LL, ee);

                    // get variable specs/changes from event args
                    columnName = ee.Name;
                    value1 = ee.Value;
                    supp = ee.Suppress;
                    fieldType = ee.FieldType;
                }

                if (supp)
                    continue;

                // Only DBNull counts as missing here. "(NULL)" is then passed with the possibly
                // changed field type.
                if (value1 != System.DBNull.Value)
                {
                    // If the type is unchanged, the runtime type of the value drives the
                    // conversion. If the handler changed it, the value is passed as text with the
                    // new type, except that drawing types go through Add(string, object) so images
                    // and byte arrays still become handles.
                    if (datatypeFromDataColumn == fieldType)
                        Add(columnName, value1);

                    else
                    {
                        switch (fieldType)
                        {
                            case LlFieldType.Drawing:
                            case LlFieldType.Drawing_hMeta:
                            case LlFieldType.Drawing_UserObject:
                            case LlFieldType.Drawing_UserObject_Dialog:
                            case LlFieldType.Drawing_hBitmap:
                            case LlFieldType.Drawing_hIcon:
                            case LlFieldType.Drawing_hEMeta:
                                Add(columnName, value1);
                                break;
                            default:
                                Add(columnName, value1.ToString(), fieldType);
                                break;
                        }
                    }

                }
                else
                    Add(columnName, "(NULL)", fieldType);
            }
        }

        /// <summary>
        /// Adds variables from a DataRow to the collection using the column names and the name of the DataTable the row belongs to as variable name prefix.
        /// </summary>
        /// <param name="value">An object implementing ITableRow with data from the row which is assigned to the variables as values.</param>
        /// <remarks>
        /// This method is especially useful to assign data to ListLabel using a custom data adapter.
        /// Example: the "Name" DataColumn from the first DataRow in the "Contacts" DataTable can be accessed through the following data field URLs:
        /// <list>
        /// <item>"Contacts.1.Name": URL / recordsetname.index.fieldname</item>
        /// <item>"Contacts:Name": threepartname / recordsetname:fieldname (only works with known table/field names without spaces/special characters)</item>
        /// <item>"field://Contacts.1.Name": field:// / type://recordsetname.index.fieldname (allows special characters and spaces in recordset or field names, too)</item>
        /// </list>
        /// As you see, no separate DataSetName will be used, because it would increase the number of characters and can be avoided in most cases. If you need
        /// to prefix the all data rows from all tables, use the overload with the prefix parameter and use it with each row.
        /// </remarks>
        internal void AddFromInterface(DataProviders.ITableRow value, string Prefix, AutoDefineElementHandler AutoDefineElements)
        {
            // allows to suppress addition of the element via AutodefineElements
            bool supp = false;

            foreach (DataProviders.ITableColumn tc in value.Columns)
            {
                string columnName;
                if (!string.IsNullOrEmpty(Prefix))
                {
                    if (!Prefix.EndsWith(":"))
                        columnName = Prefix + "." + tc.ColumnName;

                    else
                        columnName = Prefix + tc.ColumnName;
                }
                else
                    columnName = tc.ColumnName;

                object value1 = tc.Content;

                bool typeIsDiscovered = false;
                LlFieldType fieldType = tc.FieldType;
                // A column type counts as discovered only when the column supplies a field type
                // and its content is not null. Otherwise the type is derived from the column's
                // data type.
                if (fieldType != LlFieldType.Unknown && tc.Content != null)
                    typeIsDiscovered = true;
                else
                    fieldType = GetFieldTypeFromDataType(tc.DataType);

                LlFieldType datatypeFromDataColumn = fieldType;

                if (AutoDefineElements != null)
                {
                    AutoDefineElementEventArgs ee = new AutoDefineElementEventArgs(!m_LL.Core.IsPrinting, columnName, value1, 0, fieldType);
                    AutoDefineElements(m_LL, ee);

                    // get variable specs/changes from event args
                    columnName = ee.Name;
                    value1 = ee.Value;
                    supp = ee.Suppress;
                    fieldType = ee.FieldType;
                }

                if (supp)
                    continue;

                // Here both null and DBNull count as missing.
                if (value1 != System.DBNull.Value && value1 != null)
                {
                    if (fieldType == LlFieldType.Text && tc.DataType == typeof(object))
                    {
                        // special case: explicit Text field type specification for items of unknown/objects
                        // since we don't want to trigger the external datatype formatting, we pass "ToString()" results
                        Add(columnName, value1.ToString(), LlFieldType.Text);
                    }
                    else if (datatypeFromDataColumn == fieldType && !typeIsDiscovered)
                        Add(columnName, value1);

                    else
                    {
                        // A discovered or changed type sends the value as text with that type,
                        // except handle and user-object types, which keep the object path.
                        switch (fieldType)
                        {
                            case LlFieldType.Drawing_hMeta:
                            case LlFieldType.Drawing_UserObject:
                            case LlFieldType.Drawing_UserObject_Dialog:
                            case LlFieldType.Drawing_hBitmap:
                            case LlFieldType.Drawing_hIcon:
                            case LlFieldType.Drawing_hEMeta:
                                Add(columnName, value1);
                                break;
                            default:
                                Add(columnName, value1.ToString(), fieldType);
                                break;
                        }
                    }

                }
                else
                {
                    // A missing handle-type value is defined with a zero handle directly, so
                    // nothing is registered in the GDI tables.
                    switch (fieldType)
                    {
                        case LlFieldType.Drawing_hMeta:
                        case LlFieldType.Drawing_hBitmap:
                        case LlFieldType.Drawing_hIcon:
                        case LlFieldType.Drawing_hEMeta:
                            AddElement(columnName, IntPtr.Zero, fieldType);
                            break;
                        default:
                            Add(columnName, "(NULL)", fieldType);
                            break;
                    }
                }
            }
        }

        /// <summary>
        ///     Adds an internal user object element with the specified name and type to the collection.
        /// </summary>
        /// <remarks>
        ///     Use this method to assign an internal user object to ListLabel and to enforce that the object's drawing routines are being called.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A string that contains the element value</param>
        public virtual void AddUserObject(string name, string value)
        {
            AddElement(name, value, LlFieldType.Drawing_UserObject);
        }

        /// <summary>
        ///     Adds a user object element with a custom drawing handler and name and value to the collection.
        /// </summary>
        /// <remarks>
        ///     Use this method to assign an internal user object to ListLabel, define a handler and to enforce that the object's drawing routines are being called.
        /// </remarks>
        /// <param name="name">A string that contains the element name</param>
        /// <param name="value">A string that contains the element value</param>
        /// <param name="drawHandler">A <see cref="DrawUserObjectHandler">DrawUserObjectHandler</see> that defines the event method to call for drawing the user object.</param>
        public virtual void AddUserObject(string name, string value, DrawUserObjectHandler drawHandler)
        {
            // The element is defined before the handler is stored. A null handler leaves any
            // handler stored earlier for the same name in place.
            AddElement(name, value, LlFieldType.Drawing_UserObject);

            // adding a drawing event handler
            if (drawHandler != null)
            {
                // store user object. ToLower required, since key is always returned lowercase by GetInternalUserObject!
                m_LL._userObjects[name.ToLower(System.Globalization.CultureInfo.InvariantCulture)] = drawHandler;
            }
        }

        #endregion

        #region Create element type from object type

        public virtual void AddFromObject(object value)
        {
            this.AddFromObject(null, value);
        }

        /// <summary>
        /// Adds variables from a CLR object to the collection using public properties. It will not check browsability of properties.
        /// </summary>
        /// <param name="value">An object whose public properties will be used as variables.</param>
        /// <remarks>
        ///  If multiple objects are added using the same prefix, they are treated as recordset or group (hierarchy).
        /// </remarks>
        /// <seealso cref="AddFromObject(string, object, bool)">The defaults of this overload are:
        /// onlyBrowsableProperties == false.</seealso>
        public virtual void AddFromObject(string namePrefix, object value)
        {
            this.AddFromObject(namePrefix, value, false);
        }

        /// <summary>
        /// Adds variables from a CLR object to the collection with the specified name prefix. It uses the system libraries Reflection feature to identify properties, thus it is extremely slower than using the strongly typed Add-overloads.
        /// </summary>
        /// <param name="namePrefix">A string that contains the variable name prefix. E.g. the classname.</param>
        /// <param name="value">An object whose public properties will be used to determine variable names based on the property/field name, and the past value will be inserted as values.</param>
        /// <remarks>
        /// If multiple objects are added using the same namePrefix, they are treated as recordset or group (hierarchy).
        /// </remarks>
        public virtual void AddFromObject(string namePrefix, object value, bool onlyBrowsableProperties)
        {
            // parameter namePrefix can be NULL
            if (namePrefix == null) namePrefix = "";
            if (namePrefix.Length != 0 && !namePrefix.EndsWith(".")) namePrefix += ".";

            // A null value throws NullReferenceException here.
            Type t = value.GetType();

            PropertyInfo[] pis;
            // GetProperties() returns public static as well as instance properties; browsable mode
            // limits this to public instance properties.
            if (onlyBrowsableProperties == false)
                pis = t.GetProperties();
            else
                pis = t.GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo pi in pis)
            {
                // skip properties marked as non-browsable, Browsable(false)
                bool forceError = false;
                // A property is skipped only when it carries Browsable(false). A property with no
                // Browsable attribute is kept.
                if (onlyBrowsableProperties == true)
                {
                    object[] tao = pi.GetCustomAttributes(true);
                    foreach (object o in tao)
                    {
                        BrowsableAttribute ae = o as BrowsableAttribute;
                        if (ae != null)
                        {
                            if (ae.Browsable == false)
                            {
                                forceError = true;
                                break;
                            }
                        }
                    }
                }

                if (!forceError)
                {
                    // Write-only properties and indexers are skipped, because GetValue without
                    // index arguments cannot read them.
                    if (pi.CanRead && pi.GetIndexParameters().Length == 0)
                    {
                        Object res = pi.GetValue(value, null);

                        // A null of a listed nullable type, or of string, is defined as "(NULL)"
                        // with the matching field type. A null char? becomes an integer-typed
                        // "(NULL)". Nulls of any other type are not added at all.
                        if (res == null)
                        {
                            // we use internal overloads for nullable values

                            Type pt = pi.PropertyType;
                            if (pt == typeof(Nullable<short>))
                                this.Add(namePrefix + pi.Name, (Nullable<short>)res);
                            else if (pt == typeof(Nullable<int>))
                                this.Add(namePrefix + pi.Name, (Nullable<int>)res);
                            else if (pt == typeof(Nullable<long>))
                                this.Add(namePrefix + pi.Name, (Nullable<long>)res);
                            else if (pt == typeof(Nullable<float>))
                                this.Add(namePrefix + pi.Name, (Nullable<float>)res);
                            else if (pt == typeof(Nullable<double>))
                                this.Add(namePrefix + pi.Name, (Nullable<double>)res);
                            else if (pt == typeof(Nullable<decimal>))
                                this.Add(namePrefix + pi.Name, (Nullable<decimal>)res);
                            else if (pt == typeof(Nullable<bool>))
                                this.Add(namePrefix + pi.Name, (Nullable<bool>)res);
                            else if (pt == typeof(Nullable<DateTime>))
                                this.Add(namePrefix + pi.Name, (Nullable<DateTime>)res);
                            else if (pt == typeof(string))
                                this.Add(namePrefix + pi.Name, (string)res);
                            else if (pt == typeof(Nullable<char>))
                                this.Add(namePrefix + pi.Name, ((Nullable<char>)res) == null ? (Nullable<int>)null : (Nullable<char>)res);
                        }
                        else if (res != null)
                        {
                            // This goes through Add(string, object), so nested objects become
                            // their ToString text and are not expanded, and the used-name filter
                            // applies.
                            this.Add(namePrefix + pi.Name, res);
                        }
                    }
                }
            }

            // Browsable mode adds properties only. Otherwise the public instance and static fields
            // are added the same way.
            if (onlyBrowsableProperties == false)
            {
                FieldInfo[] fis = t.GetFields();
                foreach (FieldInfo fi in fis)
                {
                    Object res = fi.GetValue(value);

                    if (res == null)
                    {
                        // we use internal overloads for nullable values

                        Type pt = fi.FieldType;
                        if (pt == typeof(Nullable<short>))
                            this.Add(namePrefix + fi.Name, (Nullable<short>)res);
                        else if (pt == typeof(Nullable<int>))
                            this.Add(namePrefix + fi.Name, (Nullable<int>)res);
                        else if (pt == typeof(Nullable<long>))
                            this.Add(namePrefix + fi.Name, (Nullable<long>)res);
                        else if (pt == typeof(Nullable<float>))
                            this.Add(namePrefix + fi.Name, (Nullable<float>)res);
                        else if (pt == typeof(Nullable<double>))
                            this.Add(namePrefix + fi.Name, (Nullable<double>)res);
                        else if (pt == typeof(Nullable<decimal>))
                            this.Add(namePrefix + fi.Name, (Nullable<decimal>)res);
                        else if (pt == typeof(Nullable<bool>))
                            this.Add(namePrefix + fi.Name, (Nullable<bool>)res);
                        else if (pt == typeof(Nullable<DateTime>))
                            this.Add(namePrefix + fi.Name, (Nullable<DateTime>)res);
                        else if (pt == typeof(string))
                            this.Add(namePrefix + fi.Name, (string)res);
                        else if (pt == typeof(Nullable<char>))
                            this.Add(namePrefix + fi.Name, ((Nullable<char>)res) == null ? (Nullable<int>)null : (Nullable<char>)res);
                    }
                    else if (res != null)
                    {
                        this.Add(namePrefix + fi.Name, res);
                    }
                }
            }
        }

        /// <summary>
        /// Allows to assign a native Windows handle (HWND, GDIPLUS.HBITMAP, etc.) to a variable or field.
        /// </summary>
        /// <param name="name">A string containing the variable name</param>
        /// <param name="value">An IntPtr instance pointing to the handle</param>
        /// <param name="fieldType">An LlFieldType value that defines the handle type.</param>
        /// <remarks>
        /// It allows to render the handles provided by the .NET GDI+ library or bitmap handles from other imaging libraries.
        /// </remarks>
        public virtual void AddFromHandle(string name, IntPtr value, LlFieldType fieldType)
        {
            // The handle is not registered in the GDI tables, so it is never deleted by this
            // collection and the caller keeps ownership.
            AddElement(name, value, fieldType);
        }

        #endregion

        #region GDI Helper Functions
        /// <summary>
        /// This manages the GDI objects - bitmaps and metafiles will be saved in a separate dictionary. They
        /// are safe until the next print run.
        /// </summary>
        protected System.Collections.Hashtable m_Values = new System.Collections.Hashtable();
        /// <summary>
        /// m_Values uses the default Hashtable comparer, so names are case-sensitive and "Name" and
        /// "name" are separate entries. The GDI tables map each name to its current and previous
        /// IntPtr handle.
        /// </summary>
        protected Hashtable m_GDIObjects = new System.Collections.Hashtable();
        protected Hashtable m_GDIObjectsPrev = new System.Collections.Hashtable();

        /// <summary>
        /// The tables are not modified during enumeration; each one is cleared after its loop,
        /// because changing a Hashtable while enumerating it throws InvalidOperationException.
        /// </summary>
        protected virtual void DeleteGDIObjects()
        {
            foreach (object key in m_GDIObjects.Keys)
            {
                DeleteGDIObject((IntPtr)m_GDIObjects[key]);
            }
            m_GDIObjects.Clear();

            // Handles kept in the previous slot are freed as well, so afterwards no registered
            // handle remains.
            foreach (object key2 in m_GDIObjectsPrev.Keys)
            {
                DeleteGDIObject((IntPtr)m_GDIObjectsPrev[key2]);
            }
            m_GDIObjectsPrev.Clear();
        }

        protected virtual void DeleteGDIObject(IntPtr hObject)
        {
            // Only enhanced metafiles and bitmaps are deleted. Handles of any other type, and zero
            // handles, fall through unchanged.
            switch (NativeMethods.GetObjectType(hObject))
            {
                case OBJ_ENHMETAFILE: // an EMF
                    // A failed delete is only logged, so the loop continues with the remaining
                    // handles.
                    if (!NativeMethods.DeleteEnhMetaFile(hObject))
                        LlCore.LlDebugOutput(0, ".NET: DeleteEnhMetaFile failed");
                    break;
                case OBJ_BITMAP: // a bitmap
                    if (!NativeMethods.DeleteObject(hObject))
                        LlCore.LlDebugOutput(0, ".NET: DeleteObject failed");
                    break;
            }
        }

        // Since buffering query/print must keep the bitmaps/metafiles in memory, they are
        // not destroyed immediately. DeleteGDIObject deletes them later.
        protected virtual void AddGDIObject(string name, IntPtr hObject)
        {
            // the object currently registered with this name
            // is probably printed at this time (export is delayed)
            // to avoid data loss, move it to the PrevGDIObject element list
            if (m_GDIObjects.ContainsKey(name))
            {
                // Each name has two slots, current and previous, so the handle handed out last
                // time stays alive for one more round while delayed output may still draw it.
                // Example: adding h1, h2 and h3 under "Logo" ends with previous = h2 and current =
                // h3, and h1 is deleted on the third call.
                if (m_GDIObjectsPrev.ContainsKey(name))
                {
                    // Only the oldest handle for this name is freed here, and it is removed before
                    // the Add below, because Hashtable.Add throws ArgumentException on a key that
                    // already exists.
                    DeleteGDIObject((IntPtr)m_GDIObjectsPrev[name]);
                    m_GDIObjectsPrev.Remove(name);
                }
                // change objects
                m_GDIObjectsPrev.Add(name, m_GDIObjects[name]);
                // The current entry must be removed before the new handle is added, or the Add
                // below would throw on the duplicate key.
                m_GDIObjects.Remove(name);
            }
            // The name is always absent from m_GDIObjects at this point, because it was either
            // never present or was just moved to the previous slot.
            m_GDIObjects.Add(name, hObject);
        }

        #endregion
    }
}
