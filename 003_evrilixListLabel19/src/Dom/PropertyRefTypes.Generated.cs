/*
 * Typed wrappers over report DOM nodes: each class takes an existing DomItem, builds a new DomItem
 * with the same Parent and Handle, and exposes string properties that pass fixed keys to
 * GetProperty and SetProperty. Nested nodes are reached through GetObject(name, true) and wrapped
 * in the matching class; some getters turn LL_UnknownProperty_Exception into null or an empty
 * string. The button-action and output-formatter families write a type code (the "Action" or
 * "FormatterType" key) when a subclass wrapper is built, and formatter keys are prefixed with that
 * code. Table-line collections are created on first access and cached per wrapper, and formatters
 * can also emit CodeDom statements and copy between differing formatter kinds.
 */
using System;
using System.CodeDom;
using System.Reflection;
using System.Collections;

namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Postal data attached to a premium address; the constructor passes the given item's Parent
    /// and Handle to the base, so this wrapper addresses the same node as that item.
    /// </summary>
    public class PropertyPostalData : DomItem
    {
        internal PropertyPostalData(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Reads and writes the "Contents" key as plain text; no parsing or validation happens
        /// here.
        /// </summary>
        public string Contents
        {
            get { return GetProperty("Contents"); }
            set { SetProperty("Contents", value); }
        }

        public string PremiumAddressId
        {
            get { return GetProperty("PremiumAddressId"); }
            set { SetProperty("PremiumAddressId", value); }
        }

    }

    /// <summary>
    /// Premium-address node; every member is a string pass-through except PostalData, which is the
    /// only nested object it exposes.
    /// </summary>
    public class PropertyPremiumAdress : DomItem
    {
        internal PropertyPremiumAdress(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string CustomerInfos
        {
            get { return GetProperty("CustomerInfos"); }
            set { SetProperty("CustomerInfos", value); }
        }

        public string CustomerNo
        {
            get { return GetProperty("CustomerNo"); }
            set { SetProperty("CustomerNo", value); }
        }

        /// <summary>
        /// The C# name is EdsNumber but the key sent is "EDSNumber"; renaming either side changes
        /// which value is reached.
        /// </summary>
        public string EdsNumber
        {
            get { return GetProperty("EDSNumber"); }
            set { SetProperty("EDSNumber", value); }
        }

        public string Fee
        {
            get { return GetProperty("Fee"); }
            set { SetProperty("Fee", value); }
        }

        /// <summary>
        /// Get-only: each read calls GetObject("PostalData", true) and builds a fresh
        /// PropertyPostalData, so two reads return two distinct wrapper instances over the node.
        /// </summary>
        public PropertyPostalData PostalData
        {
            get 
            {
                try
                {
                    PropertyPostalData obj = new PropertyPostalData(GetObject("PostalData", true));
                    return obj;
                
                }
                catch (LL_UnknownProperty_Exception)
                {
                    // A node without a PostalData object yields null instead of an exception;
                    // exceptions of any other type still reach the caller.
                    return null;
                }
            }
        }

        public string ProcessingDate
        {
            get { return GetProperty("ProcessingDate"); }
            set { SetProperty("ProcessingDate", value); }
        }

        public string ProductKey
        {
            get { return GetProperty("ProductKey"); }
            set { SetProperty("ProductKey", value); }
        }

        public string RecipientLine1
        {
            get { return GetProperty("RecipientLine1"); }
            set { SetProperty("RecipientLine1", value); }
        }

        public string RecipientLine2
        {
            get { return GetProperty("RecipientLine2"); }
            set { SetProperty("RecipientLine2", value); }
        }

        public string RecipientLine3
        {
            get { return GetProperty("RecipientLine3"); }
            set { SetProperty("RecipientLine3", value); }
        }

        public string RecipientLine4
        {
            get { return GetProperty("RecipientLine4"); }
            set { SetProperty("RecipientLine4", value); }
        }

        public string RecipientLine5
        {
            get { return GetProperty("RecipientLine5"); }
            set { SetProperty("RecipientLine5", value); }
        }

        public string RecipientLine6
        {
            get { return GetProperty("RecipientLine6"); }
            set { SetProperty("RecipientLine6", value); }
        }

        public string SenderAddress
        {
            get { return GetProperty("SenderAddress"); }
            set { SetProperty("SenderAddress", value); }
        }

        public string TrackingNumber
        {
            get { return GetProperty("TrackingNumber"); }
            set { SetProperty("TrackingNumber", value); }
        }
    }

    /// <summary>
    /// Barcode source node; holds the text or formula, the barcode type and an optional nested
    /// premium-address object.
    /// </summary>
    public class PropertyBarcodeSource : DomItem
    {
        internal PropertyBarcodeSource(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Formula
        {
            get { return GetProperty("Formula"); }
            set { SetProperty("Formula", value); }
        }

        public string Mode
        {
            get { return GetProperty("Mode"); }
            set { SetProperty("Mode", value); }
        }

        public string Text
        {
            get { return GetProperty("Text"); }
            set { SetProperty("Text", value); }
        }

        /// <summary>
        /// The stored value is a plain integer string; the getter adds 1073741824 before turning it
        /// into the enum and the setter subtracts the same amount, so the two accessors are inverse
        /// for values that fit in an int.
        /// </summary>
        public LlBarcodeType BarcodeType
        {
            // Example: stored "5" gives 5 + 1073741824 = 1073741829, formatted as "1073741829",
            // which Enum.Parse turns into the LlBarcodeType with that value; Enum.Parse accepts a
            // numeric string even when no member has it. A non-numeric stored text makes int.Parse
            // throw FormatException.
            get { return (LlBarcodeType)Enum.Parse(typeof(LlBarcodeType), string.Format("{0}", int.Parse(GetProperty("BarcodeType")) + 1073741824)); }
            // Example: an enum value of 1073741829 is written as "5", which the getter maps
            // straight back to 1073741829.
            set { SetProperty("BarcodeType", string.Format("{0}",  (int)value - 1073741824 )); }
        }

        public string Variable
        {
            get { return GetProperty("Variable"); }
            set { SetProperty("Variable", value); }
        }

        /// <summary>
        /// The key "PremiumAdress" is spelled as the node expects it; each read creates a new
        /// wrapper around the nested object.
        /// </summary>
        public PropertyPremiumAdress PremiumAdress
        {
            get
            {
                try
                {
                    PropertyPremiumAdress obj = new PropertyPremiumAdress(GetObject("PremiumAdress", true));
                    return obj;

                }
                catch (LL_UnknownProperty_Exception)
                {
                    // Nodes lacking a premium-address object give null rather than an exception.
                    return null;
                }
            }
        }
    }

    /// <summary>
    /// Input-field validation settings: a match pattern and the hint text shown when validation
    /// fails, both stored as plain strings.
    /// </summary>
    public class PropertyInputEditVerification : DomItem
    {
        internal PropertyInputEditVerification(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string MatchPattern
        {
            get { return GetProperty("MatchPattern"); }
            set { SetProperty("MatchPattern", value); }
        }

        public string ValidationFailedHint
        {
            get { return GetProperty("ValidationFailedHint"); }
            set { SetProperty("ValidationFailedHint", value); }
        }
    }

    /// <summary>
    /// Common base of the button actions: the "Action" key holds a code naming the action kind, and
    /// each subclass passes its own code to the two-argument constructor.
    /// </summary>
    public class PropertyInputButtonActionBase : DomItem
    {
        /// <summary>
        /// Building a subclass wrapper changes the node's action kind; Action is read first and
        /// written only when it differs, so wrapping a node that already has that kind performs no
        /// write.
        /// </summary>
        internal PropertyInputButtonActionBase(string actionType, DomItem item)
            : base(item.Parent, item.Handle)
        {
            if (this.ActionType != actionType)
                ActionType = actionType;

        }

        /// <summary>
        /// Leaves Action untouched, so a node can be wrapped and inspected without changing its
        /// kind.
        /// </summary>
        internal PropertyInputButtonActionBase(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Internal, so code outside the assembly learns or sets the action kind only through which
        /// subclass it constructs.
        /// </summary>
        internal string ActionType
        {
            get { return GetProperty("Action"); }
            set { SetProperty("Action", value); }
        }
    }

    /// <summary>
    /// Send-to action with code "0"; every key is prefixed "SendTo", so To maps to "SendToTo". Its
    /// constructor is internal, while the other three action classes have public constructors.
    /// </summary>
    public class PropertyInputButtonActionSendTo : PropertyInputButtonActionBase
    {
        internal PropertyInputButtonActionSendTo(PropertyInputButtonActionBase item)
            : base("0", item)
        {
        }

        /// <summary>
        /// Maps to "SendToFormat", separate from the SaveAs action's "SaveAsFormat" although both
        /// properties are named Format.
        /// </summary>
        public string Format
        {
            get { return GetProperty("SendToFormat"); }
            set { SetProperty("SendToFormat", value); }
        }

        public string BCC
        {
            get { return GetProperty("SendToBCC"); }
            set { SetProperty("SendToBCC", value); }
        }

        public string Body
        {
            get { return GetProperty("SendToBody"); }
            set { SetProperty("SendToBody", value); }
        }

        public string CC
        {
            get { return GetProperty("SendToCC"); }
            set { SetProperty("SendToCC", value); }
        }

        public string ShowDialog
        {
            get { return GetProperty("SendToShowDialog"); }
            set { SetProperty("SendToShowDialog", value); }
        }

        public string Subject
        {
            get { return GetProperty("SendToSubject"); }
            set { SetProperty("SendToSubject", value); }
        }

        public string To
        {
            get { return GetProperty("SendToTo"); }
            set { SetProperty("SendToTo", value); }
        }
    }

    /// <summary>
    /// Save-as action with code "1"; keys are prefixed "SaveAs".
    /// </summary>
    public class PropertyInputButtonActionSaveAs : PropertyInputButtonActionBase
    {
        public PropertyInputButtonActionSaveAs(PropertyInputButtonActionBase item)
            : base("1", item)
        {
        }

        public string Filename
        {
            get { return GetProperty("SaveAsFilename"); }
            set { SetProperty("SaveAsFilename", value); }
        }

        public string Format
        {
            get { return GetProperty("SaveAsFormat"); }
            set { SetProperty("SaveAsFormat", value); }
        }

        public string ShowDialog
        {
            get { return GetProperty("SaveAsShowDialog"); }
            set { SetProperty("SaveAsShowDialog", value); }
        }
    }

    /// <summary>
    /// HTTP post action with code "2"; keys are prefixed "HTTPPost".
    /// </summary>
    public class PropertyInputButtonActionHttpPost : PropertyInputButtonActionBase
    {
        public PropertyInputButtonActionHttpPost(PropertyInputButtonActionBase item)
            : base("2", item)
        {
        }

        public string ExtraFields
        {
            get { return GetProperty("HTTPPostExtraFields"); }
            set { SetProperty("HTTPPostExtraFields", value); }
        }

        public string Url
        {
            get { return GetProperty("HTTPPostURL"); }
            set { SetProperty("HTTPPostURL", value); }
        }
    }

    /// <summary>
    /// Link action with code "3"; wrapping a node whose Action is "0" rewrites it to "3".
    /// </summary>
    public class PropertyInputButtonActionLink : PropertyInputButtonActionBase
    {
        public PropertyInputButtonActionLink(PropertyInputButtonActionBase item)
            : base("3", item)
        {
        }

        /// <summary>
        /// Uses "LinkURL", a different key from the HTTP post action's "HTTPPostURL".
        /// </summary>
        public string Url
        {
            get { return GetProperty("LinkURL"); }
            set { SetProperty("LinkURL", value); }
        }
    }

    /// <summary>
    /// Fixed-size settings held as two string flags, Enabled and FillGap, with no conversion.
    /// </summary>
    public class PropertyFixedSize : DomItem
    {
        internal PropertyFixedSize(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Enabled
        {
            get { return GetProperty("Enabled"); }
            set { SetProperty("Enabled", value); }
        }

        public string FillGap
        {
            get { return GetProperty("FillGap"); }
            set { SetProperty("FillGap", value); }
        }

    }

    /// <summary>
    /// Footer-line options; only KeepTogether is exposed.
    /// </summary>
    public class PropertyFooterLinesOptions : DomItem
    {
        internal PropertyFooterLinesOptions(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string KeepTogether
        {
            get { return GetProperty("KeepTogether"); }
            set { SetProperty("KeepTogether", value); }
        }

    }

    /// <summary>
    /// Group-footer options: whether the footer also appears for an empty group, and keep-together.
    /// </summary>
    public class PropertyGroupFooterLinesOptions : DomItem
    {
        internal PropertyGroupFooterLinesOptions(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string AlsoOnEmptyGroup
        {
            get { return GetProperty("AlsoOnEmptyGroup"); }
            set { SetProperty("AlsoOnEmptyGroup", value); }
        }

        public string KeepTogether
        {
            get { return GetProperty("KeepTogether"); }
            set { SetProperty("KeepTogether", value); }
        }

    }

    /// <summary>
    /// Group-header options: concatenation with the next data line, and keep-together.
    /// </summary>
    public class PropertyGroupHeaderLinesOptions : DomItem
    {
        internal PropertyGroupHeaderLinesOptions(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string ConcatNextDataLine
        {
            get { return GetProperty("ConcatNextDataLine"); }
            set { SetProperty("ConcatNextDataLine", value); }
        }

        public string KeepTogether
        {
            get { return GetProperty("KeepTogether"); }
            set { SetProperty("KeepTogether", value); }
        }

    }

    /// <summary>
    /// Data-line options for a static table, which exposes only KeepTogether, unlike
    /// PropertyDataLinesOptions.
    /// </summary>
    public class PropertyDataLinesOptionsStaticTable : DomItem
    {
        internal PropertyDataLinesOptionsStaticTable(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string KeepTogether
        {
            get { return GetProperty("KeepTogether"); }
            set { SetProperty("KeepTogether", value); }
        }

    }

    /// <summary>
    /// Data-line options; Suppress and ForceSumCalculation tolerate nodes that lack those keys,
    /// while KeepTogether does not.
    /// </summary>
    public class PropertyDataLinesOptions : DomItem
    {
        internal PropertyDataLinesOptions(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string KeepTogether
        {
            get { return GetProperty("KeepTogether"); }
            set { SetProperty("KeepTogether", value); }
        }

        public string Suppress
        {
            get
            {
                try
                {
                    // A missing key reads as an empty string, so callers cannot tell a missing key
                    // from an empty value.
                    return GetProperty("Suppress"); ;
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
                    // LL_UnknownProperty_Exception is swallowed, so assigning on a node without
                    // the key silently has no effect; other exceptions still propagate.
                    SetProperty("Suppress", value); ;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    
                }
            }
        }


        public string ForceSumCalculation
        {
            get 
            {
                try
                {
                    // Same tolerance as Suppress: empty string when the key is unknown.
                    return GetProperty("ForceSumCalculation"); ;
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
                    // Writes on a node without the key are dropped without notice.
                    SetProperty("ForceSumCalculation", value); ;
                }
                catch (LL_UnknownProperty_Exception)
                {

                }
            }

        }

        /// <summary>
        /// Returns null when the node has no ZebraPattern object; otherwise a new
        /// PropertyFillingExt on each read.
        /// </summary>
        public PropertyFillingExt ZebraPattern
        {
            get
            {
                try
                {
                    PropertyFillingExt obj = new PropertyFillingExt(GetObject("ZebraPattern", true));
                    return obj;

                }
                catch (LL_UnknownProperty_Exception)
                {
                    return null;
                }
            }
        }

    }

    /// <summary>
    /// Only the Data options exist for static tables; no exception is caught, so a missing "Data"
    /// object reaches the caller.
    /// </summary>
    public class PropertyLineOptionsStaticTable : DomItem
    {
        internal PropertyLineOptionsStaticTable(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public PropertyDataLinesOptionsStaticTable Data
        {
            get { return new PropertyDataLinesOptionsStaticTable(GetObject("Data", true)); }
        }
    }

    /// <summary>
    /// Line options per line kind; every getter builds a new wrapper on each read and none catches
    /// LL_UnknownProperty_Exception, unlike PropertyTableLines.
    /// </summary>
    public class PropertyLineOptions : DomItem
    {
        internal PropertyLineOptions(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public PropertyFooterLinesOptions Footer
        {
            get { return new PropertyFooterLinesOptions(GetObject("Footer", true)); }
        }

        public PropertyGroupFooterLinesOptions GroupFooter
        {
            get { return new PropertyGroupFooterLinesOptions(GetObject("GroupFooter", true)); }
        }

        public PropertyGroupHeaderLinesOptions GroupHeader
        {
            get { return new PropertyGroupHeaderLinesOptions(GetObject("GroupHeader", true)); }
        }

        public PropertyDataLinesOptions Data
        {
            get { return new PropertyDataLinesOptions(GetObject("Data", true)); }
        }
    }

    /// <summary>
    /// Static-table line container; only data lines exist, and that collection is cached after
    /// first use.
    /// </summary>
    public class PropertyTableLinesStaticTable : DomItem
    {
        /// <summary>
        /// Null until the first Data read, then the same instance is returned for the rest of this
        /// wrapper's life.
        /// </summary>
        private CollectionTableLinesData dataLineCollection;

        internal PropertyTableLinesStaticTable(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public CollectionTableLinesData Data
        {
            get { 
                // The first read fetches "Data", wraps it and calls InitializeList once; later
                // reads skip both steps.
                if (dataLineCollection == null)
                {
                    dataLineCollection = new CollectionTableLinesData(GetObject("Data", true));
                    dataLineCollection.InitializeList();
                }
                return dataLineCollection; 
            }
        }
    }

    /// <summary>
    /// Line collections of a table, each built and initialized on its first access and then reused
    /// by this wrapper.
    /// </summary>
    public class PropertyTableLines : DomItem
    {

        /// <summary>
        /// Each of these five fields is assigned only inside its own getter, and stays null until
        /// that getter first succeeds.
        /// </summary>
        private CollectionTableLinesData dataLineCollection;
        private CollectionTableLinesHeader headerLineCollection;
        private CollectionTableLinesGroupHeader groupHeaderLineCollection;
        private CollectionTableLinesGroupFooter groupFooterLineCollection;
        private CollectionTableLinesFooter footerLineCollection;

        internal PropertyTableLines(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public CollectionTableLinesData Data
        {
            get
            {
                // Data has no exception handling: a node without "Data" throws to the caller,
                // whereas the other four collections come back as null.
                if (dataLineCollection == null)
                {
                    dataLineCollection = new CollectionTableLinesData(GetObject("Data", true));
                    dataLineCollection.InitializeList();
                }
                return dataLineCollection;
            }
        }

        public CollectionTableLinesHeader Header
        {
            get
            {
                try
                {
                    // When GetObject throws, the field stays null, so the next read tries again
                    // rather than remembering the failure.
                    if (headerLineCollection == null)
                    {
                        headerLineCollection = new CollectionTableLinesHeader(GetObject("Header", true));
                        headerLineCollection.InitializeList();
                    }
                    return headerLineCollection;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    // A table without header lines gives null instead of an exception.
                    return null;
                }
            }
        }

        public CollectionTableLinesGroupHeader GroupHeader
        {
            get
            {
                try
                {
                    if (groupHeaderLineCollection == null)
                    {
                        // Same lazy build and single InitializeList call as Header.
                        groupHeaderLineCollection = new CollectionTableLinesGroupHeader(GetObject("GroupHeader", true));
                        groupHeaderLineCollection.InitializeList();
                    }
                    return groupHeaderLineCollection;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    // A table without group headers gives null.
                    return null;
                }
            }
        }

        public CollectionTableLinesGroupFooter GroupFooter
        {
            get
            {
                try
                {
                    if (groupFooterLineCollection == null)
                    {
                        // Same lazy build and single InitializeList call as Header.
                        groupFooterLineCollection = new CollectionTableLinesGroupFooter(GetObject("GroupFooter", true));
                        groupFooterLineCollection.InitializeList();
                    }
                    return groupFooterLineCollection; 
                }
                catch (LL_UnknownProperty_Exception)
                {
                    // A table without group footers gives null.
                    return null;
                }
            }
        }

        public CollectionTableLinesFooter Footer
        {
            get
            {
                try
                {
                    if (footerLineCollection == null)
                    {
                        // Same lazy build and single InitializeList call as Header.
                        footerLineCollection = new CollectionTableLinesFooter(GetObject("Footer", true));
                        footerLineCollection.InitializeList();
                    }
                    return footerLineCollection;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    // A table without footer lines gives null.
                    return null;
                }
            }
        }


    }

    /// <summary>
    /// Horizontal alignment plus the decimal position, both as strings.
    /// </summary>
    public class PropertyAlignmentHorizontal : DomItem
    {
        internal PropertyAlignmentHorizontal(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Alignment
        {
            get { return GetProperty("Alignment"); }
            set { SetProperty("Alignment", value); }
        }

        public string DecimalPosition
        {
            get { return GetProperty("DecimalPosition"); }
            set { SetProperty("DecimalPosition", value); }
        }
    }

    /// <summary>
    /// Four-sided reserved space, each side kept as a string.
    /// </summary>
    public class PropertyReservedSpace : DomItem
    {
        internal PropertyReservedSpace(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Performs four separate SetProperty writes in the order Left, Top, Right, Bottom; Set(10,
        /// 20, 30, 40) stores "10", "20", "30", "40". If one write throws, the earlier ones stay
        /// applied.
        /// </summary>
        public void Set(int left, int top, int right, int bottom)
        {
            this.Left = left.ToString();
            this.Top = top.ToString();
            this.Right = right.ToString();
            this.Bottom = bottom.ToString();
        }

        public string Left
        {
            get { return GetProperty("Left"); }
            set { SetProperty("Left", value); }
        }

        public string Top
        {
            get { return GetProperty("Top"); }
            set { SetProperty("Top", value); }
        }

        public string Right
        {
            get { return GetProperty("Right"); }
            set { SetProperty("Right", value); }
        }

        public string Bottom
        {
            get { return GetProperty("Bottom"); }
            set { SetProperty("Bottom", value); }
        }

    }


    /// <summary>
    /// Base of all output formatters: the "FormatterType" key holds the kind, and subclasses pass
    /// "DOUBLE", "CURRENCY", "DATE", "TIME", "DATETIME", "PERCENTAGE", "DEGREE" or "DATEDIFF",
    /// building their keys as FormatterType + "." + name.
    /// </summary>
    public class PropertyOutputFormatterBase : DomItem
    {
        /// <summary>
        /// Writes FormatterType only when it differs, so constructing a typed formatter wrapper
        /// retypes the underlying node.
        /// </summary>
        internal PropertyOutputFormatterBase(string formatterType, DomItem item)
            : base(item.Parent, item.Handle)
        {
            if (this.FormatterType != formatterType)
                FormatterType = formatterType;

        }

        /// <summary>
        /// Leaves FormatterType as it is; ChartTitle.OutputFormatter uses this constructor before
        /// calling SafeFormatterCast.
        /// </summary>
        internal PropertyOutputFormatterBase(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        internal string FormatterType
        {
            get { return GetProperty("FormatterType"); }
            set { SetProperty("FormatterType", value); }
        }

        /// <summary>
        /// Generates CodeDom code for the properties of this object.
        /// </summary>
        /// <param name="method">Generated code will be added to this method.</param>
        internal override void GenerateCode(CodeMemberMethod method, string prefix, Hashtable objectNames)
        {
            // An unset or "GENERIC" formatter emits nothing at all, not even a variable
            // declaration.
            if (string.IsNullOrEmpty(this.FormatterType) || this.FormatterType == "GENERIC")
                return;

            // objectNames is passed by ref to GetObjectName, which yields the variable name that
            // the statements below refer to.
            string objectName = ListLabelCodeDomHelper.GetObjectName(this, ref objectNames, true);

            // The declaration is added before any assignments, so the written values can refer to
            // the variable.
            CodeVariableDeclarationStatement varDeclaration = ListLabelCodeDomHelper.DeclareVariables(this.ToString(), objectName, prefix, null);
            method.Statements.Add(varDeclaration);

            // GetType() gives the runtime subclass, so reflection sees that subclass's public
            // properties, inherited ones included; the internal FormatterType is absent because
            // GetProperties() without flags returns public members only.
            System.Reflection.PropertyInfo[] pInfo = this.GetType().GetProperties();
            string fullPropertyName;
            object value;

            foreach (System.Reflection.PropertyInfo i in pInfo)
            {
                // Example: for a Double formatter and property CountOfDecimals the key is
                // "DOUBLE.CountOfDecimals", matching that getter's key; a C# property whose name
                // differs from its key suffix would not be found here.
                fullPropertyName = this.FormatterType + "." + i.Name;
                // Nested objects such as DATETIME's Date and Time pass this test through
                // ObjectExists, but they are get-only, so the CanWrite check skips them.
                if (PropertyExists(fullPropertyName) || ObjectExists(fullPropertyName))
                {
                    if (i.CanWrite && i.CanRead)
                    {
                        try
                        {
                            if (PropertyExists(fullPropertyName))
                            {
                                // Values still at their defaults are skipped, so the output holds
                                // only changed settings.
                                if (PropertyHasDefaultValue(fullPropertyName))
                                    continue;

                                // Reading through reflection runs the getter, and any exception
                                // from it arrives wrapped in TargetInvocationException.
                                value = i.GetValue(this, null);
                                ListLabelCodeDomHelper.WriteValue(method, i, value, objectName);
                            }
                        }
                        catch (System.Reflection.TargetInvocationException)
                        {
                            // A failing string getter is skipped; a failing getter of any other
                            // type is rethrown with its original stack.
                            if (i.PropertyType == typeof(string))
                                continue;
                            else
                                throw;
                        }
                    }
                }
            }

        }

        public override void CopyFrom(DomItem source)
        {
            // With differing runtime types, FormatterType is copied first, so that
            // SafeFormatterCast receives this node already carrying the source's kind before the
            // copy runs on the typed wrapper.
            if (!Helper.ObjectsAreOfEqualType(source, this))
            {
                // The as cast needs source to be a PropertyOutputFormatterBase; any other DomItem
                // yields null, and reading FormatterType on it throws NullReferenceException.
                this.FormatterType = (source as PropertyOutputFormatterBase).FormatterType;
                PropertyOutputFormatterBase target = Helper.SafeFormatterCast(this);
                target.CopyFrom(source);
            }
            else
            {
                // Matching types go straight to the general DomItem copy.
                base.CopyFrom(source);
            }
        }


    }

    /// <summary>
    /// Number formatter; Currency derives from it and reuses every property under its own prefix.
    /// </summary>
    public class PropertyOutputFormatterDouble : PropertyOutputFormatterBase
    {
        /// <summary>
        /// The public constructor fixes "DOUBLE"; the internal one lets Currency pass "CURRENCY"
        /// instead.
        /// </summary>
        public PropertyOutputFormatterDouble(PropertyOutputFormatterBase item) : this("DOUBLE", item) { }

        internal PropertyOutputFormatterDouble(string formatterType, DomItem item) : base(formatterType, item) { }

        public string CountOfDecimals
        {
            // The key is rebuilt from the current FormatterType on every access: on a Double it is
            // "DOUBLE.CountOfDecimals", on a Currency "CURRENCY.CountOfDecimals".
            get { return GetProperty(this.FormatterType + ".CountOfDecimals"); }
            set { SetProperty(this.FormatterType + ".CountOfDecimals", value); }
        }

        public string DecimalSeparatorCharType
        {
            get { return GetProperty(this.FormatterType + ".DecimalSeparatorCharType"); }
            set { SetProperty(this.FormatterType + ".DecimalSeparatorCharType", value); }
        }

        public string EmptyStringIfZero
        {
            get { return GetProperty(this.FormatterType + ".EmptyStringIfZero"); }
            set { SetProperty(this.FormatterType + ".EmptyStringIfZero", value); }
        }

        public string ForceZeroBeforeDecimalSeparator
        {
            get { return GetProperty(this.FormatterType + ".ForceZeroBeforeDecimalSeparator"); }
            set { SetProperty(this.FormatterType + ".ForceZeroBeforeDecimalSeparator", value); }
        }

        public string NegativeFormatType
        {
            get { return GetProperty(this.FormatterType + ".NegativeFormatType"); }
            set { SetProperty(this.FormatterType + ".NegativeFormatType", value); }
        }

        public string ThousandsSeparatorCharType
        {
            get { return GetProperty(this.FormatterType + ".ThousandsSeparatorCharType"); }
            set { SetProperty(this.FormatterType + ".ThousandsSeparatorCharType", value); }
        }

        public string ExponentialFormat
        {
            get { return GetProperty(this.FormatterType + ".ExponentialFormat"); }
            set { SetProperty(this.FormatterType + ".ExponentialFormat", value); }
        }

        public string Unit
        {
            get 
            {
                // Returns empty when the node has no Unit key; the setter does no such check and
                // always passes the write to SetProperty.
                if (!this.PropertyExists(this.FormatterType + ".Unit"))
                    return string.Empty;
                    
                return GetProperty(this.FormatterType + ".Unit"); 
            }
            set { SetProperty(this.FormatterType + ".Unit", value); }
        }

        public string RemoveTrailingZeroes
        {
            get
            {
                 // Same existence check as Unit; a missing key reads as empty and a write is
                 // always attempted.
                 if (!this.PropertyExists(this.FormatterType + ".RemoveTrailingZeroes"))
                    return string.Empty;

                return GetProperty(this.FormatterType + ".RemoveTrailingZeroes");
            }
            set { SetProperty(this.FormatterType + ".RemoveTrailingZeroes", value); }
        }

        

    }

    public class PropertyOutputFormatterCurrency : PropertyOutputFormatterDouble
    {
        public PropertyOutputFormatterCurrency(PropertyOutputFormatterBase item)
            : base("CURRENCY", item)
        {
        }

        public string CurrencySymbol
        {
            get { return GetProperty(this.FormatterType + ".CurrencySymbol"); }
            set { SetProperty(this.FormatterType + ".CurrencySymbol", value); }
        }

        public string PositiveFormatType
        {
            get { return GetProperty(this.FormatterType + ".PositiveFormatType"); }
            set { SetProperty(this.FormatterType + ".PositiveFormatType", value); }
        }

        /// <summary>
        /// new hides the inherited Unit: through a Currency-typed reference it always reads empty
        /// and ignores writes, but through a reference typed as PropertyOutputFormatterDouble the
        /// base Unit still runs, since it is not virtual.
        /// </summary>
        public new string Unit
        {
            get 
            {
            	return string.Empty;
            }
            set 
            { 
                /* no unit for currency */  
            }
        }
    }

    /// <summary>
    /// Date formatter with code "DATE".
    /// </summary>
    public class PropertyOutputFormatterDate : PropertyOutputFormatterBase
    {
        public PropertyOutputFormatterDate(PropertyOutputFormatterBase item)
            : base("DATE", item)
        {
        }

        public string FormatTemplate
        {
            get { return GetProperty(this.FormatterType + ".FormatTemplate"); }
            set { SetProperty(this.FormatterType + ".FormatTemplate", value); }
        }

        /// <summary>
        /// Returns true for the bare names "FormatTemplate" and "FormatType" without asking the
        /// base; every other name, including the prefixed "DATE.FormatTemplate" built by
        /// GenerateCode, goes to base.PropertyExists.
        /// </summary>
        public override bool PropertyExists(string propertyName)
        {
            if (propertyName == "FormatTemplate" || propertyName == "FormatType")
                return true;

            return base.PropertyExists(propertyName);
        }

        public string FormatType
        {
            get
            {
                return GetProperty(this.FormatterType + ".FormatType");
            }
            set
            {
                SetProperty(this.FormatterType + ".FormatType", value);
            }
        }

    }

    /// <summary>
    /// Date or time part of a DATETIME formatter; its keys have no prefix because the node is
    /// already reached as a separate nested object, and its constructor is public.
    /// </summary>
    public class PropertyDateTimeFormat : DomItem
    {

        public PropertyDateTimeFormat(DomItem item)
            : base(item.Parent, item.Handle)
        {

        }

        public string FormatTemplate
        {
            get { return GetProperty("FormatTemplate"); }
            set { SetProperty("FormatTemplate", value); }
        }

        public string FormatType
        {
            get { return GetProperty("FormatType"); }
            set { SetProperty("FormatType", value); }
        }
    }

    /// <summary>
    /// Time formatter with code "TIME"; same two keys as the date formatter but with no
    /// PropertyExists override.
    /// </summary>
    public class PropertyOutputFormatterTime : PropertyOutputFormatterBase
    {
        public PropertyOutputFormatterTime(PropertyOutputFormatterBase item)
            : base("TIME", item)
        {
        }

        public string FormatTemplate
        {
            get { return GetProperty(this.FormatterType + ".FormatTemplate"); }
            set { SetProperty(this.FormatterType + ".FormatTemplate", value); }
        }

        public string FormatType
        {
            get
            {
                return GetProperty(this.FormatterType + ".FormatType");
            }
            set
            {
                SetProperty(this.FormatterType + ".FormatType", value);
            }
        }

    }

    /// <summary>
    /// Combined date-time formatter; Date and Time are nested objects, and the two strings control
    /// how the parts are joined.
    /// </summary>
    public class PropertyOutputFormatterDateTime : PropertyOutputFormatterBase
    {
        public PropertyOutputFormatterDateTime(PropertyOutputFormatterBase item)
            : base("DATETIME", item)
        {
        }

        public PropertyDateTimeFormat Date
        {
            // Fetches the object "DATETIME.Date" and wraps it anew on each read; Time does the
            // same with "DATETIME.Time".
            get { return new PropertyDateTimeFormat(GetObject(this.FormatterType + ".Date", true));  }
        }

        public PropertyDateTimeFormat Time
        {
            get { return new PropertyDateTimeFormat(GetObject(this.FormatterType + ".Time", true));  }
        }

        public string Separator
        {
            get { return GetProperty(this.FormatterType + ".Separator"); }
            set { SetProperty(this.FormatterType + ".Separator", value); }
        }

        public string TimeAtLeft
        {
            get { return GetProperty(this.FormatterType + ".TimeAtLeft"); }
            set { SetProperty(this.FormatterType + ".TimeAtLeft", value); }
        }
    }


    public class PropertyOutputFormatterPercentage : PropertyOutputFormatterBase
    {
        public PropertyOutputFormatterPercentage(PropertyOutputFormatterBase item)
            : base("PERCENTAGE", item)
        {
        }

        public string CountOfDecimals
        {
            get { return GetProperty(this.FormatterType + ".CountOfDecimals"); }
            set { SetProperty(this.FormatterType + ".CountOfDecimals", value); }
        }

        public string DecimalSeparatorCharType
        {
            get { return GetProperty(this.FormatterType + ".DecimalSeparatorCharType"); }
            set { SetProperty(this.FormatterType + ".DecimalSeparatorCharType", value); }
        }

        public string EmptyStringIfZero
        {
            get { return GetProperty(this.FormatterType + ".EmptyStringIfZero"); }
            set { SetProperty(this.FormatterType + ".EmptyStringIfZero", value); }
        }

        public string ForceZeroBeforeDecimalSeparator
        {
            get { return GetProperty(this.FormatterType + ".ForceZeroBeforeDecimalSeparator"); }
            set { SetProperty(this.FormatterType + ".ForceZeroBeforeDecimalSeparator", value); }
        }

        public string NegativeFormatType
        {
            get { return GetProperty(this.FormatterType + ".NegativeFormatType"); }
            set { SetProperty(this.FormatterType + ".NegativeFormatType", value); }
        }

        public string ThousandsSeparatorCharType
        {
            get { return GetProperty(this.FormatterType + ".ThousandsSeparatorCharType"); }
            set { SetProperty(this.FormatterType + ".ThousandsSeparatorCharType", value); }
        }
    }

    /// <summary>
    /// Degree formatter with code "DEGREE", adding input type and empty-part handling to the
    /// numeric settings.
    /// </summary>
    public class PropertyOutputFormatterDegree : PropertyOutputFormatterBase
    {
        public PropertyOutputFormatterDegree(PropertyOutputFormatterBase item)
            : base("DEGREE", item)
        {
        }

        public string CountOfDecimals
        {
            get { return GetProperty(this.FormatterType + ".CountOfDecimals"); }
            set { SetProperty(this.FormatterType + ".CountOfDecimals", value); }
        }

        public string DecimalSeparatorCharType
        {
            get { return GetProperty(this.FormatterType + ".DecimalSeparatorCharType"); }
            set { SetProperty(this.FormatterType + ".DecimalSeparatorCharType", value); }
        }

        public string EmptyStringIfZero
        {
            get { return GetProperty(this.FormatterType + ".EmptyStringIfZero"); }
            set { SetProperty(this.FormatterType + ".EmptyStringIfZero", value); }
        }

        public string FormatType
        {
            get { return GetProperty(this.FormatterType + ".FormatType"); }
            set { SetProperty(this.FormatterType + ".FormatType", value); }
        }

        public string InputDataType
        {
            get { return GetProperty(this.FormatterType + ".InputDataType"); }
            set { SetProperty(this.FormatterType + ".InputDataType", value); }
        }

        public string OmitEmptyParts
        {
            get { return GetProperty(this.FormatterType + ".OmitEmptyParts"); }
            set { SetProperty(this.FormatterType + ".OmitEmptyParts", value); }
        }
    }

    /// <summary>
    /// Date-difference formatter; its code is "DATEDIFF", so its only key is "DATEDIFF.FormatType".
    /// </summary>
    public class PropertyOutputFormatterDateTimeDiff : PropertyOutputFormatterBase
    {
        public PropertyOutputFormatterDateTimeDiff(PropertyOutputFormatterBase item)
            : base("DATEDIFF", item)
        {
        }
        public string FormatType
        {
            get { return GetProperty(this.FormatterType + ".FormatType"); }
            set { SetProperty(this.FormatterType + ".FormatType", value); }
        }
    }

    /// <summary>
    /// Bookmark settings: nesting level and text.
    /// </summary>
    public class PropertyBookmark : DomItem
    {
        internal PropertyBookmark(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Level
        {
            get { return GetProperty("Level"); }
            set { SetProperty("Level", value); }
        }

        public string Text
        {
            get { return GetProperty("Text"); }
            set { SetProperty("Text", value); }
        }
    }

    /// <summary>
    /// Field wrapping settings: line, force and flow control, all as strings.
    /// </summary>
    public class PropertyFieldWrapping : DomItem
    {
        internal PropertyFieldWrapping(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Line
        {
            get { return GetProperty("Line"); }
            set { SetProperty("Line", value); }
        }

        public string Force
        {
            get { return GetProperty("Force"); }
            set { SetProperty("Force", value); }
        }

        public string FlowControl
        {
            get { return GetProperty("FlowControl"); }
            set { SetProperty("FlowControl", value); }
        }
    }

    /// <summary>
    /// Default column count and spacing.
    /// </summary>
    public class PropertyDefaultColumns : DomItem
    {
        internal PropertyDefaultColumns(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Count
        {
            get { return GetProperty("Count"); }
            set { SetProperty("Count", value); }
        }

        public string Distance
        {
            get { return GetProperty("Distance"); }
            set { SetProperty("Distance", value); }
        }
    }

    /// <summary>
    /// Column count, spacing and break behaviour; the two break keys are handled with different
    /// tolerance.
    /// </summary>
    public class PropertyColumns : DomItem
    {
        internal PropertyColumns(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Count
        {
            get { return GetProperty("Count"); }
            set { SetProperty("Count", value); }
        }

        public string Distance
        {
            get { return GetProperty("Distance"); }
            set { SetProperty("Distance", value); }
        }

        public string ColumnBreakCondition
        {
            get
            {
                try
                {
                    // Reading on a node without the key gives an empty string.
                    return GetProperty("ColumnBreakCondition");
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return string.Empty;
                }
            }
            // Unlike the getter, the setter catches nothing, so writing to a node without the key
            // throws.
            set { SetProperty("ColumnBreakCondition", value); }
        }

        public string ColumnBreakBefore
        {
            get 
            {
                try
                {
                    return GetProperty("ColumnBreakBefore");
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
                    // Here writes to a missing key are swallowed, unlike ColumnBreakCondition.
                    SetProperty("ColumnBreakBefore", value); 
                }
                catch (LL_UnknownProperty_Exception)
                {
                    
                }
            }
        }
    }

    /// <summary>
    /// Picture display options: original size, alignment and isotropic scaling.
    /// </summary>
    public class PropertyDisplay : DomItem
    {
        internal PropertyDisplay(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string OriginalSize
        {
            get { return GetProperty("OriginalSize"); }
            set { SetProperty("OriginalSize", value); }
        }

        public string Alignment
        {
            get { return GetProperty("Alignment"); }
            set { SetProperty("Alignment", value); }
        }

        public string Isotropic
        {
            get { return GetProperty("Isotropic"); }
            set { SetProperty("Isotropic", value); }
        }
    }

    /// <summary>
    /// Background settings; Filling, Frame and Shadow each return a new wrapper on every read, with
    /// no null handling for missing objects.
    /// </summary>
    public class PropertyBackground : DomItem
    {
        internal PropertyBackground(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Visible
        {
            get { return GetProperty("Visible"); }
            set { SetProperty("Visible", value); }
        }

        public PropertyFillingWithBitmap Filling
        {
            get { return new PropertyFillingWithBitmap(GetObject("Filling", true));  }
        }

        public PropertyRectangleFrame Frame
        {
            get { return new PropertyRectangleFrame(GetObject("Frame", true)); }
        }

        public string Rounding
        {
            get { return GetProperty("Rounding"); }
            set { SetProperty("Rounding", value); }
        }

        public PropertyShadow Shadow
        {
            get { return new PropertyShadow(GetObject("Shadow", true));  }
        }
    }

    /// <summary>
    /// Chart title: text, font and the formatter applied to it.
    /// </summary>
    public class PropertyChartTitle : DomItem
    {
        internal PropertyChartTitle(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Specifies the title of a chart.
        /// </summary>
        public string Contents
        {
            get { return GetProperty("Contents"); }
            set { SetProperty("Contents", value); }
        }

        public PropertyFontExt Font
        {
            get { return new PropertyFontExt(GetObject("Font", true));  }
        }

        public PropertyOutputFormatterBase OutputFormatter
        {
            // The one-argument base constructor leaves FormatterType untouched, and
            // SafeFormatterCast then returns whichever wrapper it produces for that node.
            get { return Helper.SafeFormatterCast( new PropertyOutputFormatterBase(GetObject("OutputFormatter", true)));  }
        }
    }

}
