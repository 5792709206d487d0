using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.CodeDom;
using evrilix.ListLabel19;

namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Base class for elements of description language.
    /// </summary>
    public class DomItem
    {
        internal ListLabel internalParentComponent;

        /// <summary>
        /// Points to the <see cref="ListLabel" /> instance this object is bound to.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ListLabel ParentComponent
        {
            get { return internalParentComponent; }
        }

        /// <summary>
        /// Points to the internal handle to the dom object.
        /// </summary>
        protected IntPtr domHandle;

        internal string internalObjectType = string.Empty;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        protected DomItem()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of this class which is existing already and bound to an instance of the List &amp; Label component and a corresponding handle.
        /// </summary>
        /// <param name="parent">The List &amp; Label component this instance is bound to.</param>
        /// <param name="handle">The internal handle to the dom object.</param>
        internal DomItem(ListLabel parent, IntPtr handle)
            : base()
        {
            internalParentComponent = parent;
            domHandle = handle;
        }
        internal ListLabel Parent
        {
            get { return internalParentComponent; }
        }

        internal IntPtr Handle
        {
            get { return domHandle; }
        }

        internal string InternalObjectType
        {
            get
            {
                return internalObjectType;
            }
            set
            {
                internalObjectType = value;
            }
        }

        /// <summary>
        /// Returns whether the given property exists.
        /// </summary>
        /// <param name="propertyName">Name of the property to check for existence.</param>
        /// <returns><see langword="true" /> (<see langword="Visual Basic" />: <see langword="True" />) if the specified property exists, otherwise false</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool PropertyExists(string propertyName)
        {
            // These are static core calls on the handle. A DomItem built with a zero handle
            // reaches this point with IntPtr.Zero.
            return LlCore.PropertyExists(domHandle, propertyName);
        }

        /// <summary>
        /// Returns whether a given subobject exists..
        /// </summary>
        /// <param name="objectName">Name of the subobject to check for existence.</param>
        /// <returns><see langword="true" /> (<see langword="Visual Basic" />: <see langword="True" />) if the specified subobject exists, otherwise false</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ObjectExists(string objectName)
        {
            return LlCore.ObjectExists(domHandle, objectName);
        }

        /// <summary>
        /// Returns the value of a given property.
        /// </summary>
        /// <param name="propertyName">The name of the property to get the value of.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetProperty(string propertyName)
        {
            return GetProperty(propertyName, true);
        }
        /// <summary>
        /// Returns the value of a given property.
        /// </summary>
        /// <param name="propertyName">The name of the property to get the value of.</param>
        /// <param name="throwException"><see langword="true" /> to throw an exception if the given value isn't defined, otherwise <see langword="false" />.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetProperty(string propertyName, bool throwException)
        {
            try
            {
                // Without throwException, any failure, including an unknown property, becomes an
                // empty string.
                return LlCore.LlDomGetProperty(domHandle, propertyName);
            }
            catch
            {
                if (throwException) throw;
                return string.Empty;
            }
        }

        /// <summary>
        /// Sets the value of a given property.
        /// </summary>
        /// <param name="propertyName">The name of the property to set the value of.</param>
        /// <param name="propertyValue">The value to set to the given property.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProperty(string propertyName, string propertyValue)
        {
            SetProperty(propertyName, propertyValue, true);
        }

        /// <summary>
        /// Sets the value of a given property.
        /// </summary>
        /// <param name="propertyName">The name of the property to set the value of.</param>
        /// <param name="propertyValue">The value to set to the given property.</param>
        /// <param name="throwException"><see langword="true" /> to throw an exception if the given property isn't defined or value isn't allowed, otherwise <see langword="false" />.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProperty(string propertyName, string propertyValue, bool throwException)
        {
            try
            {
                LlCore.LlDomSetProperty(domHandle, propertyName, propertyValue);
            }
            catch
            {
                // Without throwException, failures are swallowed and the property stays unchanged.
                if (throwException) throw;
            }
        }

        internal DomItem this[int index]
        {
            get
            {
                // Negative indexes give null without a call into the core; an unknown sub-object
                // also gives null.
                if (index < 0) return null;
                try
                {
                    IntPtr domItem = LlCore.LlDomGetSubObject(domHandle, index);
                    return new DomItem(internalParentComponent, domItem);
                }
                catch (LL_UnknownProperty_Exception) { return null; }
            }
        }

        /// <summary>
        /// True only if a same-named sub-object exposes DefaultValue and the current value equals
        /// it as a string. Any ListLabelException counts as not default.
        /// </summary>
        internal bool PropertyHasDefaultValue(string propertyName)
        {
            try
            {
                if (!ObjectExists(propertyName) || !PropertyExists(propertyName)) return false;
                DomItem o = GetObject(propertyName);
                if (!o.PropertyExists("DefaultValue")) return false;
                string defaultVal = o.GetProperty("DefaultValue");
                return (defaultVal == this.GetProperty(propertyName));
            }
            catch (ListLabelException)
            {
                return false;
            }

        }

        internal int ItemCount
        {
            get { return LlCore.LlDomGetSubObjectCount(domHandle); }
        }

        internal DomItem CreateSubobject(int index, string objectName)
        {
            return new DomItem(internalParentComponent, LlCore.LlDomCreateSubObject(domHandle, index, objectName));
        }

        internal DomItem GetObject(string objectName, bool throwException = true)
        {
            try
            {
                IntPtr domItem = LlCore.LlDomGetObject(domHandle, objectName);
                return new DomItem(internalParentComponent, domItem);
            }
            catch
            {
                if (throwException) throw;
                else return null;
            }
        }

        /// <summary>
        /// Generates the code from the given instance in the given method according to the given prefix.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="prefix"></param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void GenerateCode(CodeMemberMethod method, string prefix)
        {
            // Automatic property correction is switched off in the generated code while properties
            // are assigned, so the assigned values are not adjusted in between, and switched back
            // on at the end.
            ListLabelCodeDomHelper.AddOption(method, prefix, "LlOption.NoAutoPropertyCorrection", "1");
            GenerateCode(method, prefix, null);
            ListLabelCodeDomHelper.AddOption(method, prefix, "LlOption.NoAutoPropertyCorrection", "0");
        }

        internal virtual bool ExportProperty(string propertyName)
        {
            return true;
        }
        internal virtual void GenerateCode(CodeMemberMethod method, string prefix, Hashtable objectNames)
        {
            DomItem objSubItem = null;
            PropertyInfo[] UsedProperties = this.GetType().GetProperties();
            foreach (PropertyInfo p in UsedProperties)
            {
                // Only CLR properties that also exist on the DOM handle, as a property or a
                // sub-object, are emitted.
                if (PropertyExists(p.Name) || ObjectExists(p.Name))
                {
                    if (p.PropertyType.IsSubclassOf(typeof(DomCollectionBase)))
                    {
                        DomCollectionBase x = (DomCollectionBase)p.GetValue(this, null);
                        if (x != null)
                        {
                            // The collection comes before other property kinds, and its generated
                            // names extend the prefix with the property name.
                            x.GenerateCode(method, prefix + "." + p.Name, ref objectNames);
                        }
                    }
                    else if (p.PropertyType.IsSubclassOf(typeof(DomItem)))
                    {
                        objSubItem = (DomItem)p.GetValue(this, null);
                        if (objSubItem != null)
                        {
                            objSubItem.GenerateCode(method, prefix + "." + p.Name, objectNames);
                        }
                    }
                    else if (p.CanWrite && p.CanRead)
                    {
                        try
                        {
                            if (PropertyExists(p.Name))
                            {
                                // Values still at their default are skipped to keep the generated
                                // code short.
                                if (PropertyHasDefaultValue(p.Name)) { continue; }
                                object value = p.GetValue(this, null);
                                ListLabelCodeDomHelper.WriteValue(method, p, value, prefix);
                            }
                        }
                        catch (TargetInvocationException)
                        {

                            // String getters that fail are skipped; any other failure is rethrown.
                            if (p.PropertyType == typeof(string))
                            {
                                // It's clear - string class doesn't support standard constructor.
                                continue;
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the values from an equal object into this object.
        /// </summary>
        /// <param name="source">An object with equal underlying type from which to copy</param>
        /// <exception cref="LL_InvalidOperation_Exception">Raised if the underlying type is not the same as the type of the object this method is applied from.</exception>
        public virtual void CopyFrom(DomItem source)
        {
                // Correction is disabled on this object's component, but the finally block
                // re-enables it on the source's component. The two are the same only when both
                // objects share a component.
                internalParentComponent.Core.LlSetOption(LlOption.NoAutoPropertyCorrection, 1);
            try
            {


                // Throws when the types differ. The finally block still runs.
                if (!Helper.ObjectsAreOfEqualType(this, source))
                {
                    throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");
                }
                PropertyInfo[] pis = source.GetType().GetProperties();
                foreach (PropertyInfo pi in pis)
                {
                    // Indexed properties are skipped because they cannot be read without
                    // arguments.
                    if (pi.CanRead && pi.GetIndexParameters().Length == 0)
                    {
                        if (pi.PropertyType.IsSubclassOf(typeof(DomCollectionBase)))
                        {
                            DomCollectionBase srcColl = (DomCollectionBase)pi.GetValue(source, null);
                            DomCollectionBase curColl = (DomCollectionBase)pi.GetValue(this, null);
                            if (srcColl != null && curColl != null)
                            {
                                curColl.CopyFrom(srcColl);
                            }
                        }
                        else if (pi.PropertyType.IsSubclassOf(typeof(DomItem)))
                        {
                            DomItem srcItem = (DomItem)pi.GetValue(source, null);
                            DomItem curItem = (DomItem)pi.GetValue(this, null);
                            if (curItem != null && srcItem != null)
                            {
                                curItem.CopyFrom(srcItem);
                            }
                        }
                        else if (pi.CanWrite && PropertyExists(pi.Name))
                        {
                            object srcVal = pi.GetValue(source, null);
                            object curVal = pi.GetValue(this, null);
                            // Only values that differ by string form are written, which avoids
                            // needless core calls. Null values on either side are skipped.
                            if ((srcVal != null) && (curVal != null) && curVal.ToString() != srcVal.ToString())
                            {
                                try
                                {
                                    pi.SetValue(this, srcVal, null);
                                }
                                catch (TargetInvocationException tie)
                                {
                                    // A setter that fails is logged and the copy continues with
                                    // the remaining properties.
                                    LlCore.LogExceptionDetails(tie.InnerException);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                source.internalParentComponent.Core.LlSetOption(LlOption.NoAutoPropertyCorrection, 0);
            }
        }
    }
}
