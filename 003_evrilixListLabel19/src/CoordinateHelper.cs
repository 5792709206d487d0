using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace evrilix.ListLabel19
{
    /// <summary>
    /// A method class to provide helper methods for coordinate calculations.
    /// </summary>
    public static class CoordinateHelper
    {
        /// <summary>
        ///Converts a value to List &amp; Label's internal coordinate model with 1/1000mm units (SCM = 10^(-3) mm)
        /// </summary>
        /// <param name="value">The value that should be converted.</param>
        /// <param name="unit">The LlUnit which the original value uses.</param>
        public static int SCMFromPosition(double value, LlUnits unit)
        {
            // The int cast truncates toward zero, so any fraction of a 1/1000 mm unit is dropped.
            switch (unit)
            {
                case LlUnits.Millimeter_1_10:
                case LlUnits.Millimeter_1_100:
                case LlUnits.Millimeter_1_1000:
                    return (int)(value * 1000);
                case LlUnits.Inch_1_100:
                case LlUnits.Inch_1_1000:
                    return (int)((value * 2.54 * 10) * 1000);
            }

            // Units not listed above get the same scaling as the millimeter ones.
            return (int)(value * 1000);
        }

        /// <summary>
        /// A method to convert a value from one LlUnit to the other.
        /// </summary>
        /// <param name="value">The value that should be converted</param>
        /// <param name="source">The original enumeration</param>
        /// <param name="target">The new LlUnit</param>
        /// <param name="graphics">The graphics object to calculate with. If the source or destination LlUnit is Pixel then this parameter has to be supplied.</param>
        /// <returns>The converted value.</returns>
        public static double ConvertUnit(double value, ConversionUnit source, LlUnits target, Graphics graphics)
        {
            // The result stays 0 for any source or target not handled below, so an unknown
            // combination returns 0 instead of throwing.
            double result = 0;

            switch (source)
            {
                case ConversionUnit.Point:
                    switch (target)
                    {
                        case LlUnits.Inch_1_100:
                            result = value;
                            break;
                        case LlUnits.Inch_1_1000:
                            result = value * 10;
                            break;
                        case LlUnits.Millimeter_1_10:
                            result = value * 2.54;
                            break;
                        case LlUnits.Millimeter_1_100:
                            result = value * 2.54 * 10;
                            break;
                        case LlUnits.Millimeter_1_1000:
                            result = value * 2.54 * 100;
                            break;
                    }
                    break;
                case ConversionUnit.Pixel:
                    // Only pixel input needs a device. The point and twip branches ignore
                    // graphics.
                    if (graphics == null)
                    {
                        throw new ArgumentNullException("graphics", "To convert into pixel a valid graphics object is necessary.");
                    }
                    switch (target)
                    {
                        case LlUnits.Inch_1_100:
                            // Only DpiX is used, so every value uses the horizontal resolution
                            // whatever its direction. For example, 96 px at 96 dpi is one inch,
                            // which gives 100.
                            result = (value / graphics.DpiX) * 100;
                            break;
                        case LlUnits.Inch_1_1000:
                            result = (value / graphics.DpiX) * 1000;
                            break;
                        case LlUnits.Millimeter_1_10:
                            // Inches times 254 gives tenths of a millimeter, so 96 px at 96 dpi
                            // gives 254.
                            result = (value / graphics.DpiX) * 2.54 * 100;
                            break;
                        case LlUnits.Millimeter_1_100:
                            result = (value / graphics.DpiX) * 2.54 * 1000;
                            break;
                        case LlUnits.Millimeter_1_1000:
                            result = (value / graphics.DpiX) * 2.54 * 10000;
                            break;
                    }
                    break;
                case ConversionUnit.Twip:
                    // One inch is 1440 twips, so 1440 twips give 100 in Inch_1_100 and 2540 in
                    // Millimeter_1_100.
                    double twipsPerInch = 1440;
                    switch (target)
                    {
                        case LlUnits.Inch_1_100:
                            result = (value / twipsPerInch) * 100;
                            break;
                        case LlUnits.Inch_1_1000:
                            result = (value / twipsPerInch) * 1000;
                            break;
                        case LlUnits.Millimeter_1_10:
                            result = (value / twipsPerInch) * 2.54 * 100;
                            break;
                        case LlUnits.Millimeter_1_100:
                            result = (value / twipsPerInch) * 2.54 * 1000;
                            break;
                        case LlUnits.Millimeter_1_1000:
                            result = (value / twipsPerInch) * 2.54 * 10000;
                            break;
                    }
                    break;
                case ConversionUnit.CM:
                    switch (target)
                    {
                        case LlUnits.Inch_1_100:
                            result = value / 254;
                            break;
                        case LlUnits.Inch_1_1000:
                            result = value / 25.4;
                            break;
                        case LlUnits.Millimeter_1_10:
                            result = value / 100;
                            break;
                        case LlUnits.Millimeter_1_100:
                            result = value / 10;
                            break;
                        case LlUnits.Millimeter_1_1000:
                            result = value;
                            break;
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// A method to convert a value from any LlUnit to a pixel resolution.
        /// </summary>
        /// <param name="value">The original value.</param>
        /// <param name="source">The LlUnit that specifies the original unit.</param>
        /// <param name="dpi">The dpi resolution to use for the pixel conversion.</param>
        /// <returns>The converted value.</returns>
        public static double ConvertToPixel(double value, LlUnits source, int dpi)
        {
            // Unlisted source units leave the result at 0.
            double result = 0;

            switch (source)
            {
                // This is the inverse of the pixel branch in ConvertUnit, with the caller
                // supplying dpi instead of a Graphics object. For example, 100 at 300 dpi gives
                // 300 px.
                case LlUnits.Inch_1_100:
                    result = (value * dpi) / 100;
                    break;
                case LlUnits.Inch_1_1000:
                    result = (value * dpi) / 1000;
                    break;
                case LlUnits.Millimeter_1_10:
                    // 254 tenths of a millimeter make one inch, so at 96 dpi they give 96 px.
                    result = (value * dpi) / 2.54 / 100;
                    break;
                case LlUnits.Millimeter_1_100:
                    result = (value * dpi) / 2.54 / 1000;
                    break;
                case LlUnits.Millimeter_1_1000:
                    result = (value * dpi) / 2.54 / 10000;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Enumeration for specifying the original units for the conversion.
        /// </summary>
        public enum ConversionUnit
        {
            /// <summary>
            /// Redables GDI point unit. Point and twip are used to describe screen and paper coordinates, while pixel specifies the coordinates on the screen only.
            /// </summary>
            Point,
            /// <summary>
            /// Redables the pixel unit. Point and twip are used to describe screen and paper coordinates, while pixel specifies the coordinates on the screen only.
            /// </summary>
            Pixel,
            /// <summary>
             /// Redables GDI twip unit. Point and twip are used to describe screen and paper coordinates, while pixel specifies the coordinates on the screen only.
            /// </summary>
            Twip,
            /// <summary>
            /// The internal coordinate model, 1/1000 mm (SCM); 25400 units make one inch.
            /// </summary>
            CM
        }  ;
    }
}
