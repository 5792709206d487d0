/*
 * Gives typed access to nodes of a document object model. Every class extends DomItem. Each scalar
 * property reads or writes one named key through GetProperty and SetProperty, and every value
 * travels as a string. Each nested-object property calls GetObject with validation switched on and
 * wraps the result in a new wrapper on every read. The collection properties also call
 * InitializeList before they return. The classes nest into trees, for example
 * PropertyGanttChartDefinition to ChartArea to InnerInterval to OuterInterval, or
 * TableFieldDataGraphic to Definition to Bar to ColorRanges to List. TableFieldBase and its
 * subclasses model table fields. Their public constructors create a node of a fixed object type
 * inside a CollectionTableFieldBases at a given index or at the end. Their internal constructors
 * wrap a node that already exists.
 */
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Wrapper for the outermost interval level of a chart area. It is reached through
    /// PropertyInnerInterval.OuterInterval and exposes only the Contents and Format keys as text.
    /// </summary>
    public class PropertyOuterInterval : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Passes the given item's Parent and Handle to the base constructor, so this wrapper
        /// addresses the same node as item instead of creating a new one. The constructor is
        /// internal, so code outside the assembly gets instances only through the parent wrapper's
        /// OuterInterval property.
        /// </summary>
        internal PropertyOuterInterval(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// The text is stored and returned exactly as given under the key "Contents". This class
        /// does no parsing or validation of its own.
        /// </summary>
        public string Contents
        {
            get
            {
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }
        /// <summary>
        /// Written under the key "Format". It is independent of Contents, so setting one leaves the
        /// other untouched at this level.
        /// </summary>
        public string Format
        {
            get
            {
                return GetProperty("Format");
            }
            set
            {
                SetProperty("Format", value);
            }
        }
        #region Collections

        #endregion
        #region Objects

        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Wrapper for the inner interval of a chart area. It has the same Contents and Format keys as
    /// the outer interval, plus MarkedDays and a nested OuterInterval, which together form the
    /// second and third levels below PropertyChartArea.
    /// </summary>
    public class PropertyInnerInterval : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Reuses the Parent and Handle of the given item, so no new node is created. Only code in
        /// the assembly can call it, and it does so from PropertyChartArea.InnerInterval.
        /// </summary>
        internal PropertyInnerInterval(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Contents
        {
            get
            {
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }
        public string Format
        {
            get
            {
                return GetProperty("Format");
            }
            set
            {
                SetProperty("Format", value);
            }
        }
        /// <summary>
        /// MarkedDays is passed through as raw text under its own key. Any list or expression
        /// format inside the string is not interpreted here.
        /// </summary>
        public string MarkedDays
        {
            get
            {
                return GetProperty("MarkedDays");
            }
            set
            {
                SetProperty("MarkedDays", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read calls GetObject("OuterInterval") with validation on and wraps the result in a
        /// fresh PropertyOuterInterval. Two reads therefore give two distinct wrapper objects over
        /// the same key, so callers should not compare them by reference.
        /// </summary>
        public PropertyOuterInterval OuterInterval
        {
            get
            {
                return new PropertyOuterInterval(GetObject("OuterInterval", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Wrapper for the time-axis area of a Gantt chart, reached through
    /// PropertyGanttChartDefinition.ChartArea. StartDate and EndDate bound the area, and
    /// InnerInterval leads to the interval settings nested below it.
    /// </summary>
    public class PropertyChartArea : global::evrilix.ListLabel19.Dom.DomItem
    {
        internal PropertyChartArea(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// EndDate is stored as a string. Nothing here converts it to a date or checks it against
        /// StartDate, so any ordering rule is left to the code that consumes the node.
        /// </summary>
        public string EndDate
        {
            get
            {
                return GetProperty("EndDate");
            }
            set
            {
                SetProperty("EndDate", value);
            }
        }
        /// <summary>
        /// Read and written under the key "StartDate", with the same string-only handling as
        /// EndDate.
        /// </summary>
        public string StartDate
        {
            get
            {
                return GetProperty("StartDate");
            }
            set
            {
                SetProperty("StartDate", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Returns a new PropertyInnerInterval over the "InnerInterval" child on every access. The
        /// chain ChartArea.InnerInterval.OuterInterval therefore builds three separate wrappers.
        /// </summary>
        public PropertyInnerInterval InnerInterval
        {
            get
            {
                return new PropertyInnerInterval(GetObject("InnerInterval", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Describes how task bars are drawn. It is reached through PropertyTaskRows.Bar, so the Gantt
    /// definition's TaskRows and SummaryTaskRows each lead to their own instance.
    /// </summary>
    public class PropertyBar : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Wraps an existing node by copying its Parent and Handle into the base. Instances come
        /// from PropertyTaskRows.Bar.
        /// </summary>
        internal PropertyBar(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Unlike the other properties in this class, EndTicks is guarded against nodes that do not
        /// know this key.
        /// </summary>
        public string EndTicks
        {
            get
            {
                // Only LL_UnknownProperty_Exception is caught. Any other exception from
                // GetProperty still reaches the caller.
                try
                {
                    return GetProperty("EndTicks");
                }
                catch (LL_UnknownProperty_Exception)
                {
                    // When the node lacks "EndTicks", the getter returns an empty string instead
                    // of throwing. Callers cannot tell a missing key from a key that really holds
                    // "".
                    return string.Empty;
                }
            }
            set
            {
                // The same exception type is caught in the setter. When the key is unknown, the
                // assignment is discarded without any signal to the caller.
                try
                {
                    SetProperty("EndTicks", value);
                }
                catch (LL_UnknownProperty_Exception)
                {
                }
            }
        }
        /// <summary>
        /// Stored under "HeightFinished". Like HeightUnfinished below, it is unguarded, so an
        /// unknown key surfaces as an exception here, unlike EndTicks.
        /// </summary>
        public string HeightFinished
        {
            get
            {
                return GetProperty("HeightFinished");
            }
            set
            {
                SetProperty("HeightFinished", value);
            }
        }
        /// <summary>
        /// Written under its own key "HeightUnfinished", independently of HeightFinished.
        /// </summary>
        public string HeightUnfinished
        {
            get
            {
                return GetProperty("HeightUnfinished");
            }
            set
            {
                SetProperty("HeightUnfinished", value);
            }
        }
        /// <summary>
        /// Kept as text under "Rounding". Nothing here checks a numeric range.
        /// </summary>
        public string Rounding
        {
            get
            {
                return GetProperty("Rounding");
            }
            set
            {
                SetProperty("Rounding", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read creates a new wrapper over the same underlying object.
        /// </summary>
        public PropertyFillingWithBitmap FillingFinished
        {
            get
            {
                return new PropertyFillingWithBitmap(GetObject("FillingFinished", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Same pattern as FillingFinished but read from the key "FillingUnfinished". Each read
        /// again yields a new PropertyFillingWithBitmap wrapper.
        /// </summary>
        public PropertyFillingWithBitmap FillingUnfinished
        {
            get
            {
                return new PropertyFillingWithBitmap(GetObject("FillingUnfinished", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Groups the background, bar and font settings of a set of Gantt rows. It has no scalar
    /// properties of its own. PropertyGanttChartDefinition uses this one class for both TaskRows
    /// and SummaryTaskRows, reading them from different keys.
    /// </summary>
    public class PropertyTaskRows : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Binds the wrapper to the same Parent and Handle as the given item.
        /// </summary>
        internal PropertyTaskRows(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "Background" child in a new PropertyFillingExt.
        /// </summary>
        public PropertyFillingExt Background
        {
            get
            {
                return new PropertyFillingExt(GetObject("Background", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Each read returns a new PropertyBar over the "Bar" child. That wrapper carries the
        /// guarded EndTicks property.
        /// </summary>
        public PropertyBar Bar
        {
            get
            {
                return new PropertyBar(GetObject("Bar", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Each read wraps the "Font" child in a new PropertyFontExt.
        /// </summary>
        public PropertyFontExt Font
        {
            get
            {
                return new PropertyFontExt(GetObject("Font", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Describes one column cell of the Gantt table area. PropertyTableArea uses this class for
    /// DurationCell, EndDateCell, PercentageCompleteCell and StartDateCell, so all four share these
    /// keys and differ only in the child key they are read from.
    /// </summary>
    public class PropertyCell : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Shares the given item's Parent and Handle, so the cell wrapper views an existing node.
        /// </summary>
        internal PropertyCell(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Visible is a string, not a bool. The value written is passed through unchanged, and the
        /// accepted spellings are decided by whatever evaluates the node.
        /// </summary>
        public string Visible
        {
            get
            {
                return GetProperty("Visible");
            }
            set
            {
                SetProperty("Visible", value);
            }
        }
        /// <summary>
        /// Stored as text under "MaxWidth". No unit conversion or bounds check happens here.
        /// </summary>
        public string MaxWidth
        {
            get
            {
                return GetProperty("MaxWidth");
            }
            set
            {
                SetProperty("MaxWidth", value);
            }
        }
        /// <summary>
        /// The column title text, stored under "Title".
        /// </summary>
        public string Title
        {
            get
            {
                return GetProperty("Title");
            }
            set
            {
                SetProperty("Title", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Wraps the "OutputFormatter" child in a PropertyOutputFormatterBase and returns whatever
        /// Helper.SafeFormatterCast makes of it. The declared type stays
        /// PropertyOutputFormatterBase.
        /// </summary>
        public PropertyOutputFormatterBase OutputFormatter
        {
            get
            {
                return Helper.SafeFormatterCast(new PropertyOutputFormatterBase(GetObject("OutputFormatter", /* withPropertyValidation */ true)));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Wrapper for the index column cell of the table area. It has the same Visible, MaxWidth and
    /// Title keys as PropertyCell but no OutputFormatter.
    /// </summary>
    public class PropertyIndexCell : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Copies Parent and Handle from the given item, so a new node is not created.
        /// </summary>
        internal PropertyIndexCell(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Visible is kept as a string under the same key name that PropertyCell uses.
        /// </summary>
        public string Visible
        {
            get
            {
                return GetProperty("Visible");
            }
            set
            {
                SetProperty("Visible", value);
            }
        }
        public string MaxWidth
        {
            get
            {
                return GetProperty("MaxWidth");
            }
            set
            {
                SetProperty("MaxWidth", value);
            }
        }
        public string Title
        {
            get
            {
                return GetProperty("Title");
            }
            set
            {
                SetProperty("Title", value);
            }
        }
        #region Collections

        #endregion
        #region Objects

        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Wrapper for the label column cell. It has the three keys common to all cells plus
    /// Indentation.
    /// </summary>
    public class PropertyLabelCell : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Builds the wrapper on the existing node described by item.
        /// </summary>
        internal PropertyLabelCell(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Visible
        {
            get
            {
                return GetProperty("Visible");
            }
            set
            {
                SetProperty("Visible", value);
            }
        }
        public string MaxWidth
        {
            get
            {
                return GetProperty("MaxWidth");
            }
            set
            {
                SetProperty("MaxWidth", value);
            }
        }
        public string Title
        {
            get
            {
                return GetProperty("Title");
            }
            set
            {
                SetProperty("Title", value);
            }
        }
        /// <summary>
        /// Indentation is passed as raw text. Nothing here checks the unit or the range.
        /// </summary>
        public string Indentation
        {
            get
            {
                return GetProperty("Indentation");
            }
            set
            {
                SetProperty("Indentation", value);
            }
        }
        #region Collections

        #endregion
        #region Objects

        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Collects the six column cells of the Gantt table area. Four of them share PropertyCell,
    /// while IndexCell and LabelCell use their own types because they carry different key sets.
    /// </summary>
    public class PropertyTableArea : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Binds to the existing node of the given item.
        /// </summary>
        internal PropertyTableArea(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read returns a new PropertyCell over the "DurationCell" child.
        /// </summary>
        public PropertyCell DurationCell
        {
            get
            {
                return new PropertyCell(GetObject("DurationCell", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Same PropertyCell type as DurationCell but read from the key "EndDateCell".
        /// </summary>
        public PropertyCell EndDateCell
        {
            get
            {
                return new PropertyCell(GetObject("EndDateCell", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Uses PropertyIndexCell, which has no OutputFormatter.
        /// </summary>
        public PropertyIndexCell IndexCell
        {
            get
            {
                return new PropertyIndexCell(GetObject("IndexCell", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Uses PropertyLabelCell, which adds Indentation to the common cell keys.
        /// </summary>
        public PropertyLabelCell LabelCell
        {
            get
            {
                return new PropertyLabelCell(GetObject("LabelCell", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Another PropertyCell, read from "PercentageCompleteCell".
        /// </summary>
        public PropertyCell PercentageCompleteCell
        {
            get
            {
                return new PropertyCell(GetObject("PercentageCompleteCell", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Another PropertyCell, read from "StartDateCell".
        /// </summary>
        public PropertyCell StartDateCell
        {
            get
            {
                return new PropertyCell(GetObject("StartDateCell", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Root wrapper of a Gantt chart definition. It holds the chart's expression-like settings as
    /// strings and leads to the chart area, table area, task rows, title row, highlight range,
    /// shadow pages, filling and font objects.
    /// </summary>
    public class PropertyGanttChartDefinition : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Copies Parent and Handle from the given item into the base, so this wrapper shares the
        /// node with item.
        /// </summary>
        internal PropertyGanttChartDefinition(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Kept as a string. Its meaning is applied by whatever evaluates the node, not by this
        /// wrapper.
        /// </summary>
        public string AssumeDayResolution
        {
            get
            {
                return GetProperty("AssumeDayResolution");
            }
            set
            {
                SetProperty("AssumeDayResolution", value);
            }
        }
        public string BarLabel
        {
            get
            {
                return GetProperty("BarLabel");
            }
            set
            {
                SetProperty("BarLabel", value);
            }
        }
        /// <summary>
        /// Stored under "DistanceTop" as text. No numeric conversion happens here.
        /// </summary>
        public string DistanceTop
        {
            get
            {
                return GetProperty("DistanceTop");
            }
            set
            {
                SetProperty("DistanceTop", value);
            }
        }
        /// <summary>
        /// Duration is independent of StartDate and EndDate at this level. Setting one does not
        /// recompute the others.
        /// </summary>
        public string Duration
        {
            get
            {
                return GetProperty("Duration");
            }
            set
            {
                SetProperty("Duration", value);
            }
        }
        public string EndDate
        {
            get
            {
                return GetProperty("EndDate");
            }
            set
            {
                SetProperty("EndDate", value);
            }
        }
        public string GridMode
        {
            get
            {
                return GetProperty("GridMode");
            }
            set
            {
                SetProperty("GridMode", value);
            }
        }
        /// <summary>
        /// The C# name is LinkUrl, but the key sent to the node is "LinkURL". Renaming the string
        /// to match the property name would address a different key.
        /// </summary>
        public string LinkUrl
        {
            get
            {
                return GetProperty("LinkURL");
            }
            set
            {
                SetProperty("LinkURL", value);
            }
        }
        public string MinHeight
        {
            get
            {
                return GetProperty("MinHeight");
            }
            set
            {
                SetProperty("MinHeight", value);
            }
        }
        /// <summary>
        /// Stored as text. Nothing here checks a 0 to 100 range.
        /// </summary>
        public string PercentageComplete
        {
            get
            {
                return GetProperty("PercentageComplete");
            }
            set
            {
                SetProperty("PercentageComplete", value);
            }
        }
        public string StartDate
        {
            get
            {
                return GetProperty("StartDate");
            }
            set
            {
                SetProperty("StartDate", value);
            }
        }
        public string SummaryTaskDescription
        {
            get
            {
                return GetProperty("SummaryTaskDescription");
            }
            set
            {
                SetProperty("SummaryTaskDescription", value);
            }
        }
        public string TaskDescription
        {
            get
            {
                return GetProperty("TaskDescription");
            }
            set
            {
                SetProperty("TaskDescription", value);
            }
        }
        public string WrapGrouped
        {
            get
            {
                return GetProperty("WrapGrouped");
            }
            set
            {
                SetProperty("WrapGrouped", value);
            }
        }
        /// <summary>
        /// Passed through unchanged under "SkipTopLevelSingularities".
        /// </summary>
        public string SkipTopLevelSingularities
        {
            get
            {
                return GetProperty("SkipTopLevelSingularities");
            }
            set
            {
                SetProperty("SkipTopLevelSingularities", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "Filling" child in a new PropertyFillingWithBitmap.
        /// </summary>
        public PropertyFillingWithBitmap Filling
        {
            get
            {
                return new PropertyFillingWithBitmap(GetObject("Filling", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Entry point to the time-axis chain ChartArea.InnerInterval.OuterInterval. Each level
        /// builds its own wrapper.
        /// </summary>
        public PropertyChartArea ChartArea
        {
            get
            {
                return new PropertyChartArea(GetObject("ChartArea", /* withPropertyValidation */ true));
            }
        }
        public PropertyFontExt Font
        {
            get
            {
                return new PropertyFontExt(GetObject("Font", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Each read returns a new PropertyHighlightRange over the "HighlightRange" child.
        /// </summary>
        public PropertyHighlightRange HighlightRange
        {
            get
            {
                return new PropertyHighlightRange(GetObject("HighlightRange", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Wraps the "ShadowPages" child in a PropertyGanttShadowPages.
        /// </summary>
        public PropertyGanttShadowPages ShadowPages
        {
            get
            {
                return new PropertyGanttShadowPages(GetObject("ShadowPages", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Uses the same PropertyTaskRows type as TaskRows but reads the key "SummaryTaskRows".
        /// Settings made through one wrapper are written under a different key than the other.
        /// </summary>
        public PropertyTaskRows SummaryTaskRows
        {
            get
            {
                return new PropertyTaskRows(GetObject("SummaryTaskRows", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Leads to the six column cells of the table area.
        /// </summary>
        public PropertyTableArea TableArea
        {
            get
            {
                return new PropertyTableArea(GetObject("TableArea", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Regular task rows, read from "TaskRows".
        /// </summary>
        public PropertyTaskRows TaskRows
        {
            get
            {
                return new PropertyTaskRows(GetObject("TaskRows", /* withPropertyValidation */ true));
            }
        }
        public PropertyTitleRow TitleRow
        {
            get
            {
                return new PropertyTitleRow(GetObject("TitleRow", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Holds the ascending and descending sort settings as strings. It is reached through
    /// TableFieldBase.SortOrders, which returns null when the field's node does not know that key.
    /// </summary>
    public class PropertySortOrders : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Reuses the given item's Parent and Handle.
        /// </summary>
        internal PropertySortOrders(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Kept as raw text under "Ascending". It is not related to Descending at this level.
        /// </summary>
        public string Ascending
        {
            get
            {
                return GetProperty("Ascending");
            }
            set
            {
                SetProperty("Ascending", value);
            }
        }
        public string Descending
        {
            get
            {
                return GetProperty("Descending");
            }
            set
            {
                SetProperty("Descending", value);
            }
        }
        #region Collections

        #endregion
        #region Objects

        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Root of a data graphic definition, reached through TableFieldDataGraphic.Definition. It
    /// holds the value bounds and leads to the Bar, Data and Icon sub-objects.
    /// </summary>
    public class PropertyDataGraphicDefinition : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Binds the wrapper to the given item's node.
        /// </summary>
        internal PropertyDataGraphicDefinition(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// MinimumValue and MaximumValue are separate strings. Nothing here checks that the minimum
        /// stays below the maximum.
        /// </summary>
        public string MinimumValue
        {
            get
            {
                return GetProperty("MinimumValue");
            }
            set
            {
                SetProperty("MinimumValue", value);
            }
        }
        public string MaximumValue
        {
            get
            {
                return GetProperty("MaximumValue");
            }
            set
            {
                SetProperty("MaximumValue", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "Bar" child in a new PropertyDataGraphicBar.
        /// </summary>
        public PropertyDataGraphicBar Bar
        {
            get
            {
                return new PropertyDataGraphicBar(GetObject("Bar", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Each read wraps the "Data" child in a new PropertyDataGraphicData.
        /// </summary>
        public PropertyDataGraphicData Data
        {
            get
            {
                return new PropertyDataGraphicData(GetObject("Data", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Each read wraps the "Icon" child in a new PropertyDataGraphicIcon.
        /// </summary>
        public PropertyDataGraphicIcon Icon
        {
            get
            {
                return new PropertyDataGraphicIcon(GetObject("Icon", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Bar settings of a data graphic. It has alignment, condition, height and rounding strings
    /// plus nested Alignment and ColorRanges objects.
    /// </summary>
    public class PropertyDataGraphicBar : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Copies Parent and Handle from the given item, so no node is created.
        /// </summary>
        internal PropertyDataGraphicBar(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string AlignmentVertical
        {
            get
            {
                return GetProperty("AlignmentVertical");
            }
            set
            {
                SetProperty("AlignmentVertical", value);
            }
        }
        /// <summary>
        /// Condition is stored as text and is not evaluated here.
        /// </summary>
        public string Condition
        {
            get
            {
                return GetProperty("Condition");
            }
            set
            {
                SetProperty("Condition", value);
            }
        }
        /// <summary>
        /// Stored under "Height" as a string.
        /// </summary>
        public string Height
        {
            get
            {
                return GetProperty("Height");
            }
            set
            {
                SetProperty("Height", value);
            }
        }
        public string Rounding
        {
            get
            {
                return GetProperty("Rounding");
            }
            set
            {
                SetProperty("Rounding", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Returns a new PropertyAlignment over the "Alignment" child. It should not be confused
        /// with the string AlignmentVertical above, which is a scalar key of this node.
        /// </summary>
        public PropertyAlignment Alignment
        {
            get
            {
                return new PropertyAlignment(GetObject("Alignment", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Leads to the color range settings and their item list.
        /// </summary>
        public PropertyColorRanges ColorRanges
        {
            get
            {
                return new PropertyColorRanges(GetObject("ColorRanges", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Alignment settings of a data graphic bar. It has Contents and BaseValue strings plus a
    /// BaseLine line object.
    /// </summary>
    public class PropertyAlignment : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Shares the given item's Parent and Handle.
        /// </summary>
        internal PropertyAlignment(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Contents
        {
            get
            {
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }
        /// <summary>
        /// BaseValue is kept as text. No numeric check happens here.
        /// </summary>
        public string BaseValue
        {
            get
            {
                return GetProperty("BaseValue");
            }
            set
            {
                SetProperty("BaseValue", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "BaseLine" child in a new PropertyLine.
        /// </summary>
        public PropertyLine BaseLine
        {
            get
            {
                return new PropertyLine(GetObject("BaseLine", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Wrapper with only two string keys, Contents and ToTop. It has no nested objects or
    /// collections.
    /// </summary>
    public class PropertyAnchor : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Binds to the same node as the given item.
        /// </summary>
        internal PropertyAnchor(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Contents
        {
            get
            {
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }
        public string ToTop
        {
            get
            {
                return GetProperty("ToTop");
            }
            set
            {
                SetProperty("ToTop", value);
            }
        }
        #region Collections

        #endregion
        #region Objects

        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Color range settings of a data graphic bar. It has Automatic and AbsoluteValues strings, the
    /// List collection of range items, and the filling used in automatic mode.
    /// </summary>
    public class PropertyColorRanges : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Reuses Parent and Handle from the given item.
        /// </summary>
        internal PropertyColorRanges(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Automatic
        {
            get
            {
                return GetProperty("Automatic");
            }
            set
            {
                SetProperty("Automatic", value);
            }
        }
        public string AbsoluteValues
        {
            get
            {
                return GetProperty("AbsoluteValues");
            }
            set
            {
                SetProperty("AbsoluteValues", value);
            }
        }
        #region Collections
        /// <summary>
        /// Each read builds a new CollectionColorRangeItems over the "List" child and calls
        /// InitializeList on it before returning. The caller therefore never receives an
        /// uninitialized collection, and repeated reads repeat that initialization.
        /// </summary>
        public global::evrilix.ListLabel19.Dom.CollectionColorRangeItems List
        {
            get
            {
                Dom.CollectionColorRangeItems c = new Dom.CollectionColorRangeItems(GetObject("List", /* withPropertyValidation */ true));
                c.InitializeList();
                return c;
            }
        }

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "AutomaticFilling" child in a new PropertyFillingWithBitmap.
        /// </summary>
        public PropertyFillingWithBitmap AutomaticFilling
        {
            get
            {
                return new PropertyFillingWithBitmap(GetObject("AutomaticFilling", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Value settings of a data graphic. It has a Value string and a Display object that controls
    /// how the value is shown.
    /// </summary>
    public class PropertyDataGraphicData : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Binds to the given item's node.
        /// </summary>
        internal PropertyDataGraphicData(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// Stored under "Value" as text. It is not evaluated by this wrapper.
        /// </summary>
        public string Value
        {
            get
            {
                return GetProperty("Value");
            }
            set
            {
                SetProperty("Value", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "Display" child in a new PropertyDataGraphicDisplay.
        /// </summary>
        public PropertyDataGraphicDisplay Display
        {
            get
            {
                return new PropertyDataGraphicDisplay(GetObject("Display", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Display settings for a data graphic value. It has condition and alignment strings plus font
    /// and formatter objects.
    /// </summary>
    public class PropertyDataGraphicDisplay : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Copies Parent and Handle from the given item.
        /// </summary>
        internal PropertyDataGraphicDisplay(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Condition
        {
            get
            {
                return GetProperty("Condition");
            }
            set
            {
                SetProperty("Condition", value);
            }
        }
        /// <summary>
        /// Alignment here is a plain string key, unlike PropertyDataGraphicBar.Alignment, which is
        /// an object.
        /// </summary>
        public string Alignment
        {
            get
            {
                return GetProperty("Alignment");
            }
            set
            {
                SetProperty("Alignment", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "Font" child in a new PropertyFontExt.
        /// </summary>
        public PropertyFontExt Font
        {
            get
            {
                return new PropertyFontExt(GetObject("Font", /* withPropertyValidation */ true));
            }
        }
        /// <summary>
        /// Same formatter pattern as PropertyCell. The base wrapper is built first and then handed
        /// to Helper.SafeFormatterCast, whose result is returned.
        /// </summary>
        public PropertyOutputFormatterBase OutputFormatter
        {
            get
            {
                return Helper.SafeFormatterCast(new PropertyOutputFormatterBase(GetObject("OutputFormatter", /* withPropertyValidation */ true)));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Icon settings of a data graphic. It has five string keys and the IconRanges object.
    /// </summary>
    public class PropertyDataGraphicIcon : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Shares the given item's Parent and Handle.
        /// </summary>
        internal PropertyDataGraphicIcon(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Alignment
        {
            get
            {
                return GetProperty("Alignment");
            }
            set
            {
                SetProperty("Alignment", value);
            }
        }
        public string AlignmentVertical
        {
            get
            {
                return GetProperty("AlignmentVertical");
            }
            set
            {
                SetProperty("AlignmentVertical", value);
            }
        }
        public string Condition
        {
            get
            {
                return GetProperty("Condition");
            }
            set
            {
                SetProperty("Condition", value);
            }
        }
        public string Height
        {
            get
            {
                return GetProperty("Height");
            }
            set
            {
                SetProperty("Height", value);
            }
        }
        /// <summary>
        /// The icon is kept as an opaque string under "Icon".
        /// </summary>
        public string Icon
        {
            get
            {
                return GetProperty("Icon");
            }
            set
            {
                SetProperty("Icon", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "IconRanges" child in a new PropertyIconRanges.
        /// </summary>
        public PropertyIconRanges IconRanges
        {
            get
            {
                return new PropertyIconRanges(GetObject("IconRanges", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Icon range settings. It has the same Automatic and AbsoluteValues keys as
    /// PropertyColorRanges and its own List collection, but no automatic filling object.
    /// </summary>
    public class PropertyIconRanges : global::evrilix.ListLabel19.Dom.DomItem
    {
        /// <summary>
        /// Binds to the given item's node.
        /// </summary>
        internal PropertyIconRanges(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        public string Automatic
        {
            get
            {
                return GetProperty("Automatic");
            }
            set
            {
                SetProperty("Automatic", value);
            }
        }
        public string AbsoluteValues
        {
            get
            {
                return GetProperty("AbsoluteValues");
            }
            set
            {
                SetProperty("AbsoluteValues", value);
            }
        }
        #region Collections
        /// <summary>
        /// Same pattern as PropertyColorRanges.List: a new CollectionIconRangeItems over "List" is
        /// built and InitializeList runs before the collection is returned.
        /// </summary>
        public global::evrilix.ListLabel19.Dom.CollectionIconRangeItems List
        {
            get
            {
                Dom.CollectionIconRangeItems c = new Dom.CollectionIconRangeItems(GetObject("List", /* withPropertyValidation */ true));
                c.InitializeList();
                return c;
            }
        }

        #endregion
        #region Objects

        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Common base of all table field wrappers. It holds the keys shared by every field type:
	/// condition, name, link, width, drill-down links, filling, frame and sort orders. It also has
	/// two ways to obtain a node: create one inside a collection, or wrap an existing one.
	/// </summary>
	public class TableFieldBase : Dom.DomItem
	{
		
		/// <summary>
		/// Creation path used by the public subclass constructors. It does not chain to
		/// base(parent, handle), because the node only exists after NewItem has run, so the base is
		/// built with its parameterless constructor and the fields are filled in afterwards.
		/// </summary>
		protected TableFieldBase(string objectType, CollectionTableFieldBases itemCollection, int index)
		{
			
			// Asks the collection to create a node of objectType at index. The returned item only
			// supplies the handle and parent; the item itself is not kept.
			DomItem emptyDomItem = itemCollection.NewItem(index, objectType);
			// The handle and parent are assigned before Insert is called, so the collection
			// receives a wrapper already bound to the new node.
			this.domHandle = emptyDomItem.Handle;
			this.internalParentComponent = emptyDomItem.Parent;
			
			// Places this wrapper at the same index that was passed to NewItem. For example, index
			// 0 puts the new field first, and index equal to Count appends it.
			itemCollection.Insert(index, this);
            // The object type is recorded last, after creation and insertion, and matches the type
            // string given to NewItem.
            this.InternalObjectType = objectType;
		}
        
		/// <summary>
		/// Wrapping path. It creates no node, inserts nothing into any collection, and only records
		/// objectType alongside the existing item's Parent and Handle.
		/// </summary>
		internal TableFieldBase(string objectType, DomItem item)
			: base(item.Parent, item.Handle)
		{
            this.InternalObjectType = objectType;
		}
	
        /// <summary>
        /// Reads "ObjectTypeLLX" only when the node's own ObjectType key equals "LLX" exactly. Any
        /// other value returns "" without touching that key.
        /// </summary>
        internal string ObjectTypeLLX
        {
            get
            {
                // The comparison is ordinal and case-sensitive. An ObjectType of "Text" or "Chart"
                // skips the read and falls through to the empty string.
                if (ObjectType == "LLX")
                    return GetProperty("ObjectTypeLLX");
                return string.Empty;
            }
        }

        
        /// <summary>
        /// Kept as text under "Condition". It is not evaluated here.
        /// </summary>
        public string Condition
        {
            get
            {
                return GetProperty("Condition");
            }
            set
            {
                SetProperty("Condition", value);
            }
        }
        
        /// <summary>
        /// Stored under "Name" as a string. Nothing here checks it for uniqueness within the
        /// collection.
        /// </summary>
        public string Name
        {
            get
            {
                return GetProperty("Name");
            }
            set
            {
                SetProperty("Name", value);
            }
        }
        
        /// <summary>
        /// Read-only view of the node's "ObjectType" key. It has no setter, so the type cannot be
        /// changed through this wrapper.
        /// </summary>
        internal string ObjectType
        {
            get
            {
                return GetProperty("ObjectType");
            }
        }
        
        /// <summary>
        /// The key is "LinkURL" with capital URL, not the casing of the C# name.
        /// </summary>
        public string LinkUrl
        {
            get
            {
                return GetProperty("LinkURL");
            }
            set
            {
                SetProperty("LinkURL", value);
            }
        }
        
        /// <summary>
        /// Width is stored as text. No unit conversion happens here.
        /// </summary>
        public string Width
        {
            get
            {
                return GetProperty("Width");
            }
            set
            {
                SetProperty("Width", value);
            }
        }
        
        #region Collections

        
		/// <summary>
		/// Field types whose node lacks "DrillDownLinks" get null here instead of an exception, so
		/// callers must check for null before using the collection.
		/// </summary>
		public Dom.CollectionDrillDownLinks DrillDownLinks
        {
            get
            {
                try
                {
                    // The collection is built and initialized inside the try block. An unknown key
                    // thrown by GetObject therefore skips InitializeList entirely.
                    Dom.CollectionDrillDownLinks c = new Dom.CollectionDrillDownLinks(GetObject("DrillDownLinks", /* withPropertyValidation */ true));
                    c.InitializeList();
			        return c;
                }
                catch (LL_UnknownProperty_Exception)
                {
                    // Only LL_UnknownProperty_Exception leads to null. Other failures still
                    // propagate.
                    return null;
                }
            }
        }
        #endregion
        
        #region Objects

		
		/// <summary>
		/// Each read wraps the "Filling" child in a new PropertyFillingWithBitmap. This accessor is
		/// unguarded, so an unknown key throws.
		/// </summary>
		public PropertyFillingWithBitmap Filling
        {
            get
            {
                return new PropertyFillingWithBitmap(GetObject("Filling", /* withPropertyValidation */ true));
            }
        }
        
		/// <summary>
		/// Each read wraps the "Frame" child in a new PropertyFrameExt.
		/// </summary>
		public PropertyFrameExt Frame
        {
            get
            {
                return new PropertyFrameExt(GetObject("Frame", /* withPropertyValidation */ true));
            }
        }
        
		/// <summary>
		/// Guarded like DrillDownLinks: a node without "SortOrders" yields null rather than an
		/// exception.
		/// </summary>
		public PropertySortOrders SortOrders
        {
            get
            {
                try
                {
                    return new PropertySortOrders(GetObject("SortOrders", /* withPropertyValidation */ true));
                }
                catch (LL_UnknownProperty_Exception)
                {
                    return null;
                }
            }
        }
        #endregion //Objects
	}
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Text table field. Its nodes are created or wrapped with the object type "Text", and it adds
    /// text layout keys, font, wrapping and output formatter.
    /// </summary>
    public class TableFieldText : global::evrilix.ListLabel19.Dom.TableFieldBase
    {
        /// <summary>
        /// Creates a TableFieldText new and adds it to the end of the specified CollectionTableFieldBases.
        /// </summary>
        /// <param name="itemCollection">Collection of table fields to which this table field will be added</param>
        public TableFieldText(CollectionTableFieldBases itemCollection)
            : this(itemCollection, itemCollection.Count)
        {
        }

        /// <summary>
        /// Creates a TableFieldText new and inserts it into the specified collection.
        /// </summary>
        /// <param name="itemCollection">Collection of table fields into which this table field will be added</param>
        /// <param name="index">Index position where the table field will be added</param>
        public TableFieldText(CollectionTableFieldBases itemCollection, int index)
            : base("Text", itemCollection, index)
        {
        }

       
        /// <summary>
        /// Wraps an existing node as a text field. Nothing is created or inserted.
        /// </summary>
        internal TableFieldText(DomItem item) : base("Text", item)
        {
        }

        
        /// <summary>
        /// Stored under "Adjusted" as text.
        /// </summary>
        public string Adjusted
        {
            get
            {
                return GetProperty("Adjusted");
            }
            set
            {
                SetProperty("Adjusted", value);
            }
        }
        
        /// <summary>
        /// Kept as a string. No numeric validation happens here.
        /// </summary>
        public string LineSpacing
        {
            get
            {
                return GetProperty("LineSpacing");
            }
            set
            {
                SetProperty("LineSpacing", value);
            }
        }
        
        public string AlignmentVertical
        {
            get
            {
                return GetProperty("AlignmentVertical");
            }
            set
            {
                SetProperty("AlignmentVertical", value);
            }
        }
        
        public string Contents
        {
            get
            {
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }
        
        public string Direction
        {
            get
            {
                return GetProperty("Direction");
            }
            set
            {
                SetProperty("Direction", value);
            }
        }
        
        /// <summary>
        /// Stored as text. The same key name appears on most other field types in this hierarchy.
        /// </summary>
        public string ExportAsPicture
        {
            get
            {
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
        
        /// <summary>
        /// Written under "FixedHeight" as a string.
        /// </summary>
        public string FixedHeight
        {
            get
            {
                return GetProperty("FixedHeight");
            }
            set
            {
                SetProperty("FixedHeight", value);
            }
        }
        
        #region Collections

        #endregion
        #region Objects

		
		/// <summary>
		/// Each read wraps the "AlignmentHorizontal" child in a new PropertyAlignmentHorizontal.
		/// Vertical alignment, by contrast, is the plain string AlignmentVertical.
		/// </summary>
		public PropertyAlignmentHorizontal AlignmentHorizontal
        {
            get
            {
                return new PropertyAlignmentHorizontal(GetObject("AlignmentHorizontal", /* withPropertyValidation */ true));
            }
        }
        
		public PropertyFontExt Font
        {
            get
            {
                return new PropertyFontExt(GetObject("Font", /* withPropertyValidation */ true));
            }
        }

		
		/// <summary>
		/// Each read wraps the "Wrapping" child in a new PropertyFieldWrapping.
		/// </summary>
		public PropertyFieldWrapping Wrapping
        {
            get
            {
                return new PropertyFieldWrapping(GetObject("Wrapping", /* withPropertyValidation */ true));
            }
        }
        
		/// <summary>
		/// Same formatter pattern as the cells: the base wrapper is passed through
		/// Helper.SafeFormatterCast and its result is returned.
		/// </summary>
		public Dom.PropertyOutputFormatterBase OutputFormatter
        {
            get
            {
                return Helper.SafeFormatterCast(new Dom.PropertyOutputFormatterBase(GetObject("OutputFormatter", /* withPropertyValidation */ true)));
            }
        }
        /// <summary>
        /// A plain string key that sits in the Objects region. It reads and writes "OptimizeSpaces"
        /// like any scalar property.
        /// </summary>
        public string OptimizeSpaces
        {
            get
            {
                return GetProperty("OptimizeSpaces");
            }
            set
            {
                SetProperty("OptimizeSpaces", value);
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Drawing table field with the object type "Drawing". It overrides ExportProperty to leave out
	/// one key.
	/// </summary>
	public class TableFieldDrawing : global::evrilix.ListLabel19.Dom.TableFieldBase
	{
		
		/// <summary>
		/// Creates a "Drawing" node at index through the TableFieldBase creation path and inserts
		/// this wrapper there.
		/// </summary>
		public TableFieldDrawing(CollectionTableFieldBases itemCollection, int index) : base("Drawing", itemCollection, index)
		{
		}
		/// <summary>
		/// Appends the field by passing the collection's current Count as the index. For example, a
		/// collection of 3 fields receives the new one at index 3.
		/// </summary>
		public TableFieldDrawing(CollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count)
		{
		}
        
        internal TableFieldDrawing(DomItem item) : base("Drawing", item)
		{
        }

        /// <summary>
        /// Returns false only for "AlignmentVertical" and true for every other name. Drawing fields
        /// therefore report that single key as not to be exported.
        /// </summary>
        internal override bool ExportProperty(string propertyName)
        {
            // The match is exact and case-sensitive, so "alignmentvertical" would still return
            // true.
            if (propertyName != "AlignmentVertical")
                return true;
            else
                return false;
        }

        
        /// <summary>
        /// Stored under "DrawingAlignment" as text.
        /// </summary>
        public string DrawingAlignment
        {
            get
            {
                return GetProperty("DrawingAlignment");
            }
            set
            {
                SetProperty("DrawingAlignment", value);
            }
        }
        
        public string Contents
        {
            get
            {
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }
        
        public string Height
        {
            get
            {
                return GetProperty("Height");
            }
            set
            {
                SetProperty("Height", value);
            }
        }
        
        /// <summary>
        /// Kept as a string under "Isotropic".
        /// </summary>
        public string Isotropic
        {
            get
            {
                return GetProperty("Isotropic");
            }
            set
            {
                SetProperty("Isotropic", value);
            }
        }

        #region Collections

        #endregion
        #region Objects
        #endregion
	}
}
namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Barcode table field with the object type "Barcode". It adds bar geometry, colour and text
	/// keys and the FixedBarOptions and Font objects.
	/// </summary>
	public class TableFieldBarcode : global::evrilix.ListLabel19.Dom.TableFieldBase
	{
		
		/// <summary>
		/// Delegates with itemCollection.Count, so the barcode is appended after the existing
		/// fields.
		/// </summary>
		public TableFieldBarcode(CollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count)
		{
		}
		public TableFieldBarcode(CollectionTableFieldBases itemCollection, int index) : base("Barcode", itemCollection, index)
		{
		}
		/// <summary>
		/// Wraps an existing barcode node.
		/// </summary>
		internal TableFieldBarcode(DomItem item) : base("Barcode", item)
		{
		}

        public string AlignmentVertical
        {
            get
            {
                return GetProperty("AlignmentVertical");
            }
            set
            {
                SetProperty("AlignmentVertical", value);
            }
        }
        /// <summary>
        /// BarRatio is kept as text. Nothing here checks its range.
        /// </summary>
        public string BarRatio
        {
            get
            {
                return GetProperty("BarRatio");
            }
            set
            {
                SetProperty("BarRatio", value);
            }
        }
        public string Direction
        {
            get
            {
                return GetProperty("Direction");
            }
            set
            {
                SetProperty("Direction", value);
            }
        }
        public string ExportAsPicture
        {
            get
            {
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
        
        /// <summary>
        /// The colour is stored as a string under "BarColor".
        /// </summary>
        public string BarColor
        {
            get
            {
                return GetProperty("BarColor");
            }
            set
            {
                SetProperty("BarColor", value);
            }
        }
        public string Contents
        {
            get
            {
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }
        public string Height
        {
            get
            {
                return GetProperty("Height");
            }
            set
            {
                SetProperty("Height", value);
            }
        }
        public string WithText
        {
            get
            {
                return GetProperty("WithText");
            }
            set
            {
                SetProperty("WithText", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "FixedBarOptions" child in a new PropertyFixedBarOptions.
        /// </summary>
        public PropertyFixedBarOptions FixedBarOptions
        {
            get
            {
                return new PropertyFixedBarOptions(GetObject("FixedBarOptions", /* withPropertyValidation */ true));
            }
        }
        public PropertyFontExt Font
        {
            get
            {
                return new PropertyFontExt(GetObject("Font", /* withPropertyValidation */ true));
            }
        }
        #endregion
	}
}
namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Rich text table field. The type string passed to the base is "RTFText", not the class name.
	/// </summary>
	public class TableFieldRtf : global::evrilix.ListLabel19.Dom.TableFieldBase
	{
		
		/// <summary>
		/// Creates an "RTFText" node at the given index and inserts this wrapper there.
		/// </summary>
		public TableFieldRtf(CollectionTableFieldBases itemCollection, int index) : base("RTFText", itemCollection, index)
		{
		}
		public TableFieldRtf(CollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count)
		{
		}
		internal TableFieldRtf(DomItem item) : base("RTFText", item)
		{
		}

        /// <summary>
        /// The rich text content is stored as an opaque string under "Contents".
        /// </summary>
        public string Contents
        {
            get
            {
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }
        public string ExportAsPicture
        {
            get
            {
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
        public string FixedHeight
        {
            get
            {
                return GetProperty("FixedHeight");
            }
            set
            {
                SetProperty("FixedHeight", value);
            }
        }
        #region Collections

        #endregion
        #region Objects

        #endregion
	}
}
namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// HTML table field. It uses the extension-style object type "LLX:LlHTMLObject".
	/// </summary>
	public class TableFieldHtml : global::evrilix.ListLabel19.Dom.TableFieldBase
	{
		
		/// <summary>
		/// Creates a node with the type "LLX:LlHTMLObject" at index. This is the same prefix that
		/// TableFieldExtensionObject builds from a name.
		/// </summary>
		public TableFieldHtml(CollectionTableFieldBases itemCollection, int index) : base("LLX:LlHTMLObject", itemCollection, index)
		{
		}
		public TableFieldHtml(CollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count)
		{
		}
		internal TableFieldHtml(DomItem item) : base("LLX:LlHTMLObject", item)
		{
		}
        public string Contents
        {
            get
            {
                return GetProperty("Contents");
            }
            set
            {
                SetProperty("Contents", value);
            }
        }
        public string ExportAsPicture
        {
            get
            {
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
        #region Collections

        #endregion
        #region Objects

		
		/// <summary>
		/// A plain string key, even though it sits in the Objects region.
		/// </summary>
		public string ContentType
        {
            get
            {
                return GetProperty("ContentType");
            }
            set
            {
                SetProperty("ContentType", value);
            }
        }

        /// <summary>
        /// Stored under "FitToObject" as text.
        /// </summary>
        public string FitToObject
        {
            get
            {
                return GetProperty("FitToObject");
            }
            set
            {
                SetProperty("FitToObject", value);
            }
        }
        #endregion
	}
}
namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Table field for a named extension object. Its type string is "LLX:" followed by the caller's
	/// name.
	/// </summary>
	public class TableFieldExtensionObject : global::evrilix.ListLabel19.Dom.TableFieldBase
	{
		
		/// <summary>
		/// The type is built by concatenation. For example, objectName "Foo" gives "LLX:Foo", and a
		/// null name gives just "LLX:", since C# treats null as empty in string concatenation.
		/// </summary>
		public TableFieldExtensionObject(string objectName, CollectionTableFieldBases itemCollection, int index) : base("LLX:" + objectName, itemCollection, index)
		{
		}
        
		/// <summary>
		/// Appends the extension field at index Count, keeping the same objectName.
		/// </summary>
		public TableFieldExtensionObject(string objectName, CollectionTableFieldBases itemCollection) : this(objectName, itemCollection, itemCollection.Count)
		{
		}

        
		/// <summary>
		/// Wraps an existing node and records "LLX:" + objectName as its type. The name is not
		/// checked against the node's own ObjectType.
		/// </summary>
		internal TableFieldExtensionObject(string objectName, DomItem item) : base("LLX:" + objectName, item)
		{
		}

        /// <summary>
        /// The only field-specific key here. Everything else comes from TableFieldBase.
        /// </summary>
        public string Height
        {
            get
            {
                return GetProperty("Height");
            }
            set
            {
                SetProperty("Height", value);
            }
        }
        #region Collections

        #endregion
        #region Objects
        #endregion
	}
}
namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Chart table field with the object type "Chart". It applies chart-type defaults when it is
	/// created.
	/// </summary>
	public class TableFieldChart : TableFieldBase
	{
		/// <summary>
		/// The base constructor runs first and creates and inserts the node. Only after that does
		/// the body run, so Definition can reach an existing node.
		/// </summary>
		public TableFieldChart(LlChartType chartType, CollectionTableFieldBases itemCollection, int index) : base("Chart", itemCollection, index)
		{
            // Applies the settings for chartType to the freshly created definition. The internal
            // wrapping constructor does not do this, so existing charts keep their settings.
            Helper.AdjustChartDefinitionSettings(chartType, this.Definition);
		}
        
		/// <summary>
		/// Appends at index Count and still runs the chart-type adjustment through the chained
		/// constructor.
		/// </summary>
		public TableFieldChart(LlChartType chartType, CollectionTableFieldBases itemCollection) : this(chartType, itemCollection, itemCollection.Count)
		{
		}
        
		/// <summary>
		/// Wraps an existing chart node without touching its definition.
		/// </summary>
		internal TableFieldChart(DomItem item) : base("Chart", item)
		{
		}
		
        public string ExportAsPicture
        {
            get
            {
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
        public string Height
        {
            get
            {
                return GetProperty("Height");
            }
            set
            {
                SetProperty("Height", value);
            }
        }
        /// <summary>
        /// Guarded by PropertyExists rather than by catching an exception, so a missing key costs
        /// no exception.
        /// </summary>
        public string SourceTablePath
        {
            get
            {
                // When the key is absent, the getter returns "".
                if (this.PropertyExists("SourceTablePath"))
                    return GetProperty("SourceTablePath");
                else
                    return "";
            }
            set
            {
                // When the key is absent, the write is skipped without notice.
                if (this.PropertyExists("SourceTablePath"))
                    SetProperty("SourceTablePath", value);
            }
        }

        #region Collections
        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "Definition" child in a new PropertyChartDefinition. The
        /// constructor's call to AdjustChartDefinitionSettings also goes through this getter.
        /// </summary>
        public PropertyChartDefinition Definition
        {
            get
            {
                return new PropertyChartDefinition(GetObject("Definition", /* withPropertyValidation */ true));
            }
        }

        #endregion //Objects
	}
}
namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// Gauge table field with the object type "Gauge". It follows the same pattern as
	/// TableFieldChart, with gauge-type defaults.
	/// </summary>
	public class TableFieldGauge : TableFieldBase
	{
		/// <summary>
		/// The base constructor creates and inserts the node before this body runs.
		/// </summary>
		public TableFieldGauge(LlDomGaugeType gaugeType, CollectionTableFieldBases itemCollection, int index) : base("Gauge", itemCollection, index)
		{
            // Applies the defaults for gaugeType to the new definition. Wrapping an existing node
            // with the internal constructor skips this step.
            Helper.AdjustGaugeDefinitionSettings(gaugeType, this.Definition);
		}
        
		/// <summary>
		/// Appends at index Count and forwards gaugeType so the defaults are still applied.
		/// </summary>
		public TableFieldGauge(LlDomGaugeType gaugeType, CollectionTableFieldBases itemCollection) : this(gaugeType, itemCollection, itemCollection.Count)
		{
		}
        
		internal TableFieldGauge(DomItem item) : base("Gauge", item)
		{
		}
		
        public string ExportAsPicture
        {
            get
            {
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
        public string Height
        {
            get
            {
                return GetProperty("Height");
            }
            set
            {
                SetProperty("Height", value);
            }
        }
        /// <summary>
        /// Same PropertyExists guard as the chart field: it reads "" and ignores writes when the
        /// key is missing.
        /// </summary>
        public string SourceTablePath
        {
            get
            {
                if (this.PropertyExists("SourceTablePath"))
                    return GetProperty("SourceTablePath");
                else
                    return "";
            }
            set
            {
                if (this.PropertyExists("SourceTablePath"))
                    SetProperty("SourceTablePath", value);
            }
        }

        #region Collections
        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "Definition" child in a new PropertyGaugeDefinition.
        /// </summary>
        public PropertyGaugeDefinition Definition
        {
            get
            {
                return new PropertyGaugeDefinition(GetObject("Definition", /* withPropertyValidation */ true));
            }
        }

        #endregion //Objects
	}
}
namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Data graphic table field with the object type "DataGraphic". Its Definition leads to the
    /// bar, data and icon settings.
    /// </summary>
    public class TableFieldDataGraphic : global::evrilix.ListLabel19.Dom.TableFieldBase
    {
        /// <summary>
        /// Appends by passing the collection's Count as the index.
        /// </summary>
        public TableFieldDataGraphic(CollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count)
        {
        }
        public TableFieldDataGraphic(CollectionTableFieldBases itemCollection, int index) : base("DataGraphic", itemCollection, index)
        {
        }
        /// <summary>
        /// Wraps an existing data graphic node.
        /// </summary>
        internal TableFieldDataGraphic(DomItem item) : base("DataGraphic", item)
        {
        }

        /// <summary>
        /// Stored under "FixedHeight" as text.
        /// </summary>
        public string FixedHeight
        {
            get
            {
                return GetProperty("FixedHeight");
            }
            set
            {
                SetProperty("FixedHeight", value);
            }
        }
        public string ExportAsPicture
        {
            get
            {
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }

        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read returns a new PropertyDataGraphicDefinition over the "Definition" child.
        /// </summary>
        public PropertyDataGraphicDefinition Definition
        {
            get
            {
                return new PropertyDataGraphicDefinition(GetObject("Definition", /* withPropertyValidation */ true));
            }
        }
        #endregion
    }
}
namespace evrilix.ListLabel19.Dom
{
	/// <summary>
	/// PDF table field with the object type "PDF". It has a definition object plus Height and
	/// ExportAsPicture.
	/// </summary>
	public class TableFieldPdf : global::evrilix.ListLabel19.Dom.TableFieldBase
	{
		/// <summary>
		/// Appends the PDF field at the end by using the collection's current Count.
		/// </summary>
		public TableFieldPdf(CollectionTableFieldBases itemCollection) : this(itemCollection, itemCollection.Count)
		{
		}
		public TableFieldPdf(CollectionTableFieldBases itemCollection, int index) : base("PDF", itemCollection, index)
		{
		}
		/// <summary>
		/// Wraps an existing "PDF" node without creating one.
		/// </summary>
		internal TableFieldPdf(DomItem item) : base("PDF", item)
		{
		}

        #region Collections

        #endregion
        #region Objects
        /// <summary>
        /// Each read wraps the "Definition" child in a new PropertyPdfDefinition.
        /// </summary>
        public PropertyPdfDefinition Definition
        {
            get
            {
                return new PropertyPdfDefinition(GetObject("Definition", /* withPropertyValidation */ true));
            }
        }
        #endregion
        /// <summary>
        /// Stored under "Height" as a string. Nothing here converts the unit.
        /// </summary>
        public string Height
        {
            get
            {
                return GetProperty("Height");
            }
            set
            {
                SetProperty("Height", value);
            }
        }
        public string ExportAsPicture
        {
            get
            {
                return GetProperty("ExportAsPicture");
            }
            set
            {
                SetProperty("ExportAsPicture", value);
            }
        }
	}
}
