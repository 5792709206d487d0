namespace evrilix.ListLabel19.Dom
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.CodeDom;
    using System.Drawing;
    using System.Drawing.Printing;

    /// <summary>
    /// A region in a list.
    /// </summary>
    public class Region : DomItem
    {
        /// <summary>
        /// This wraps an item that already exists and shares its handle. The public constructors
        /// instead start with IntPtr.Zero and get a real handle only in Initialize.
        /// </summary>
        internal Region(DomItem item) : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Region" /> class at an end of the given collection, and initializes it with standard values.
        /// </summary>
        /// <param name="regionCollection">The region collection.</param>
        /// <param name="index">Index of the new element.</param>
        protected void Initialize(CollectionRegions regionCollection, int index)
        {
            // Any index at or past the end is clamped to Count, so the new region is appended
            // after the current last region. With 3 regions, index 3 stays 3 and the new region
            // lands at position 3. The public constructor without an index passes Count, so it
            // always takes this path. With an empty collection the index becomes 0.
            if (index >= regionCollection.Count)
                index = regionCollection.Count;

            // The native item is created first so this wrapper can take over its handle and
            // parent. Only then is the wrapper inserted into the managed list, at the same index,
            // which keeps the managed order matching the native order.
            DomItem newRegion = regionCollection.NewItem(index, "");
            domHandle = newRegion.Handle;
            internalParentComponent = newRegion.Parent;

            regionCollection.Insert(index, this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Region" /> class using the provided collection, and initializes it with standard values.
        /// </summary>
        /// <param name="regionCollection">The region collection.</param>
        public Region(CollectionRegions regionCollection) : base(regionCollection.DomItem.Parent, IntPtr.Zero)
        {
            Initialize(regionCollection, regionCollection.Count);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Region" /> class using the provided collection and index, and initializes it with standard values.
        /// </summary>
        /// <param name="regionCollection">The region collection.</param>
        /// <param name="index">Index of the new element.</param>
        public Region(CollectionRegions regionCollection, int index) : base(regionCollection.DomItem.Parent, IntPtr.Zero)
        {
            Initialize(regionCollection, index);
        }

        /// <summary>
        /// Control value for collated printing.
        /// </summary>
        /// <value>The collate value.</value>
        public string Collate
        {
            get { return GetProperty("Collate"); }
            set { SetProperty("Collate", value); }
        }

        /// <summary>
        /// Defines the condition for the Region. The region is used if the expression evaluates to true.
        /// </summary>
        /// <value>Condition expression.</value>
        public string Condition
        {
            // Regions that lack this property report an empty string instead of throwing.
            get
            {
                try { return GetProperty("Condition"); }
                catch (LL_UnknownProperty_Exception) { return String.Empty; }
            }

            // Both unknown-property and expression errors are swallowed, so an invalid condition
            // or a region without the property leaves the value unchanged and the caller gets no
            // error.
            set
            {
                try { SetProperty("Condition", value); }
                catch (LL_UnknownProperty_Exception) { }
                catch (LL_Expression_Exception) { }
            }
        }

        /// <summary>
        /// Number of copies printed.
        /// </summary>
        /// <value>Number of copies printed.</value>
        public string Copies
        {
            get { return GetProperty("Copies"); }
            set { SetProperty("Copies", value); }
        }

        /// <summary>
        /// Settings for the printer device like name and devmode structure.
        /// </summary>
        /// <value>Settings for the printer device like name and devmode structure.</value>
        public PropertyDevice Device
        {
            // Each read builds a new wrapper over the native Device object, so two reads give two
            // distinct wrapper instances.
            get { return new PropertyDevice(GetObject("Device", true)); }
        }

        /// <summary>
        /// This always returns false in this class.
        /// </summary>
        internal static bool IsStandardRegion
        {
            get { return false; }
        }

        /// <summary>
        /// Selects the duplex support given a device supporting duplex printing.
        /// </summary>
        /// <value>The duplex printing value.</value>
        public string Duplex
        {
            get { return GetProperty("Duplex"); }
            set { SetProperty("Duplex", value); }
        }

        /// <summary>
        /// Behavior if pages are split due to the paper size/orientation.
        /// </summary>
        /// <value>FitPage Property for pages.</value>
        public string FitPage
        {
            get { return GetProperty("FitPage"); }
            set { SetProperty("FitPage", value); }
        }

        /// <summary>
        /// Forces the paper format if it is available in the configured printer.
        /// </summary>
        /// <value>Paper format.</value>
        public string ForcePaperFormat
        {
            get { return GetProperty("ForcePaperFormat"); }
            set { SetProperty("ForcePaperFormat", value); }
        }

        /// <summary>
        /// The layout of the elements in the region, defines the bounding rectangle. This property is not available in standard regions.
        /// </summary>
        /// <value>Layout of the region.</value>
        public PropertyLayout Layout
        {
            // Returns null both when the property is absent and when asking for it throws
            // unknown-property, so callers must check for null before using the layout.
            get
            {
                try
                {
                    if (PropertyExists("Layout"))
                        return new PropertyLayout(GetObject("Layout", true));
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return null;
                }

                return null;
            }
        }

        /// <summary>
        /// Region name, e.g. "Page header" in standard view or "Region 1" in section view etc. Read-only in standard regions.
        /// </summary>
        /// <value>Region name.</value>
        public string Name
        {
            // Name can be missing or read-only on some regions. Reads then give an empty string,
            // and writes are silently ignored.
            get
            {
                try { return (string)GetProperty("Name"); }
                catch (LL_UnknownProperty_Exception) { return String.Empty; }
            }

            set
            {
                try { SetProperty("Name", value); }
                catch (LL_UnknownProperty_Exception) { }
            }
        }

        /// <summary>
        /// The paper format, e.g. A4. This property is the usual combination of PhysicalPageWidth, PhysicalPageHeight, Orientation etc.
        /// </summary>
        /// <value>Paper properties.</value>
        public PropertyPaper Paper
        {
            // As with Device, every read builds a new PropertyPaper wrapper.
            get { return new PropertyPaper(GetObject("Paper", true)); }
        }

        /// <summary>
        /// Sets the printer settings.
        /// </summary>
        /// <param name="printerSettings">The printer settings.</param>
        public void Set(PrinterSettings printerSettings)
        {
            Set(printerSettings, null);
        }

        /// <summary>
        /// Sets the printer settings.
        /// </summary>
        /// <param name="printerSettings">The printer settings.</param>
        /// <param name="pageSettings">The page settings.</param>
        public void Set(PrinterSettings printerSettings, PageSettings pageSettings)
        {
            // GetHdevmode hands back a movable global memory block that this method owns. The
            // steps must run in this order: lock it to get a pointer, read its bytes, unlock it,
            // then free it. If the block is freed before it is read, the DEVMODE data is lost. If
            // it is never freed, the block leaks on every call.
            IntPtr hdev;

            // When page settings are given, the DEVMODE reflects that page's paper, orientation
            // and tray. Otherwise it reflects the printer's defaults.
            if (pageSettings != null)
                hdev = printerSettings.GetHdevmode(pageSettings);
            else
                hdev = printerSettings.GetHdevmode();

            // The printer name is stored inside single quotes, so "Printer A" becomes "'Printer
            // A'". The Device getter builds a new wrapper each time it is read, so this line and
            // the Devmode line each work through their own wrapper over the same native object.
            Device.Name = "'" + printerSettings.PrinterName + "'";

            // The pointer is only valid while the block is locked, so the conversion has to finish
            // before GlobalUnlock. GlobalSize gives the block's full byte length, and that length
            // is passed as the BLOB size, so the whole DEVMODE is stored, including any
            // driver-specific bytes that follow the public part.
            IntPtr ptr = NativeMethods.GlobalLock(hdev);
            Device.Devmode = LlCore.LlConvertBLOBToString(ptr, (int)NativeMethods.GlobalSize(hdev), true);
            NativeMethods.GlobalUnlock(hdev);
            NativeMethods.GlobalFree(hdev);
        }

        /// <summary>
        /// For printers supporting multiple tray support this defines which tray should be chosen.
        /// </summary>
        /// <value>Paper tray number.</value>
        public string SourceTray
        {
            get { return GetProperty("SourceTray"); }
            set { SetProperty("SourceTray", value); }
        }

        /// <summary>
        /// Printer tray to retrieve the paper from.
        /// </summary>
        /// <value>Printer tray number.</value>
        public string UsePhysicalPaper
        {
            get { return GetProperty("UsePhysicalPaper"); }
            set { SetProperty("UsePhysicalPaper", value); }
        }

        /// <summary>
        /// If the multi processing feature is used ("extended loop", clone sections etc.), this property defines if the invisible clone section regions should be visible in the print preview.
        /// </summary>
        /// <value>Shows the clone sections in print preview.</value>
        public string ShowInPrintDialog
        {
            // Unknown-property errors are swallowed in both directions, the same way as for Name.
            get
            {
                try { return GetProperty("ShowInPrintDialog"); }
                catch (LL_UnknownProperty_Exception) { return String.Empty; }
            }

            set
            {
                try { SetProperty("ShowInPrintDialog", value); }
                catch (LL_UnknownProperty_Exception) { }
            }
        }
    }

    /// <summary>
    /// A drill down definition.
    /// </summary>
    public class DrillDownLink : DomItem
    {
        internal DrillDownLink(DomItem item) : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DrillDownLink" /> class using the provided collection and index. Adds the newly created instance to the provided collection.
        /// </summary>
        /// <param name="drillDownLinkCollection">The drill down link collection.</param>
        /// <param name="index">Index of the new item.</param>
        protected void Initialize(CollectionDrillDownLinks drillDownLinkCollection, int index)
        {
            // Unlike Region.Initialize, the index is passed through unchanged, so a value of Count
            // appends the link at the end.
            DomItem newDdl = drillDownLinkCollection.NewItem(index, "");
            domHandle = newDdl.Handle;
            internalParentComponent = newDdl.Parent;
            drillDownLinkCollection.Insert(index, this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DrillDownLink" /> class using the provided collection. Adds the newly created instance to the provided collection.
        /// </summary>
        /// <param name="drillDownLinkCollection">The drill down link collection.</param>
        public DrillDownLink(CollectionDrillDownLinks drillDownLinkCollection) : base(drillDownLinkCollection.DomItem.Parent, IntPtr.Zero)
        {
            Initialize(drillDownLinkCollection, drillDownLinkCollection.Count);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DrillDownLink" /> class using the provided collection and index. Adds the newly created instance to the provided collection.
        /// </summary>
        /// <param name="drillDownLinkCollection">The drill down link collection.</param>
        /// <param name="index">Index of the new item.</param>
        public DrillDownLink(CollectionDrillDownLinks drillDownLinkCollection, int index) : base(drillDownLinkCollection.DomItem.Parent, IntPtr.Zero)
        {
            Initialize(drillDownLinkCollection, index);
        }

        /// <summary>
        /// The text displayed for the drill down entry in the list's context menu.
        /// </summary>
        /// <value>The drill down menu text.</value>
        public string MenuText
        {
            get { return GetProperty("MenuText"); }
            set { SetProperty("MenuText", value); }
        }

        /// <summary>
        /// Field name of the parent table, this field is used for the drill down link's relation.
        /// </summary>
        /// <value>The field name.</value>
        public string ParentKeyField
        {
            get { return GetProperty("ParentKeyField"); }
            set { SetProperty("ParentKeyField", value); }
        }

        /// <summary>
        /// Table id of the parent table.
        /// </summary>
        /// <value>The table id.</value>
        public string ParentTableId
        {
            get { return GetProperty("ParentTableID"); }
            set { SetProperty("ParentTableID", value); }
        }

        /// <summary>
        /// Project file name, this list is started from the drill down link.
        /// </summary>
        /// <value>The project file name.</value>
        public string ProjectFileName
        {
            get { return GetProperty("ProjectFileName"); }
            set { SetProperty("ProjectFileName", value); }
        }

        /// <summary>
        /// If appropriate the relation ID used links a parent table with its child tables with a previously defined relation.
        /// </summary>
        /// <value>The relation id.</value>
        public string RelationId
        {
            get { return GetProperty("RelationID"); }
            set { SetProperty("RelationID", value); }
        }

        /// <summary>
        /// Field name of the child table, this field is used for the drill down link's relation.
        /// </summary>
        /// <value>The child key field name.</value>
        public string ChildKeyField
        {
            get { return GetProperty("ChildKeyField"); }
            set { SetProperty("ChildKeyField", value); }
        }

        /// <summary>
        /// Table id of the child table.
        /// </summary>
        /// <value>The table id.</value>
        public string ChildTableId
        {
            get { return GetProperty("ChildTableID"); }
            set { SetProperty("ChildTableID", value); }
        }
    }

    /// <summary>
	/// Color range in a crosstab.
	/// </summary>
    public class ColorRangeItem : DomItem
    {
        internal ColorRangeItem(DomItem item) : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorRangeItem" /> class using the provided collection and index. Adds the newly created instance to the provided collection.
        /// </summary>
        /// <param name="colorRangeCollection">The color range collection.</param>
        /// <param name="index">The index.</param>
        protected void Initialize(CollectionColorRangeItems colorRangeCollection, int index)
        {
            // The native range is created before this wrapper takes its handle and is inserted at
            // the same index, which keeps both lists in the same order.
            DomItem newColorRange = colorRangeCollection.NewItem(index, "");
            domHandle = newColorRange.Handle;
            internalParentComponent = newColorRange.Parent;
            colorRangeCollection.Insert(index, this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorRangeItem" /> class using the provided collection. Adds the newly created instance to the provided collection.
        /// </summary>
        /// <param name="colorRangeCollection">The color range collection.</param>
        public ColorRangeItem(CollectionColorRangeItems colorRangeCollection) : base(colorRangeCollection.DomItem.Parent, IntPtr.Zero)
        {
            Initialize(colorRangeCollection, colorRangeCollection.Count);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorRangeItem" /> class using the provided collection and index. Adds the newly created instance to the provided collection.
        /// </summary>
        /// <param name="colorRangeCollection">The color range collection.</param>
        /// <param name="index">Index of the new item.</param>
        public ColorRangeItem(CollectionColorRangeItems colorRangeCollection, int index) : base(colorRangeCollection.DomItem.Parent, IntPtr.Zero)
        {
            Initialize(colorRangeCollection, index);
        }

        /// <summary>
        /// Lower limit for the filling.
        /// </summary>
        /// <value>The minimum value.</value>
        public string Min
        {
            get { return GetProperty("Min"); }
            set { SetProperty("Min", value); }
        }

        /// <summary>
        /// Upper limit for the filling.
        /// </summary>
        /// <value>The maximum value.</value>
        public string Max
        {
            get { return GetProperty("Max"); }
            set { SetProperty("Max", value); }
        }

        /// <summary>
        /// Filling for the range.
        /// </summary>
        /// <value>The filling properties.</value>
        public PropertyFillingWithBitmap Filling
        {
            // Every read builds a new filling wrapper over the native Filling object.
            get { return new PropertyFillingWithBitmap(GetObject("Filling", true)); }
        }
    }

    /// <summary>
	/// IconRange in a crosstab.
	/// </summary>
    public class IconRangeItem : DomItem
    {
        internal IconRangeItem(DomItem item) : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IconRangeItem" /> class using the provided collection and index. Adds the newly created instance to the provided collection.
        /// </summary>
        /// <param name="iconRangeCollection">The icon range collection.</param>
        /// <param name="index">Index of the new item.</param>
        protected void Initialize(CollectionIconRangeItems iconRangeCollection, int index)
        {
            // The same order as for colour ranges: the native item first, then the handle, then
            // the managed insert at the same index.
            DomItem newIconRange = iconRangeCollection.NewItem(index, "");
            domHandle = newIconRange.Handle;
            internalParentComponent = newIconRange.Parent;
            iconRangeCollection.Insert(index, this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IconRangeItem" /> class using the provided collection. Adds the newly created instance to the provided collection.
        /// </summary>
        /// <param name="iconRangeCollection">The icon range collection.</param>
        public IconRangeItem(CollectionIconRangeItems iconRangeCollection) : base(iconRangeCollection.DomItem.Parent, IntPtr.Zero)
        {
            Initialize(iconRangeCollection, iconRangeCollection.Count);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IconRangeItem" /> class using the provided collection and index. Adds the newly created instance to the provided collection.
        /// </summary>
        /// <param name="iconRangeCollection">The icon range collection.</param>
        /// <param name="index">Index of the new item.</param>
        public IconRangeItem(CollectionIconRangeItems iconRangeCollection, int index) : base(iconRangeCollection.DomItem.Parent, IntPtr.Zero)
        {
            Initialize(iconRangeCollection, index);
        }

        /// <summary>
        /// Lower limit for the icon.
        /// </summary>
        /// <value>The minimum value.</value>
        public string Min
        {
            get { return GetProperty("Min"); }
            set { SetProperty("Min", value); }
        }

        /// <summary>
        /// Upper limit for the icon.
        /// </summary>
        /// <value>The maximum value.</value>
        public string Max
        {
            get { return GetProperty("Max"); }
            set { SetProperty("Max", value); }
        }

        /// <summary>
        /// The icon for the range.
        /// </summary>
        /// <value>The icon index.</value>
        public string Index
        {
            get { return GetProperty("Index"); }
            set { SetProperty("Index", value); }
        }
    }

    /// <summary>
    /// Collection of RulerGuides.
    /// </summary>
    public class CollectionRulerGuides : DomCollectionBase
    {
        internal CollectionRulerGuides(DomItem item) : base(item)
        {
        }

        /// <summary>
        /// The list is cleared and rebuilt in native order, so wrappers taken from it earlier are
        /// no longer members of the list.
        /// </summary>
        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;
            for (int i = 0; i < iCount; ++i)
            {
                RulerGuide regionTemp = new RulerGuide(this.DomItem[i]);
                Insert(i, regionTemp);
            }
        }

        /// <summary>
        /// Returns the member at the selected index position.
        /// </summary>
        /// <param name="index">The zero-based index into the collection.</param>
        /// <returns>The ruler guide at the selected index.</returns>
        public RulerGuide this[int index]
        {
            // This indexer has no explicit bounds check of its own and relies on the underlying
            // List.
            get { return (RulerGuide)List[index]; }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the list of ruler guides.
        /// </summary>
        /// <returns>An enumerator that can iterate through the list of ruler guides.</returns>
        public CollectionEnumerator<RulerGuide> GetEnumerator()
        {
            return new CollectionEnumerator<RulerGuide>(this);
        }
    }

    /// <summary>
    /// Collection of signal items. Returned by <see cref="CollectionSubItemBases" /> or <see cref="TableLineDetailBase" />.
    /// </summary>
    public class CollectionSignalItems : DomCollectionBase
    {
        internal CollectionSignalItems(DomItem item) : base(item)
        {
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;
            for (int i = 0; i < iCount; ++i)
            {
                SignalItem objTemp = new SignalItem(this.DomItem[i]);
                Insert(i, objTemp);
            }
        }

        /// <summary>
        /// Returns the member at the selected index position.
        /// </summary>
        /// <param name="index">The zero-based index into the collection.</param>
        /// <returns>The signal item at the selected index.</returns>
        public SignalItem this[int index]
        {
            get
            {
                // Only the upper bound is checked here, and an index past the end throws
                // IndexOutOfRangeException. Negative indices reach List unchanged.
                if (index > List.Count - 1)
                    throw (new IndexOutOfRangeException());

                return (SignalItem)List[index];
            }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the list of signal items.
        /// </summary>
        /// <returns>An enumerator that can iterate through the list of signal items.</returns>
        public CollectionEnumerator<SignalItem> GetEnumerator()
        {
            return new CollectionEnumerator<SignalItem>(this);
        }
    }

    /// <summary>
    /// Collection of text items, returned by <see cref="PageHeaderPlus" />, <see cref="PageFooterPlus" />.
    /// </summary>
    /// <remarks>
    /// The items order in the collection is the z-order, and thus irregular (considering the y value). To find an object with a specific name, use the [] operator with the name parameter.
    /// </remarks>
    public class CollectionTextItems : DomCollectionBase
    {
        internal CollectionTextItems(DomItem item) : base(item)
        {
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;
            for (int i = 0; i < iCount; ++i)
            {
                TextItem objTemp = new TextItem(this.DomItem[i]);
                Insert(i, objTemp);
            }
        }

        /// <summary>
        /// Returns the member at the selected index position.
        /// </summary>
        /// <param name="index">The zero-based index into the collection.</param>
        /// <returns>The text item at the selected index.</returns>
        public TextItem this[int index]
        {
            get
            {
                if (index > List.Count - 1)
                    throw (new IndexOutOfRangeException());

                return (TextItem)List[index];
            }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the list of text items.
        /// </summary>
        /// <returns>An enumerator that can iterate through the list of text items.</returns>
        public CollectionEnumerator<TextItem> GetEnumerator()
        {
            return new CollectionEnumerator<TextItem>(this);
        }
    }

    /// <summary>
    /// Collection of user variables, returned by <see cref="List.Variables" /> property and the <see cref="IntroPlus" /> and <see cref="EndPlus" /> property of a list. Use <see cref="DomCollectionBase.AddNew()" /> to add a new variable.
    /// </summary>
    /// <remarks>
    /// To find an element with a specific name, use the [] operator with the variable name as a parameter (case-sensitive)
    /// </remarks>
    public class CollectionUserVariables : DomCollectionBase
    {
        internal CollectionUserVariables(DomItem item) : base(item)
        {
            // This is set in the constructor, before any list is built from native data.
            this.HasDifferentSorting = true;
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;
            for (int i = 0; i < iCount; ++i)
            {
                UserVariable objTemp = new UserVariable(this.DomItem[i]);
                Insert(i, objTemp);
            }
        }

        /// <summary>
        /// Returns the member at the selected index position.
        /// </summary>
        /// <param name="index">The zero-based index into the collection.</param>
        /// <returns>The user variable at the selected index.</returns>
        public UserVariable this[int index]
        {
            get
            {
                if (index > List.Count - 1)
                    throw (new IndexOutOfRangeException());

                return (UserVariable)List[index];
            }
        }

        /// <summary>
        /// Returns a user variable by its name.
        /// </summary>
        /// <param name="variableName">Name of the variable.</param>
        /// <returns>The item with the specified name, or null if there is no item with that name.</returns>
        protected UserVariable GetVariable(string variableName)
        {
            // This is a linear search that returns the first match. The comparison is ordinal and
            // case-sensitive, and null means no variable has that name.
            foreach (UserVariable objTemp in this)
            {
                if (objTemp.Name == variableName)
                    return objTemp;
            }

            return null;
        }

        /// <summary>
        /// Returns a user variable by its name, identical with <see cref="GetVariable(string)" />.
        /// </summary>
        /// <param name="variableName">Name of the variable.</param>
        /// <returns>The item with the specified name, or null if there is no item with that name.</returns>
        public UserVariable this[string variableName]
        {
            get { return GetVariable(variableName); }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the list of user variables.
        /// </summary>
        /// <returns>An enumerator that can iterate through the list of user variables.</returns>
        public CollectionEnumerator<UserVariable> GetEnumerator()
        {
            return new CollectionEnumerator<UserVariable>(this);
        }

        /// <summary>
		/// Adds a new variable.
		/// </summary>
        /// <returns>The new user variable.</returns>
        public UserVariable AddNew()
        {
            // The UserVariable constructor takes this collection, so the new variable is created
            // through the collection.
            return new UserVariable(this);
        }
    }

    /// <summary>
    /// Collection of sum variables, returned by <see cref="List.SumVariables" /> property and the <see cref="IntroPlus" /> and <see cref="EndPlus" /> property of a list. Use <see cref="DomCollectionBase.AddNew()" /> to add a new variable.
    /// </summary>
    /// <remarks>Note that they do not have a unique name in the list, e.g. in the section designer "Sum{0}".</remarks>
    public class CollectionSumVariables : DomCollectionBase
    {
        internal CollectionSumVariables(DomItem item) : base(item)
        {
            this.HasDifferentSorting = true;
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;
            for (int i = 0; i < iCount; ++i)
            {
                SumVariable objTemp = new SumVariable(this.DomItem[i]);
                Insert(i, objTemp);
            }
        }

        /// <summary>
        /// Returns the member at the selected index position.
        /// </summary>
        /// <param name="index">The zero-based index into the collection.</param>
        /// <returns>The sum variable at the selected index.</returns>
        public SumVariable this[int index]
        {
            get
            {
                if (index > List.Count - 1)
                    throw (new IndexOutOfRangeException());

                return (SumVariable)List[index];
            }
        }

        /// <summary>
        /// Returns a sum variable by its name.
        /// </summary>
        /// <param name="variableName">Name of the variable.</param>
        /// <returns>The item with the specified name, or null if there is no item with that name.</returns>
        protected SumVariable GetVariable(string variableName)
        {
            // Sum variable names need not be unique, so this returns only the first match.
            foreach (SumVariable objTemp in this)
            {
                if (objTemp.Name == variableName)
                    return objTemp;
            }

            return null;
        }

        /// <summary>
        /// Returns a sum variable by its name, identical with <see cref="GetVariable(string)" />.
        /// </summary>
        /// <param name="variableName">Name of the variable.</param>
        /// <returns>The item with the specified name, or null if there is no item with that name.</returns>
        public SumVariable this[string variableName]
        {
            get { return GetVariable(variableName); }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the list of sum variables.
        /// </summary>
        /// <returns>An enumerator that can iterate through the list of sum variables.</returns>
        public CollectionEnumerator<SumVariable> GetEnumerator()
        {
            return new CollectionEnumerator<SumVariable>(this);
        }

        /// <summary>
        /// Adds a new variable.
        /// </summary>
        /// <returns>The new sum variable.</returns>
        public SumVariable AddNew()
        {
            // The SumVariable constructor takes this collection, so the new variable is created
            // through the collection.
            return new SumVariable(this);
        }
    }

    /// <summary>
    /// Collection of paragraphs. Use <see cref="DomCollectionBase.AddNew()" /> to add a new paragraph.
    /// </summary>
    public class CollectionParagraphs : DomCollectionBase
    {
        internal CollectionParagraphs(DomItem item) : base(item)
        {
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;
            for (int i = 0; i < iCount; ++i)
            {
                Paragraph objTemp = new Paragraph(this.DomItem[i]);
                Insert(i, objTemp);
            }
        }

        /// <summary>
        /// Returns the member at the selected index position.
        /// </summary>
        /// <param name="index">The zero-based index into the collection.</param>
        /// <returns>The paragraph at the selected index.</returns>
        public Paragraph this[int index]
        {
            get
            {
                if (index > List.Count - 1)
                    throw (new IndexOutOfRangeException());

                return (Paragraph)List[index];
            }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the list of paragraphs.
        /// </summary>
        /// <returns>An enumerator that can iterate through the list of paragraphs.</returns>
        public CollectionEnumerator<Paragraph> GetEnumerator()
        {
            return new CollectionEnumerator<Paragraph>(this);
        }

        /// <summary>
        /// Adds a new paragraph.
        /// </summary>
        /// <returns>The new paragraph.</returns>
        public Paragraph AddNew()
        {
            return new Paragraph(this);
        }
    }

    /// <summary>
    /// Collection of object base types, accessible via a <see cref="CollectionObjectBases" /> property, e.g. <c>PageHeaderPlus.Objects</c>.
    /// </summary>
	public class CollectionObjectBases : DomCollectionBase
    {
        internal CollectionObjectBases(DomItem item) : base(item){}

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;

            for (int i = 0; i < iCount; ++i)
            {
                // This generic wrapper is built only to read ObjectType and the related type
                // properties. Each case then builds a typed wrapper on the same DomItem.
                // Unrecognised types fall back to a fresh ObjectBase.
                ObjectBase objTemp = new ObjectBase(String.Empty, this.DomItem[i]);

                switch (objTemp.ObjectType)
                {
                    case "Line": objTemp = new ObjectLine(this.DomItem[i]); break;
                    case "Rectangle": objTemp = new ObjectRectangle(this.DomItem[i]); break;
                    case "Ellipse": objTemp = new ObjectEllipse(this.DomItem[i]); break;
                    case "Drawing": objTemp = new ObjectDrawing(this.DomItem[i]); break;
                    case "Text": objTemp = new ObjectText(this.DomItem[i]); break;
                    case "Template": objTemp = new ObjectTemplate(this.DomItem[i]); break;
                    case "Barcode": objTemp = new ObjectBarcode(this.DomItem[i]); break;
                    case "RTFText": objTemp = new ObjectRtf(this.DomItem[i]); break;

                    case "Input":
                        // The input subtype comes from InputObjectType, where "0" through "3"
                        // select edit, checkbox, combobox or button. Any other value leaves the
                        // generic ObjectBase built above in place.
                        switch (objTemp.GetProperty("InputObjectType"))
                        {
                            case "0": objTemp = new ObjectInputEdit(this.DomItem[i]); break;
                            case "1": objTemp = new ObjectInputCheckbox(this.DomItem[i]); break;
                            case "2": objTemp = new ObjectInputCombobox(this.DomItem[i]); break;
                            case "3": objTemp = new ObjectInputButton(this.DomItem[i]); break;
                        }
                        break;

                    case "LLX":
                        switch (objTemp.ObjectTypeLLX)
                        {
                            case "LlHTMLObject": objTemp = new ObjectHtml(this.DomItem[i]); break;
                            // OLE containers are named after the object's own Name. Every other
                            // extension is named after its LLX type.
                            case "OLECONT": objTemp = new ExtensionObject(objTemp.Name, this.DomItem[i]); break;
                            default: objTemp = new ExtensionObject(objTemp.ObjectTypeLLX, this.DomItem[i]); break;
                        }
                        break;

                    case "ReportContainer": objTemp = new ObjectReportContainer(this.DomItem[i]); break;

                    case "Crosstab": objTemp = new ObjectCrosstab(this.DomItem[i]); break;
                    case "Chart": objTemp = new ObjectChart(this.DomItem[i]); break;
                    case "Gauge": objTemp = new ObjectGauge(this.DomItem[i]); break;
                    case "PDF": objTemp = new ObjectPdf(this.DomItem[i]); break;
                    case "DataGraphic": objTemp = new ObjectDataGraphic(this.DomItem[i]); break;

                    default: objTemp = new ObjectBase(String.Empty, this.DomItem[i]); break;
                }

                Insert(i, objTemp);
            }
        }

        /// <summary>
        /// Gets an object by its name.
        /// </summary>
        /// <param name="objectName">Object name.</param>
        /// <returns>Returns the object or null if there is no object with that name.</returns>
        protected ObjectBase GetObject(string objectName)
        {
            // This returns the first object with exactly this name, compared case-sensitively. If
            // several objects share a name, the later ones cannot be reached through this lookup.
            foreach (ObjectBase objTemp in this)
            {
                if (objTemp.Name == objectName)
                    return objTemp;
            }

            return null;
        }

        /// <summary>
        /// Returns object at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The object.</returns>
        public ObjectBase this[int index]
        {
            get
            {
                if (index > List.Count - 1)
                    throw (new IndexOutOfRangeException());

                return (ObjectBase)List[index];
            }
        }

        /// <summary>
        /// Gets an object by its name, the same as <see cref="GetObject(string)" />.
        /// </summary>
        /// <param name="objectName">Object name.</param>
        /// <returns>Returns the object or null if there is no object with that name.</returns>
        public ObjectBase this[string objectName]
        {
            get { return GetObject(objectName); }
        }

        /// <summary>
        /// After the base output, a link call is emitted only when the object has a non-zero
        /// LinkId, both ids map to names in objectNames, and the linked object is found in this
        /// same collection. A link to an object outside this collection therefore produces no code.
        /// When objectNames is null, only the base output is written.
        /// </summary>
        internal override void GenerateCode(CodeMemberMethod method, string prefix, ref Hashtable objectNames)
        {
            base.GenerateCode(method, prefix, ref objectNames);

            if (objectNames != null)
            {
                foreach (ObjectBase objTemp in this)
                {
                    object objName, linkName;

                    if (objTemp.LinkId != 0)
                    {
                        objName = ListLabelCodeDomHelper.GetObjectNameFromID(ref objectNames, objTemp.Id);
                        linkName = ListLabelCodeDomHelper.GetObjectNameFromID(ref objectNames, objTemp.LinkId);
                        int iMode = GetLinkMode(objTemp.LinkId);

                        if (objName != null && linkName != null && iMode >= 0)
                            ListLabelCodeDomHelper.WriteLinkToMethod(method, objName, linkName, iMode);
                    }
                }
            }
        }

        /// <summary>
        /// Copies items from another instance.
        /// </summary>
        /// <param name="source">Instance to copy from.</param>
        public override void CopyFrom(DomCollectionBase source)
        {
            // The target is emptied and rebuilt in two passes. The first pass creates native items
            // of the source types. InitializeList then rebuilds typed wrappers from them, and the
            // second pass copies the properties. The copy pass relies on the wrappers that
            // InitializeList built, so it cannot be merged into the first pass.
            if (!Helper.ObjectsAreOfEqualType(this, source))
                throw (new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types."));

            if (Count != 0)     // remove all internal objects
                Clear();

            // indexCol only advances for items that are copied, so the new items stay dense at
            // 0..n-1. For example, with 4 source objects where the one at index 2 is filtered out,
            // targets 0, 1 and 2 receive source objects 0, 1 and 3.
            int indexCol = 0;

            for (int i = 0; i < source.Count; ++i)
            {
                ObjectBase otemp = (ObjectBase)source.GetItem(i);

                // objects with LayerId > 1000000 only exist in other modes
                if (otemp.LayerId < 1000000)
                {
                    NewItem(indexCol, otemp.InternalObjectType);
                    indexCol++;
                }
            }

            // Initialize from Datafile: needed in case there are already objects in collection.
            InitializeList();

            // This must use the same LayerId filter and the same counter as the creation pass. If
            // either changes, source objects get paired with target items of a different type.
            indexCol = 0;

            for (int i = 0; i < source.Count; ++i)
            {
                ObjectBase otemp = (ObjectBase)source.GetItem(i);

                // objects with LayerId > 1000000 only exist in other modes
                if (otemp.LayerId < 1000000)
                {
                    // GetItem returns the wrapper rebuilt by InitializeList, so its type matches
                    // the item created with InternalObjectType in the first pass.
                    DomItem objNew = GetItem(indexCol);
                    objNew.CopyFrom(otemp);
                    indexCol++;
                }
            }
        }

        /// <summary>
        /// Returns the LinkMode of the first object whose Id matches, or -1 when none does.
        /// GenerateCode treats -1 as "do not write the link".
        /// </summary>
        internal int GetLinkMode(int linkID)
        {
            int iMode = -1;

            foreach (ObjectBase objTemp in this)
            {
                if (objTemp.Id == linkID)
                {
                    iMode = objTemp.LinkMode;
                    break;
                }
            }

            return iMode;
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the list of object bases.
        /// </summary>
        /// <returns>An enumerator that can iterate through the list of object bases.</returns>
        public CollectionEnumerator<ObjectBase> GetEnumerator()
        {
            return new CollectionEnumerator<ObjectBase>(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Barcode object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectBarcode" />.</returns>
        public ObjectBarcode AddNewBarcode()
        {
            return new ObjectBarcode(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Ellipse object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectEllipse" />.</returns>
        public ObjectEllipse AddNewEllipse()
        {
            return new ObjectEllipse(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Drawing object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectDrawing" />.</returns>
        public ObjectDrawing AddNewDrawing()
        {
            return new ObjectDrawing(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Html object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectHtml" />.</returns>
        public ObjectHtml AddNewHtml()
        {
            return new ObjectHtml(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add an InputButton object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectInputButton" />.</returns>
        public ObjectInputButton AddNewInputButton()
        {
            return new ObjectInputButton(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add an InputCheckbox object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectInputCheckbox" />.</returns>
        public ObjectInputCheckbox AddNewInputCheckbox()
        {
            return new ObjectInputCheckbox(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add an InputCombobox object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectInputCombobox" />.</returns>
        public ObjectInputCombobox AddNewInputCombobox()
        {
            return new ObjectInputCombobox(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add an InputEdit object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectInputEdit" />.</returns>
        public ObjectInputEdit AddNewInputEdit()
        {
            return new ObjectInputEdit(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Line object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectLine" />.</returns>
        public ObjectLine AddNewLine()
        {
            return new ObjectLine(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Rectangle object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectRectangle" />.</returns>
        public ObjectRectangle AddNewRectangle()
        {
            return new ObjectRectangle(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a ReportContainer object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectReportContainer" />.</returns>
        public ObjectReportContainer AddNewReportContainer()
        {
            return new ObjectReportContainer(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add an Rtf object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectRtf" />.</returns>
        public ObjectRtf AddNewRtf()
        {
            return new ObjectRtf(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Text object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectText" />.</returns>
        public ObjectText AddNewText()
        {
            return new ObjectText(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Template object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectTemplate" />.</returns>
        public ObjectTemplate AddNewTemplate()
        {
            return new ObjectTemplate(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Gauge object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectGauge" />.</returns>
        public ObjectGauge AddNewGauge(LlDomGaugeType gaugeType)
        {
            // The gauge type has to be known when the object is created, so it is passed to the
            // constructor.
            return new ObjectGauge(gaugeType, this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a DataGraphic object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectDataGraphic" />.</returns>
        public ObjectDataGraphic AddNewDataGraphic()
        {
            return new ObjectDataGraphic(this);
        }

        /// <summary>
        /// Forces the usage of the SectionReport API to add a Pdf object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="ObjectPdf" />.</returns>
        public ObjectPdf AddNewPdf()
        {
            return new ObjectPdf(this);
        }
    }

    /// <summary>
	/// Collection of object base types, accessible via a <see cref="CollectionSubItemBases" /> property, e.g. <c>PageHeaderPlus.SubItems</c>.
    /// </summary>
	public class CollectionSubItemBases : DomCollectionBase
    {
        internal CollectionSubItemBases(DomItem item) : base(item){}

        /// <summary>
        /// Copies items from another instance.
        /// </summary>
        /// <param name="source">Instance to copy from.</param>
        public override void CopyFrom(DomCollectionBase source)
        {
            // The copy works like CopyFrom on object collections: create the native items, rebuild
            // the wrappers, then copy properties index by index. There is no filter here, so every
            // source item is copied.
            if (!Helper.ObjectsAreOfEqualType(this, source))
                throw (new LL_InvalidOperation_Exception("CopyFrom can only be used with equal types."));

            if (Count != 0)     // remove all internal objects
                Clear();

            for (int i = 0; i < source.Count; ++i)
            {
                DomItem sub = source.GetItem(i);
                DomItem newSub = NewItem(i, sub.InternalObjectType);
                // TableID is copied before InitializeList runs because InitializeList uses TableId
                // to choose between SubItemStaticTable and SubItemTable. Without it, a copied
                // static table would be wrapped as the wrong type.
                newSub.SetProperty("TableID", sub.GetProperty("TableID"));
            }

            // Initialize from Datafile: needed in case there are already objects in collection.
            this.InitializeList();

            for (int i = 0; i < source.Count; ++i)
            {
                DomItem objNew = GetItem(i);
                objNew.CopyFrom(source.GetItem(i));
            }
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;

            for (int i = 0; i < iCount; ++i)
            {
                // The base wrapper exists only to read ObjectType. It is then replaced by a typed
                // wrapper over the same DomItem.
                SubItemBase objTemp = new SubItemBase(String.Empty, this.DomItem[i]);
                SubItemTableBase objTable;

                switch (objTemp.ObjectType)
                {
                    case "Table":
                        objTable = new SubItemTableBase(this.DomItem[i]);

                        // A table whose TableId is "LLStaticTable" gets the static-table wrapper.
                        // Every other table id gets SubItemTable.
                        if (objTable.TableId == "LLStaticTable")
                            objTemp = new SubItemStaticTable(this.DomItem[i]);
                        else
                            objTemp = new SubItemTable(this.DomItem[i]);

                        break;

                    case "Crosstab": objTemp = new SubItemCrosstab(this.DomItem[i]); break;
                    case "Chart": objTemp = new SubItemChart(this.DomItem[i]); break;
                    case "Gantt": objTemp = new SubItemGanttChart(this.DomItem[i]); break;
                    default: objTemp = new SubItemBase(String.Empty, this.DomItem[i]); break;
                }

                Insert(i, objTemp);
            }
        }

        /// <summary>
		/// Gets a sub item.
        /// </summary>
		/// <param name="itemName">Name of the item.</param>
        /// <returns>Returns the item with the given name or null.</returns>
		private SubItemBase GetItem(string itemName)
        {
            // This returns the first sub item whose name matches exactly, or null.
            foreach (SubItemBase objTemp in this)
            {
                if (objTemp.Name == itemName)
                    return objTemp;
            }

            return null;
        }

        /// <summary>
        /// Returns object at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The object.</returns>
        public SubItemBase this[int index]
        {
            get
            {
                if (index > List.Count - 1)
                    throw (new IndexOutOfRangeException());

                return (SubItemBase)List[index];
            }
        }

        /// <summary>
        /// Gets a sub item by its name, the same as <see cref="GetItem(string)" />.
        /// </summary>
        /// <returns>The item with that name, or null if there is no item with that name.</returns>
        public SubItemBase this[string itemName]
        {
            get { return GetItem(itemName); }
        }

        /// <summary>
        /// Forces the usage of the intro/outro API to add a Table object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="SubItemTable" />.</returns>
        public SubItemTable AddNewTable()
        {
            return new SubItemTable(this);
        }

        /// <summary>
        /// Forces the usage of the intro/outro API to add a static Table object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="SubItemStaticTable" />.</returns>
        public SubItemStaticTable AddNewStaticTable()
        {
            return new SubItemStaticTable(this);
        }

        /// <summary>
        /// Forces the usage of the intro/outro API to add a Chart object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="SubItemChart" />.</returns>
        public SubItemChart AddNewChart(LlChartType type)
        {
            // The chart type has to be known when the object is created, so it is passed to the
            // constructor.
            return new SubItemChart(type, this);
        }

        /// <summary>
        /// Forces the usage of the intro/outro API to add a Crosstab object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="SubItemCrosstab" />.</returns>
        public SubItemCrosstab AddNewCrosstab()
        {
            return new SubItemCrosstab(this);
        }

        /// <summary>
        /// Forces the usage of the intro/outro API to add a Gantt chart object specifically.
        /// </summary>
        /// <returns>The newly created <see cref="SubItemGanttChart" />.</returns>
        public SubItemGanttChart AddNewGantt()
        {
            return new SubItemGanttChart(this);
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the list of sub item bases.
        /// </summary>
        /// <returns>An enumerator that can iterate through the list of sub item bases.</returns>
        public CollectionEnumerator<SubItemBase> GetEnumerator()
        {
            return new CollectionEnumerator<SubItemBase>(this);
        }
    }

    /// <summary>
    /// Collection of objects derived from <see cref="TableLineBase" />.
    /// This is the base class for all collections of table lines.
    /// </summary>
    public abstract class CollectionTableLinesBase : DomCollectionBase
    {
        internal CollectionTableLinesBase(DomItem item) : base(item)
        {
        }
    }

    /// <summary>
    /// Collection of objects derived from <see cref="TableLineBase" />, which is <see cref="TableLineData" />, <see cref="TableLineGroupHeader" />, <see cref="TableLineGroupFooter" />, <see cref="TableLineHeader" />, <see cref="TableLineFooter" />.
    /// Used internally for all types of table line collections.
    /// </summary>
    public abstract class CollectionTableLinesTBase<T> : CollectionTableLinesBase where T : TableLineBase
    {
        internal CollectionTableLinesTBase(DomItem item) : base(item)
        {
        }

        /// <summary>
		/// Returns a table line at the specified index,
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The table line object.</returns>
        public T this[int index]
        {
            get
            {
                if (index > List.Count - 1)
                    throw (new IndexOutOfRangeException());

                return (T)List[index];
            }
        }

        /// <summary>
		/// Returns a table line with the specified name (identical to <see cref="GetItem" />).
        /// </summary>
        /// <param name="itemName">Name of the item.</param>
        /// <returns>The table line object, or null if there is no object with that name.</returns>
        public T this[string itemName]
        {
            get { return GetItem(itemName); }
        }

        /// <summary>
		/// Gets a table line with the specified name.
        /// </summary>
        /// <param name="itemName">Name of the item.</param>
        /// <returns>The table line object, or null if there is no object with that name.</returns>
        private T GetItem(string itemName)
        {
            // T is constrained to TableLineBase, a class, so default(T) is null when nothing
            // matches.
            foreach (T objTemp in this)
            {
                if (objTemp.Name == itemName)
                    return objTemp;
            }

            return default(T);
        }

        /// <summary>
		/// Returns an enumerator that can iterate through the list of table lines.
        /// </summary>
		/// <returns>Returns an enumerator that can iterate through the list of table lines.</returns>
        public CollectionEnumerator<T> GetEnumerator()
        {
            return new CollectionEnumerator<T>(this);
        }
    }

    /// <summary>
    /// Collection of <see cref="TableLineData" /> lines. This collection is <see cref="TableBasePlus.Data" />.
    /// </summary>
	public class CollectionTableLinesData : CollectionTableLinesTBase<TableLineData>
    {
        internal CollectionTableLinesData(DomItem item) : base(item)
        {
        }

        /// <summary>
        /// Adds a new data line to the collection. Note that you can also use <see cref="DomCollectionBase.NewItem(int)" />, with its optional index parameter.
        /// </summary>
        /// <returns>The newly added data line.</returns>
        public TableLineData AddNew()
        {
            return new TableLineData(this);
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;

            for (int i = 0; i < iCount; ++i)
            {
                TableLineData stlTemp = new TableLineData(this.DomItem[i]);
                Insert(i, stlTemp);
            }
        }
    }

    /// <summary>
    /// Collection of <see cref="TableLineHeader" /> lines. This collection is <see cref="TableBasePlus.Header" />, e.g. the section designer's table header.
    /// </summary>
    public class CollectionTableLinesHeader : CollectionTableLinesTBase<TableLineHeader>
    {
        internal CollectionTableLinesHeader(DomItem item) : base(item)
        {
        }

        /// <summary>
        /// Adds a new header line to the collection. Note that you can also use <see cref="DomCollectionBase.NewItem(int)" />, with its optional index parameter.
        /// </summary>
        /// <returns>The newly added header line.</returns>
        public TableLineHeader AddNew()
        {
            return new TableLineHeader(this);
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;

            for (int i = 0; i < iCount; ++i)
            {
                TableLineHeader stlTemp = new TableLineHeader(this.DomItem[i]);
                Insert(i, stlTemp);
            }
        }
    }

    /// <summary>
    /// Collection of <see cref="TableLineFooter" /> lines. This collection is <see cref="TableBasePlus.Footer" />, e.g. the section designer's table footer.
    /// </summary>
    public class CollectionTableLinesFooter : CollectionTableLinesTBase<TableLineFooter>
    {
        internal CollectionTableLinesFooter(DomItem item) : base(item)
        {
        }

        /// <summary>
        /// Adds a new footer line to the collection. Note that you can also use <see cref="DomCollectionBase.NewItem(int)" />, with its optional index parameter.
        /// </summary>
        /// <returns>The newly added footer line.</returns>
        public TableLineFooter AddNew()
        {
            return new TableLineFooter(this);
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;

            for (int i = 0; i < iCount; ++i)
            {
                TableLineFooter stlTemp = new TableLineFooter(this.DomItem[i]);
                Insert(i, stlTemp);
            }
        }
    }

    /// <summary>
    /// Collection of <see cref="TableLineGroupHeader" /> lines.
    /// </summary>
    public class CollectionTableLinesGroupHeader : CollectionTableLinesTBase<TableLineGroupHeader>
    {
        internal CollectionTableLinesGroupHeader(DomItem item) : base(item)
        {
        }

        /// <summary>
        /// Adds a new group header line to the collection. Note that you can also use <see cref="DomCollectionBase.NewItem(int)" />, with its optional index parameter.
        /// </summary>
        /// <returns>The newly added group header line.</returns>
        public TableLineGroupHeader AddNew()
        {
            return new TableLineGroupHeader(this);
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;

            for (int i = 0; i < iCount; ++i)
            {
                TableLineGroupHeader stlTemp = new TableLineGroupHeader(this.DomItem[i]);
                Insert(i, stlTemp);
            }
        }
    }

    /// <summary>
    /// Collection of <see cref="TableLineGroupFooter" /> lines.
    /// </summary>
    public class CollectionTableLinesGroupFooter : CollectionTableLinesTBase<TableLineGroupFooter>
    {
        internal CollectionTableLinesGroupFooter(DomItem item) : base(item)
        {
        }

        /// <summary>
        /// Adds a new group footer line to the collection. Note that you can also use <see cref="DomCollectionBase.NewItem(int)" />, with its optional index parameter.
        /// </summary>
        /// <returns>The newly added group footer line.</returns>
        public TableLineGroupFooter AddNew()
        {
            return new TableLineGroupFooter(this);
        }

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;

            for (int i = 0; i < iCount; ++i)
            {
                TableLineGroupFooter stlTemp = new TableLineGroupFooter(this.DomItem[i]);
                Insert(i, stlTemp);
            }
        }
    }

    /// <summary>
    /// Collection for field objects in a table line.
    /// </summary>
    public class CollectionTableFieldBases : DomCollectionBase
    {
        internal CollectionTableFieldBases(DomItem item) : base(item){}

        internal override void InitializeList()
        {
            Clear();

            int iCount = this.DomItem.ItemCount;

            for (int i = 0; i < iCount; ++i)
            {
                TableFieldBase objTemp = new TableFieldBase(String.Empty, this.DomItem[i]);

                // The base field wrapper exists only to read the type before it is replaced.
                switch (objTemp.ObjectType)
                {
                    // Charts are recognised both by the type "Chart" and by the LLX type
                    // "LLChart", and both map to TableFieldChart.
                    case "Text": objTemp = new TableFieldText(this.DomItem[i]); break;
                    case "RTFText": objTemp = new TableFieldRtf(this.DomItem[i]); break;
                    case "Drawing": objTemp = new TableFieldDrawing(this.DomItem[i]); break;
                    case "Barcode": objTemp = new TableFieldBarcode(this.DomItem[i]); break;
                    case "Chart": objTemp = new TableFieldChart(this.DomItem[i]); break;

                    case "LLX":
                        switch (objTemp.ObjectTypeLLX)
                        {
                            case "LlHTMLObject": objTemp = new TableFieldHtml(this.DomItem[i]); break;
                            case "LLChart": objTemp = new TableFieldChart(this.DomItem[i]); break;
                            case "LLGauge": objTemp = new TableFieldGauge(this.DomItem[i]); break;
                            case "LLPDF": objTemp = new TableFieldPdf(this.DomItem[i]); break;
                            case "LLDataGraphic": objTemp = new TableFieldDataGraphic(this.DomItem[i]); break;

                            // Unrecognised LLX types become generic extension fields named after
                            // their LLX type.
                            default: objTemp = new TableFieldExtensionObject(objTemp.ObjectTypeLLX, this.DomItem[i]); break;
                        }

                        break;

                    default: objTemp = new TableFieldBase(String.Empty, this.DomItem[i]); break;
                }

                Insert(i, objTemp);
            }
        }

        /// <summary>
        /// Returns field object at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The field object.</returns>
        public TableFieldBase this[int index]
        {
            get
            {
                if (index > List.Count - 1)
                    throw (new IndexOutOfRangeException());

                return (TableFieldBase)List[index];
            }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the list of fields.
        /// </summary>
        /// <returns>An enumerator that can iterate through the list of fields.</returns>
        public CollectionEnumerator<TableFieldBase> GetEnumerator()
        {
            return new CollectionEnumerator<TableFieldBase>(this);
        }

        /// <summary>
        /// Adds a new, field type barcode object.
        /// </summary>
        /// <returns>The newly created field.</returns>
        public TableFieldBarcode AddNewBarcode()
        {
            return new TableFieldBarcode(this);
        }

        /// <summary>
        /// Adds a new, field type chart object.
        /// </summary>
        /// <returns>The newly created field chart.</returns>
        public TableFieldChart AddNewChart(LlChartType type)
        {
            return new TableFieldChart(type, this);
        }

        /// <summary>
        /// Adds a new, field type extension object.
        /// </summary>
        /// <returns>The newly created field extension.</returns>
        public TableFieldExtensionObject AddNewExtensionObject(string name)
        {
            return new TableFieldExtensionObject(name, this);
        }

        /// <summary>
        /// Adds a new, field type drawing object.
        /// </summary>
        /// <returns>The newly created field drawing.</returns>
        public TableFieldDrawing AddNewDrawing()
        {
            return new TableFieldDrawing(this);
        }

        /// <summary>
        /// Adds a new, field type html object.
        /// </summary>
        /// <returns>The newly created field html.</returns>
        public TableFieldHtml AddNewHtml()
        {
            return new TableFieldHtml(this);
        }

        /// <summary>
        /// Adds a new, field type rtf object.
        /// </summary>
        /// <returns>The newly created field RTF.</returns>
        public TableFieldRtf AddNewRtf()
        {
            return new TableFieldRtf(this);
        }

        /// <summary>
        /// Adds a new, field type text object.
        /// </summary>
        /// <returns>The newly created field text.</returns>
        public TableFieldText AddNewText()
        {
            return new TableFieldText(this);
        }

        /// <summary>
        /// Adds a new, field type gauge object.
        /// </summary>
        /// <returns>The newly created field gauge.</returns>
        public TableFieldGauge AddNewGauge(LlDomGaugeType type)
        {
            return new TableFieldGauge(type, this);
        }

        /// <summary>
        /// Adds a new, field type Pdf object.
        /// </summary>
        /// <returns>The newly created field Pdf.</returns>
        public TableFieldPdf AddNewPdf()
        {
            return new TableFieldPdf(this);
        }


        /// <summary>
        /// Adds a new, field type data graphic object.
        /// </summary>
        /// <returns>The newly created field data graphic.</returns>
        public TableFieldDataGraphic AddNewDataGraphic()
        {
            return new TableFieldDataGraphic(this);
        }
    }
}
