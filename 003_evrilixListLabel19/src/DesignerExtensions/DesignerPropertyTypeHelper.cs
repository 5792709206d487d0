/*
 * Turns a designer property type into the fixed name the engine expects, with one switch case per
 * mapped value and no other state.
 */
namespace evrilix.ListLabel19.DesignerExtensions
{
    /// <summary>
    /// Maps designer property types to the type names the engine reads from the "Type" option.
    /// </summary>
    internal static class DesignerPropertyTypeHelper
    {
        /// <summary>
        /// Each of the ten mapped values returns its own enum member name spelled exactly, so
        /// DesignerPropertyType.PointSize gives "PointSize" and DesignerPropertyType.DialogBased
        /// gives "DialogBased".
        /// </summary>
        public static string GetString(DesignerPropertyType type)
        {
            switch (type)
            {
                case DesignerPropertyType.Boolean:
                    return "Boolean";
                case DesignerPropertyType.Text:
                    return "Text";
                case DesignerPropertyType.Numeric:
                    return "Numeric";
                case DesignerPropertyType.Dictionary:
                    return "Dictionary";
                case DesignerPropertyType.Unit:
                    return "Unit";
                case DesignerPropertyType.Percentage:
                    return "Percentage";
                case DesignerPropertyType.PointSize:
                    return "PointSize";
                case DesignerPropertyType.Color:
                    return "Color";
                case DesignerPropertyType.Font:
                    return "Font";
                case DesignerPropertyType.DialogBased:
                    return "DialogBased";
                // Any other value, such as an integer cast to the enum, yields null instead of an
                // exception.
                default:
                    return null;
            }
        }
    }
}
