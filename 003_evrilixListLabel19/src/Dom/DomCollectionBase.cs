using System;
using System.Collections;
using System.CodeDom;
using evrilix.ListLabel19;

namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Base class for dom collections of types derived from DomItem.
    /// </summary>
    public abstract class DomCollectionBase : CollectionBase
    {
        /// <summary>
        /// Points to the item this collection is associated with.
        /// </summary>
        protected DomItem domItem;

        /// <summary>
        /// Derived collections rebuild their managed list from the DOM sub-objects here.
        /// </summary>
        internal abstract void InitializeList();

        /// <summary>
        /// When set, the managed order may differ from the DOM order, so deletions find the DOM
        /// index by comparing handles.
        /// </summary>
        internal bool HasDifferentSorting { get; set; }
        internal DomCollectionBase(DomItem item)
        {
            DomItem = item;
        }

        internal DomItem DomItem
        {
            get
            {
                return domItem;
            }
            set
            {
                domItem = value;
            }
        }

        internal DomItem NewItem(int index, string objectType)
        {
            // Creates the sub-object in the DOM only; the managed list is not touched.
            DomItem di = DomItem.CreateSubobject(index, objectType);
            return di;
        }

        internal DomItem GetItem(int index)
        {
            return (DomItem)List[index];
        }

        internal void Insert(int index, object item)
        {
            List.Insert(index, item);
        }

        /// <summary>
        /// Removes all elements of the collection.
        /// </summary>
        public void Clear()
        {
            // Removes from the front one at a time so that the DOM and managed lists shrink in
            // step.
            while (Count > 0)
            {
                RemoveAt(0);
            }
        }

        /// <summary>
        /// Removes the item residing at the given index.
        /// </summary>
        /// <param name="index"></param>
        public void RemoveAt(int index)
        {
            if (HasDifferentSorting)
            {
                IntPtr itemhandle = ((DomItem)List[index]).Handle;
                // Searches only the first Count DOM positions for the matching handle. If none
                // matches, only the managed entry is removed.
                for (int i = 0; i < Count; i++)
                {
                    if (LlCore.LlDomGetSubObject(DomItem.Handle, i) == itemhandle)
                    {
                        LlCore.LlDomDeleteSubObject(DomItem.Handle, i);
                        break;
                    }
                }
            }
            else
            {
                // The DOM and managed indexes are assumed to match.
                LlCore.LlDomDeleteSubObject(domItem.Handle, index);
            }
            base.RemoveAt(index);
        }

        /// <summary>
        /// Removes the item of the collection that references the given item.
        /// </summary>
        /// <param name="item"></param>
        public void Remove(DomItem item)
        {
            int i;
            if (HasDifferentSorting)
            {
                for (i = 0; i < Count; i++)
                {
                    if (LlCore.LlDomGetSubObject(DomItem.Handle, i) == item.Handle)
                    {
                        LlCore.LlDomDeleteSubObject(DomItem.Handle, i);
                        break;
                    }
                }

                // The managed entry is found by handle separately, because its index can differ
                // from the DOM index.
                for (i = 0; i < Count; i++)
                {
                    if (((DomItem)List[i]).Handle == item.Handle)
                    {
                        base.RemoveAt(i);
                        break;
                    }
                }
                return;
            }
            for (i = 0; i < Count; i++)
            {
                if (((DomItem)List[i]).Handle == item.Handle)
                {
                    RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Generates the code from the given instance in the given method according to the given prefix.
        /// </summary>
        /// <param name="method"></param>
        /// <param name="prefix"></param>
        public void GenerateCode(CodeMemberMethod method, string prefix)
        {
            ListLabelCodeDomHelper.AddOption(method, prefix, "LlOption.NoAutoPropertyCorrection", "1");
            // Names are shared across nested collections so that generated variables stay unique
            // within one method.
            Hashtable objectNames = new Hashtable(); //key=OBJECTNAME systemobject.collection(0), value = OBJECTID
            GenerateCode(method, prefix, ref objectNames);
            ListLabelCodeDomHelper.AddOption(method, prefix, "LlOption.NoAutoPropertyCorrection", "0");
        }

        internal virtual void GenerateCode(CodeMemberMethod method, string prefix, ref Hashtable objectNames)
        {
            string CurrentObjectName = "";

            // If this is a sub sub collection (like PageHeader.Collection in PageHeader.Body.Collection), and the
            // collection is not empty, we have to clear it first.
            // If we don't do that, we'll got the collection doubled.
            if (Count > 0)
            {
                // the identifier is local and not pre-fixed, because the collection-name is defined before - otherwise
                // it won't be possible to generate snippet code for existing objects.
                CodeExpression PageHeaderStatement = new CodeFieldReferenceExpression(
                    new CodeTypeReferenceExpression(prefix), "Clear()");
                // Emits "<prefix>.Clear()" through a field reference named "Clear()", which
                // produces the call text.
                method.Statements.Add(PageHeaderStatement);
            }

            //Creation of expected classes in code
            System.Collections.IEnumerator myEnumerator = GetEnumerator();
            object td = null;
            while (myEnumerator.MoveNext())
            {
                DomItem item = (DomItem)myEnumerator.Current;
                CurrentObjectName = ListLabelCodeDomHelper.GetObjectName(item, ref objectNames, true);
                CodeExpressionCollection coll = null;
                // Project parameters pass their Name as the first constructor argument.
                if (item.ToString().IndexOf("ProjectParameter") != -1)
                {
                    td = item.GetProperty("Name");
                    coll = new CodeExpressionCollection();
                    CodePrimitiveExpression td2 = new CodePrimitiveExpression();
                    td2.Value = td;
                    coll.Add(td2);
                }
                CodeVariableDeclarationStatement snippet = null;
                // These checks use "> 0" on the full type name. A match at position 0 is
                // impossible because the name starts with the namespace.
                if (item.ToString().IndexOf("SubItemChart") > 0)
                {
                    SubItemChart chart = (SubItemChart)item;
                    CodeExpression cie = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression("LlChartType"),
                        Helper.SafeChartTypeCast(chart.Definition.ChartEngine).ToString());
                    coll = new CodeExpressionCollection();
                    coll.Add(cie);
                    CodeSnippetExpression c23 = new CodeSnippetExpression(prefix);
                    coll.Add(c23);
                    // recall Code.Create(prefix) to ensure all subitems are set up before copy collection.
                    snippet = ListLabelCodeDomHelper.DeclareVariables(item.GetType().ToString(), CurrentObjectName, coll);
                }
                else if (item.ToString().IndexOf("ObjectGauge") > 0)
                {
                    ObjectGauge g = (ObjectGauge)item;
                    CodeExpression cie = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression("LlDomGaugeType"),
                        Helper.SafeDomGaugeTypeCast(g.Definition).ToString());
                    coll = new CodeExpressionCollection();
                    coll.Add(cie);
                    CodeSnippetExpression c23 = new CodeSnippetExpression(prefix);
                    coll.Add(c23);
                    // recall Code.Create(prefix) to ensure all subitems are set up before copy collection.
                    snippet = ListLabelCodeDomHelper.DeclareVariables(item.GetType().ToString(), CurrentObjectName, coll);
                }
                else if (item.ToString().IndexOf("TableFieldChart") > 0)
                {
                    TableFieldChart chart = (TableFieldChart)item;
                    CodeExpression cie = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression("LlChartType"),
                        Helper.SafeChartTypeCast(chart.Definition.ChartEngine).ToString());
                    coll = new CodeExpressionCollection();
                    coll.Add(cie);
                    CodeSnippetExpression c23 = new CodeSnippetExpression(prefix);
                    coll.Add(c23);
                    // recall Code.Create(prefix) to ensure all subitems are set up before copy collection.
                    snippet = ListLabelCodeDomHelper.DeclareVariables(item.GetType().ToString(), CurrentObjectName, coll);
                }
                else if (item.ToString().IndexOf("TableFieldGauge") > 0)
                {
                    TableFieldGauge g = (TableFieldGauge)item;
                    CodeExpression cie = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression("LlDomGaugeType"),
                        Helper.SafeDomGaugeTypeCast(g.Definition).ToString());
                    coll = new CodeExpressionCollection();
                    coll.Add(cie);
                    CodeSnippetExpression c23 = new CodeSnippetExpression(prefix);
                    coll.Add(c23);
                    // recall Code.Create(prefix) to ensure all subitems are set up before copy collection.
                    snippet = ListLabelCodeDomHelper.DeclareVariables(item.GetType().ToString(), CurrentObjectName, coll);
                }
                else if (item.ToString().IndexOf("DesignerObject") > 0)
                {
                    string name = "";
                    if (item.PropertyExists("Name"))
                    {
                        name = item.GetProperty("Name");
                    }
                    // An empty designer-object name is emitted as the literal "".
                    if (String.IsNullOrEmpty(name)) name = "\"\"";
                    snippet = ListLabelCodeDomHelper.DeclareVariables(item.GetType().ToString(), CurrentObjectName, name + "," + prefix, coll);
                }
                else
                {
                    snippet = ListLabelCodeDomHelper.DeclareVariables(item.GetType().ToString(), CurrentObjectName, prefix, coll);
                }
                if (snippet != null) { method.Statements.Add(snippet); }
                // Each item's properties are emitted under its own variable name, after its
                // declaration.
                if (item != null) { item.GenerateCode(method, CurrentObjectName, objectNames); }
            }
        }

        /// <summary>
        /// Copies the values from an equal object into this object.
        /// </summary>
        /// <param name="source">An object with equal underlying type from which to copy</param>
        /// <exception cref="LL_InvalidOperation_Exception">Raised if the underlying type is not the same as the type of the object this method is applied from.</exception>
        public virtual void CopyFrom(DomCollectionBase source)
        {
            if (!Helper.ObjectsAreOfEqualType(this, source))
            {
                throw new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types.");
            }

            // The target is emptied first, so it ends up with exactly the source's items in the
            // same order.
            if (Count != 0) { Clear(); }

            for (int i = 0; i < source.Count; i++)
            {
                // DOM sub-objects are created first without managed wrappers; InitializeList then
                // builds the wrappers from the DOM.
                NewItem(i, source.GetItem(i).InternalObjectType);
            }

            InitializeList();

            for (int i = 0; i < source.Count; i++)
            {
                DomItem dst = GetItem(i);

                // The copy goes item by item by index, which relies on InitializeList keeping the
                // DOM order.
                dst.CopyFrom(source.GetItem(i));
            }
        }
    }
}
