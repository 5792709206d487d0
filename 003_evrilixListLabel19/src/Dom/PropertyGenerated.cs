using System;

namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Wraps a property node of an object. Like the other generated wrappers, each is built from an
    /// existing item's Parent and Handle, so it reads and writes the same engine object; further
    /// values are reached through GetProperty and SetProperty.
    /// </summary>
    public class PropertyBackgroundShapesItem : DomItem
    {
        /// <summary>
        /// The wrapper holds no state of its own, so two wrappers over the same Handle see each
        /// other's writes.
        /// </summary>
        internal PropertyBackgroundShapesItem(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    /// <summary>
    /// Chart definition node. ChartEngine is its only typed accessor.
    /// </summary>
    public class PropertyChartDefinition : DomItem
    {
        internal PropertyChartDefinition(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// The chart engine, wrapped as the engine class that its ChartType, DataMode, SubTypeIndex and Flat
        /// select. Each get returns a fresh wrapper.
        /// </summary>
        public PropertyChartEngineBase ChartEngine
        {
            // Every read builds two new wrappers over the same node. The result is typed as the
            // base class, so a caller that needs a specific engine class casts it to the runtime
            // type SafeChartEngineCast picked.
            get { return Helper.SafeChartEngineCast(new PropertyChartEngineBase(GetObject("ChartEngine", true))); }
        }
    }

    public class PropertyDefaultValues : DomItem
    {
        internal PropertyDefaultValues(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyDrawingContents : DomItem
    {
        internal PropertyDrawingContents(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyDrawingFileInfo : DomItem
    {
        internal PropertyDrawingFileInfo(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyFilling : DomItem
    {
        internal PropertyFilling(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyFillingExt : DomItem
    {
        internal PropertyFillingExt(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyFillingWithBitmap : DomItem
    {
        internal PropertyFillingWithBitmap(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyFixedBarOptions : DomItem
    {
        internal PropertyFixedBarOptions(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyFontExt : DomItem
    {
        internal PropertyFontExt(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyForegroundShapesItem : DomItem
    {
        internal PropertyForegroundShapesItem(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyFrame : DomItem
    {
        internal PropertyFrame(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyFrameExt : DomItem
    {
        internal PropertyFrameExt(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    /// <summary>
    /// Gauge definition node. Style is its only typed accessor.
    /// </summary>
    public class PropertyGaugeDefinition : DomItem
    {
        internal PropertyGaugeDefinition(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// The gauge style: "0" round, "1" linear vertical, "2" linear horizontal.
        /// </summary>
        public string Style
        {
            // Style returns the raw string from the engine. Nothing here limits it to the three
            // listed values.
            get { return GetProperty("Style"); }
            // Any string is passed through unchecked, including null.
            set { SetProperty("Style", value); }
        }
    }

    public class PropertyHighlightRange : DomItem
    {
        internal PropertyHighlightRange(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyLayout : DomItem
    {
        internal PropertyLayout(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyLegendItem : DomItem
    {
        internal PropertyLegendItem(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyLine : DomItem
    {
        internal PropertyLine(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyPaper : DomItem
    {
        internal PropertyPaper(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyParagraphWrapping : DomItem
    {
        internal PropertyParagraphWrapping(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyPdfDefinition : DomItem
    {
        internal PropertyPdfDefinition(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyPosition : DomItem
    {
        internal PropertyPosition(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyReadOnlySize : DomItem
    {
        internal PropertyReadOnlySize(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyRect : DomItem
    {
        internal PropertyRect(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyRectangleFrame : DomItem
    {
        internal PropertyRectangleFrame(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyRtfSource : DomItem
    {
        internal PropertyRtfSource(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyShadow : DomItem
    {
        internal PropertyShadow(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyShapeYAxis : DomItem
    {
        internal PropertyShapeYAxis(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertySource : DomItem
    {
        internal PropertySource(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyTextItemBackground : DomItem
    {
        internal PropertyTextItemBackground(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    public class PropertyTitleRow : DomItem
    {
        internal PropertyTitleRow(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }
    }

    /// <summary>
    /// Base of the chart engines. ChartType, DataMode, SubTypeIndex and Flat together decide the chart type.
    /// </summary>
    public class PropertyChartEngineBase : DomItem
    {
        /// <summary>
        /// Engine wrappers take the item's Parent and Handle like the property wrappers. A subclass
        /// built from an existing engine wrapper therefore shares its node.
        /// </summary>
        internal PropertyChartEngineBase(DomItem item)
            : base(item.Parent, item.Handle)
        {
        }

        /// <summary>
        /// ChartType has no setter. Of the four values that select the engine class, only DataMode,
        /// SubTypeIndex and Flat can be changed through this wrapper.
        /// </summary>
        public string ChartType
        {
            get { return GetProperty("ChartType"); }
        }

        public string DataMode
        {
            get { return GetProperty("DataMode"); }
            // Changing DataMode, SubTypeIndex or Flat can change which class ChartEngine returns
            // on its next read. Wrappers obtained earlier keep their class.
            set { SetProperty("DataMode", value); }
        }

        /// <summary>
        /// Any stored value other than "True" reads as false.
        /// </summary>
        public bool Flat
        {
            // The comparison is exact and case sensitive, so "true" or "TRUE" read as false.
            get { return GetProperty("Flat") == "True"; }
            // The setter always writes "True" or "False", and the getter reads these back
            // unchanged.
            set { SetProperty("Flat", value ? "True" : "False"); }
        }

        public string SubTypeIndex
        {
            get { return GetProperty("SubTypeIndex"); }
            set { SetProperty("SubTypeIndex", value); }
        }
    }

    /// <summary>
    /// The engine subclasses add no members. The class alone tells which engine was selected, and
    /// all access goes through the base members.
    /// </summary>
    public class PropertyChartEngineAreaSimple : PropertyChartEngineBase
    {
        internal PropertyChartEngineAreaSimple(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineAreaStacked : PropertyChartEngineBase
    {
        internal PropertyChartEngineAreaStacked(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineAreaStackedRelative : PropertyChartEngineBase
    {
        internal PropertyChartEngineAreaStackedRelative(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBar2D : PropertyChartEngineBase
    {
        internal PropertyChartEngineBar2D(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBar2DClustered : PropertyChartEngineBase
    {
        internal PropertyChartEngineBar2DClustered(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBar2DStacked : PropertyChartEngineBase
    {
        internal PropertyChartEngineBar2DStacked(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBar2DStackedRelative : PropertyChartEngineBase
    {
        internal PropertyChartEngineBar2DStackedRelative(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBar3D : PropertyChartEngineBase
    {
        internal PropertyChartEngineBar3D(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBar3DClustered : PropertyChartEngineBase
    {
        internal PropertyChartEngineBar3DClustered(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBar3DMultiRow : PropertyChartEngineBase
    {
        internal PropertyChartEngineBar3DMultiRow(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBar3DStacked : PropertyChartEngineBase
    {
        internal PropertyChartEngineBar3DStacked(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBar3DStackedRelative : PropertyChartEngineBase
    {
        internal PropertyChartEngineBar3DStackedRelative(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBubbleScattered : PropertyChartEngineBase
    {
        internal PropertyChartEngineBubbleScattered(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineBubbleSorted : PropertyChartEngineBase
    {
        internal PropertyChartEngineBubbleSorted(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineDonut2D : PropertyChartEngineBase
    {
        internal PropertyChartEngineDonut2D(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineDonut3D : PropertyChartEngineBase
    {
        internal PropertyChartEngineDonut3D(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineFunnelHorizontal : PropertyChartEngineBase
    {
        internal PropertyChartEngineFunnelHorizontal(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineFunnelVertical : PropertyChartEngineBase
    {
        internal PropertyChartEngineFunnelVertical(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineLineMultiRow : PropertyChartEngineBase
    {
        internal PropertyChartEngineLineMultiRow(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineLineSimple : PropertyChartEngineBase
    {
        internal PropertyChartEngineLineSimple(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineLineStacked : PropertyChartEngineBase
    {
        internal PropertyChartEngineLineStacked(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineLineStackedRelative : PropertyChartEngineBase
    {
        internal PropertyChartEngineLineStackedRelative(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEnginePie2D : PropertyChartEngineBase
    {
        internal PropertyChartEnginePie2D(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEnginePie3D : PropertyChartEngineBase
    {
        internal PropertyChartEnginePie3D(DomItem item)
            : base(item)
        {
        }
    }

    public class PropertyChartEngineShapeFile : PropertyChartEngineBase
    {
        internal PropertyChartEngineShapeFile(DomItem item)
            : base(item)
        {
        }
    }
}
