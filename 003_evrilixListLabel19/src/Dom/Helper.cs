/*
 * Static conversion helpers for DOM property wrappers. The Safe*Cast methods read the string codes
 * stored on a generic wrapper (FormatterType, BubbleChartMode or AxisScale, ChartType with
 * DataMode, SubTypeIndex and Flat, ActionType, Style). From these codes they either wrap the same
 * input in a more specific subclass or return an LlChartType or LlDomGaugeType value. An
 * unrecognised code does not throw; it falls back to the input itself or to a default enum value.
 * The Adjust* methods go the other way and write the codes that belong to a chosen chart or gauge
 * type. SafeChartTypeCast and SafeDomGaugeTypeCast map those codes back to the same type for every
 * value the Adjust* methods list.
 */
using System;

namespace evrilix.ListLabel19.Dom
{
    /// <summary>
    /// Holds only static members, so callers use it as Helper.SafeFormatterCast(...) and so on and
    /// never keep an instance.
    /// </summary>
    internal class Helper
    {
        /// <summary>
        /// The private constructor keeps code outside this class from creating instances.
        /// </summary>
        private Helper() { }

        /// <summary>
        /// Chooses the formatter subclass from FormatterType and builds it from the input, so the
        /// subclass reads the same DOM object. For example, "DATE" yields a
        /// PropertyOutputFormatterDate over the same data. Any other code is returned as the
        /// unchanged base wrapper. The input must not be null, because FormatterType is read from
        /// it first.
        /// </summary>
        public static PropertyOutputFormatterBase SafeFormatterCast(PropertyOutputFormatterBase input)
        {
            // The match is exact and case-sensitive, so "date" is not matched. A null
            // FormatterType is valid for a C# string switch and lands in the default branch.
            switch (input.FormatterType)
            {
                case "DOUBLE": return new PropertyOutputFormatterDouble(input);
                case "CURRENCY": return new PropertyOutputFormatterCurrency(input);
                case "DATE": return new PropertyOutputFormatterDate(input);
                case "TIME": return new PropertyOutputFormatterTime(input);
                case "DATETIME": return new PropertyOutputFormatterDateTime(input);
                case "PERCENTAGE": return new PropertyOutputFormatterPercentage(input);
                case "DEGREE": return new PropertyOutputFormatterDegree(input);
                case "DATEDIFF": return new PropertyOutputFormatterDateTimeDiff(input);
                default: return input;
            }
        }

        /// <summary>
        /// Selects the value-axis subclass from which properties the DOM object has.
        /// </summary>
        public static PropertyValueAxisBase SafeValueAxisCast(PropertyValueAxisBase input)
        {
            // BubbleChartMode is tested first, so an object that has both BubbleChartMode and
            // AxisScale is always treated as a bubble axis and never becomes a PropertyValueAxis.
            if (input.PropertyExists("BubbleChartMode"))
            {
                switch (input.GetProperty("BubbleChartMode"))
                {
                    case "0": return new PropertyValueAxisBubbleChartScattered(input);
                    case "1": return new PropertyValueAxisBubbleChartSorted(input);
                    // A BubbleChartMode other than "0" or "1" returns the plain input; AxisScale
                    // is not checked as a second chance.
                    default: return input;
                }
            }
            else if (input.PropertyExists("AxisScale"))
            {
                // Only objects without BubbleChartMode reach this branch. Objects with neither
                // property are returned unchanged below.
                return new PropertyValueAxis(input);
            }

            return input;
        }

        /// <summary>
        /// Maps the stored engine codes to one LlChartType. ChartType picks the family. DataMode
        /// picks the variant for bar, line, area and bubble charts, and SubTypeIndex picks it for
        /// pie and funnel charts. Flat chooses between the 2D and 3D forms. Every combination not
        /// listed ends at the Bar2D fallback at the bottom.
        /// </summary>
        public static LlChartType SafeChartTypeCast(PropertyChartEngineBase input)
        {
            switch (input.ChartType)
            {
                // Pie and donut share ChartType "0" and are told apart only by SubTypeIndex;
                // DataMode is not read here.
                case "0":    // LlChartEnginePie
                    switch (input.SubTypeIndex)
                    {
                        case "0": return input.Flat ? LlChartType.Pie2D : LlChartType.Pie3D;
                        case "1": return input.Flat ? LlChartType.Donut2D : LlChartType.Donut3D;
                    }
                    // Breaking out of an inner switch without a match falls through to the final
                    // Bar2D return rather than to the next case.
                    break;

                case "1":   // LlChartEngineBar
                    switch (input.DataMode)
                    {
                        case "0": return input.Flat ? LlChartType.Bar2D : LlChartType.Bar3D;
                        // DataMode "1" has a 3D multi-row form only. When Flat is true it yields
                        // plain Bar2D, the same result as DataMode "0".
                        case "1": return input.Flat ? LlChartType.Bar2D : LlChartType.Bar3DMultiRow;
                        case "2": return input.Flat ? LlChartType.Bar2DClustered : LlChartType.Bar3DClustered;
                        case "3": return input.Flat ? LlChartType.Bar2DStacked : LlChartType.Bar3DStacked;
                        case "4": return input.Flat ? LlChartType.Bar2DStackedRelative : LlChartType.Bar3DStackedRelative;
                    }
                    break;

                case "2":   // LlChartEngineLine
                    switch (input.DataMode)
                    {
                        // Line charts have no 3D variant here, so any non-flat line maps to Bar2D.
                        // DataMode "2" is not listed and also ends at Bar2D.
                        case "0": return input.Flat ? LlChartType.LineSimple : LlChartType.Bar2D;
                        case "1": return input.Flat ? LlChartType.LineMultiRow : LlChartType.Bar2D;
                        case "3": return input.Flat ? LlChartType.LineStacked : LlChartType.Bar2D;
                        case "4": return input.Flat ? LlChartType.LineStackedRelative : LlChartType.Bar2D;
                    }
                    break;

                case "3":   // LlChartEngineArea
                    switch (input.DataMode)
                    {
                        // Area charts accept DataMode "0", "3" and "4" only, and non-flat areas
                        // map to Bar2D as lines do.
                        case "0": return input.Flat ? LlChartType.AreaSimple : LlChartType.Bar2D;
                        case "3": return input.Flat ? LlChartType.AreaStacked : LlChartType.Bar2D;
                        case "4": return input.Flat ? LlChartType.AreaStackedRealtive : LlChartType.Bar2D;
                    }
                    break;

                case "4":   // LlChartEngineBubble
                    switch (input.DataMode)
                    {
                        // Bubble charts use DataMode "1" for sorted and "5" for scattered;
                        // non-flat bubbles map to Bar2D.
                        case "1": return input.Flat ? LlChartType.BubbleSorted : LlChartType.Bar2D;
                        case "5": return input.Flat ? LlChartType.BubbleScattered : LlChartType.Bar2D;
                    }
                    break;

                case "5":   // LlChartEngineFunnel
                    switch (input.SubTypeIndex)
                    {
                        // Funnels ignore Flat and DataMode and depend only on SubTypeIndex: "0" is
                        // vertical and "1" is horizontal.
                        case "0": return LlChartType.FunnelVertical;
                        case "1": return LlChartType.FunnelHorizontal;
                    }
                    break;

                    case "6":   // LlChartEngineShapeFile
                    // Shape-file charts ignore every other code.
                    return LlChartType.ShapeFile;
            }

            // Any ChartType outside "0" to "6", null included, and any unmatched sub-code ends
            // here as Bar2D.
            return LlChartType.Bar2D;
        }

        /// <summary>
        /// Chooses the chart-engine subclass with the same codes as SafeChartTypeCast and wraps the
        /// same input. Where SafeChartTypeCast falls back to Bar2D, this method returns the
        /// untouched base wrapper instead. For example, ChartType "2" with Flat false gives Bar2D
        /// there but the plain input here.
        /// </summary>
        public static PropertyChartEngineBase SafeChartEngineCast(PropertyChartEngineBase input)
        {
            switch (input.ChartType)
            {
                case "0":   // LlChartEnginePie
                    switch (input.SubTypeIndex)
                    {
                        case "0": return input.Flat ? new PropertyChartEnginePie2D(input) : new PropertyChartEnginePie3D(input);
                        case "1": return input.Flat ? new PropertyChartEngineDonut2D(input) : new PropertyChartEngineDonut3D(input);
                    }
                    break;

                case "1":   // LlChartEngineBar
                    switch (input.DataMode)
                    {
                        case "0": return input.Flat ? new PropertyChartEngineBar2D(input) : new PropertyChartEngineBar3D(input);
                        // A flat multi-row bar has no dedicated subclass, so the base wrapper
                        // comes back unchanged.
                        case "1": return input.Flat ? input : new PropertyChartEngineBar3DMultiRow(input);
                        case "2": return input.Flat ? new PropertyChartEngineBar2DClustered(input) : new PropertyChartEngineBar3DClustered(input);
                        case "3": return input.Flat ? new PropertyChartEngineBar2DStacked(input) : new PropertyChartEngineBar3DStacked(input);
                        case "4": return input.Flat ? new PropertyChartEngineBar2DStackedRelative(input) : new PropertyChartEngineBar3DStackedRelative(input);
                    }
                    break;

                case "2":   // LlChartEngineLine
                    // Only flat line charts get a subclass; non-flat lines and unlisted DataModes
                    // break out and return the input.
                    if (input.Flat)
                    {
                        switch (input.DataMode)
                        {
                            case "0": return new PropertyChartEngineLineSimple(input);
                            case "1": return new PropertyChartEngineLineMultiRow(input);
                            case "3": return new PropertyChartEngineLineStacked(input);
                            case "4": return new PropertyChartEngineLineStackedRelative(input);
                        }
                    }
                    break;

                case "3":   // LlChartEngineArea
                    // Areas follow the same rule as lines: flat with DataMode "0", "3" or "4"
                    // only.
                    if (input.Flat)
                    {
                        switch (input.DataMode)
                        {
                            case "0": return new PropertyChartEngineAreaSimple(input);
                            case "3": return new PropertyChartEngineAreaStacked(input);
                            case "4": return new PropertyChartEngineAreaStackedRelative(input);
                        }
                    }
                    break;

                case "4":   // LlChartEngineBubble
                    switch (input.DataMode)
                    {
                        // Non-flat bubbles keep the base wrapper, matching SafeChartTypeCast,
                        // which maps them to no bubble type.
                        case "1": return input.Flat ? new PropertyChartEngineBubbleSorted(input) : input;
                        case "5": return input.Flat ? new PropertyChartEngineBubbleScattered(input) : input;
                    }
                    break;

                case "5":   // LlChartEngineFunnel
                    switch (input.SubTypeIndex)
                    {
                        // Funnels are chosen by SubTypeIndex alone, whatever Flat holds.
                        case "0": return new PropertyChartEngineFunnelVertical(input);
                        case "1": return new PropertyChartEngineFunnelHorizontal(input);
                    }
                    break;

                case "6":   // LlChartEngineShapeFile:
                    return new PropertyChartEngineShapeFile(input);
            }

            // Unknown or null ChartType values, and unmatched sub-codes, return the input so that
            // callers always get a usable engine wrapper.
            return input;
        }

        /// <summary>
        /// Returns an instance of a different PropertyInputButtonActionBase-derived class, depending on what the caller wants. This method was added to encapsulate the necessary cast code.
        /// </summary>
        /// <returns>An instance of a class derived from PropertyInputButtonActionBase</returns>
        public static PropertyInputButtonActionBase SafeButtonActionCast(PropertyInputButtonActionBase input)
        {
            // ActionType "0" to "3" picks the subclass. Any other value, null included, returns
            // the input unchanged.
            switch (input.ActionType)
            {
                case "0":
                    return new PropertyInputButtonActionSendTo(input);
                case "1":
                    return new PropertyInputButtonActionSaveAs(input);
                case "2":
                    return new PropertyInputButtonActionHttpPost(input);
                case "3":
                    return new PropertyInputButtonActionLink(input);
                default:
                    return input;
            }
        }

        /// <summary>
        /// Determines whether two Object instances are of equal type.
        /// </summary>
        /// <returns>True, if both objects are of equal type</returns>
        public static bool ObjectsAreOfEqualType(Object object1, Object object2)
        {
            // Compares exact runtime types, so a derived instance and its base type compare as
            // unequal. Both arguments must be non-null because GetType is called on each.
            return (object1.GetType() == object2.GetType());
        }

        /// <summary>
        /// Holds chart settings before they are written. SubTypeIndex stays null unless a funnel,
        /// pie or donut sets it.
        /// </summary>
        public class ChartDefinitions
        {
            public string ChartType { get; set; }
            public string DataMode { get; set; }
            /// <summary>
            /// Defaults to false until AdjustChartDefinitionSettings sets it for a listed chart
            /// type.
            /// </summary>
            public bool Flat { get; set; }
            public string SubTypeIndex { get; set; }
        }

        /// <summary>
        /// Writes the Style code that SafeDomGaugeTypeCast reads back: Round is "0", LinearVertical
        /// is "1" and LinearHorizontal is "2".
        /// </summary>
        public static void AdjustGaugeDefinitionSettings(LlDomGaugeType gaugeType, PropertyGaugeDefinition definition)
        {
            switch (gaugeType)
            {
                case LlDomGaugeType.Round:
                    definition.SetProperty("Style", "0");
                    break;
                case LlDomGaugeType.LinearVertical:
                    definition.SetProperty("Style", "1");
                    break;
                case LlDomGaugeType.LinearHorizontal:
                    definition.SetProperty("Style", "2");
                    break;
                default:
                    // Any other gauge type leaves the stored Style as it was.
                    break;
            }
        }

        /// <summary>
        /// Reverses AdjustGaugeDefinitionSettings on the Style code.
        /// </summary>
        public static LlDomGaugeType SafeDomGaugeTypeCast(PropertyGaugeDefinition input)
        {
            switch (input.Style)
            {
                case "0":
                    return LlDomGaugeType.Round;
                case "1":
                    return LlDomGaugeType.LinearVertical;
                case "2":
                    return LlDomGaugeType.LinearHorizontal;
                default:
                    break;
            }

            // An unknown or null Style reads as Round, so Round is also the result for data that
            // never had a Style written.
            return LlDomGaugeType.Round;
        }

        /// <summary>
        /// Fills a ChartDefinitions with the codes that SafeChartTypeCast maps back to the same
        /// chart type. For example, Bar3DMultiRow sets ChartType "1", DataMode "1" and Flat false,
        /// and reading those codes back yields Bar3DMultiRow again. An enum value not matched here
        /// leaves the fields at their defaults: null strings and Flat false.
        /// </summary>
        public static void AdjustChartDefinitionSettings(LlChartType chartType, ChartDefinitions definition)
        {
            switch (chartType)
            {
                // Union Bar
                case LlChartType.Bar2D:
                    definition.ChartType = "1";
                    definition.DataMode = "0";
                    definition.Flat = true;
                    break;
                case LlChartType.Bar2DClustered:
                    definition.ChartType = "1";
                    definition.DataMode = "2";
                    definition.Flat = true;
                    break;
                case LlChartType.Bar2DStacked:
                    definition.ChartType = "1";
                    definition.DataMode = "3";
                    definition.Flat = true;
                    break;
                case LlChartType.Bar2DStackedRelative:
                    definition.ChartType = "1";
                    definition.DataMode = "4";
                    definition.Flat = true;
                    break;
                case LlChartType.Bar3D:
                    definition.ChartType = "1";
                    definition.DataMode = "0";
                    definition.Flat = false;
                    break;
                case LlChartType.Bar3DClustered:
                    definition.ChartType = "1";
                    definition.DataMode = "2";
                    definition.Flat = false;
                    break;
                // Multi-row exists only as 3D, so no flat case writes DataMode "1" for ChartType
                // "1".
                case LlChartType.Bar3DMultiRow:
                    definition.ChartType = "1";
                    definition.DataMode = "1";
                    definition.Flat = false;
                    break;
                case LlChartType.Bar3DStacked:
                    definition.ChartType = "1";
                    definition.DataMode = "3";
                    definition.Flat = false;
                    break;
                case LlChartType.Bar3DStackedRelative:
                    definition.ChartType = "1";
                    definition.DataMode = "4";
                    definition.Flat = false;
                    break;

                // Union Line
                case LlChartType.LineStacked:
                    definition.ChartType = "2";
                    definition.DataMode = "3";
                    definition.Flat = true;
                    break;
                case LlChartType.LineStackedRelative:
                    definition.ChartType = "2";
                    definition.DataMode = "4";
                    definition.Flat = true;
                    break;
                case LlChartType.LineMultiRow:
                    definition.ChartType = "2";
                    definition.DataMode = "1";
                    definition.Flat = true;
                    break;
                case LlChartType.LineSimple:
                    definition.ChartType = "2";
                    definition.DataMode = "0";
                    definition.Flat = true;
                    break;

                // Union Pie (only simple pies are supported)
                case LlChartType.Pie2D:
                    // Pies and donuts share ChartType "0" and DataMode "0"; SubTypeIndex "0" marks
                    // the pie and "1" marks the donut.
                    definition.ChartType = "0";
                    definition.SubTypeIndex = "0";
                    definition.DataMode = "0";
                    definition.Flat = true;
                    break;
                case LlChartType.Pie3D:
                    definition.ChartType = "0";
                    definition.SubTypeIndex = "0";
                    definition.DataMode = "0";
                    definition.Flat = false;
                    break;

                // Union Area
                case LlChartType.AreaSimple:
                    definition.ChartType = "3";
                    definition.DataMode = "0";
                    definition.Flat = true;
                    break;
                case LlChartType.AreaStacked:
                    definition.ChartType = "3";
                    definition.DataMode = "3";
                    definition.Flat = true;
                    break;
                case LlChartType.AreaStackedRealtive:
                    definition.ChartType = "3";
                    definition.DataMode = "4";
                    definition.Flat = true;
                    break;

                // Union Bubble
                case LlChartType.BubbleSorted:
                    definition.ChartType = "4";
                    definition.DataMode = "1";
                    definition.Flat = true;
                    break;
                case LlChartType.BubbleScattered:
                    definition.ChartType = "4";
                    definition.DataMode = "5";
                    definition.Flat = true;
                    break;

                // Union Funnel
                case LlChartType.FunnelHorizontal:
                    // Funnels get DataMode "0" and Flat true, but SafeChartTypeCast reads only
                    // SubTypeIndex for them, so SubTypeIndex alone decides the direction.
                    definition.ChartType = "5";
                    definition.DataMode = "0";
                    definition.Flat = true;
                    definition.SubTypeIndex = "1";
					break;
                case LlChartType.FunnelVertical:
                    definition.ChartType = "5";
                    definition.DataMode = "0";
                    definition.Flat = true;
                    definition.SubTypeIndex = "0";
                    break;

                // Donut and shape file
                case LlChartType.Donut2D:
                    definition.ChartType = "0";
                    definition.DataMode = "0";
                    definition.SubTypeIndex = "1";
                    definition.Flat = true;
                    break;
                case LlChartType.Donut3D:
                    definition.ChartType = "0";
                    definition.DataMode = "0";
                    definition.SubTypeIndex = "1";
                    definition.Flat = false;
                    break;
                case LlChartType.ShapeFile:
                    // Shape files set no SubTypeIndex, so the PropertyChartDefinition overload
                    // keeps whatever value was stored before.
                    definition.ChartType = "6";
                    definition.DataMode = "0";
                    definition.Flat = true;
                    break;
            }
        }

        /// <summary>
        /// Applies the codes for chartType to a live chart definition. It first fills a temporary
        /// ChartDefinitions through the other overload, then copies the values into the DOM.
        /// </summary>
        public static void AdjustChartDefinitionSettings(LlChartType chartType, PropertyChartDefinition definition)
        {
            // A fresh object is used each time, so SubTypeIndex is null unless this chart type
            // sets it.
            ChartDefinitions settings = new ChartDefinitions();

            AdjustChartDefinitionSettings(chartType, settings);
            // force construction of outer object
            definition.GetObject("ChartEngine", true).SetProperty("ChartType", settings.ChartType);


            // DataMode and Flat are written only after ChartType, through the ChartEngine object
            // that the previous call created.
            definition.ChartEngine.DataMode = settings.DataMode;
            definition.ChartEngine.Flat = settings.Flat;

            // SubTypeIndex is written only for funnels, pies and donuts; for other chart types the
            // stored value is kept.
            if (settings.SubTypeIndex != null)
            {
                definition.ChartEngine.SubTypeIndex = settings.SubTypeIndex;
            }
        }
    }
}
