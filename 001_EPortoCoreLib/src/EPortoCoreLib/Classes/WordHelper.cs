namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Provides unit conversions for text sizes.
    /// </summary>
    public static class WordHelper
    {
        /// <summary>
        /// Screen resolution the conversion is based on.
        /// </summary>
        private const float PIXEL_PER_INCH = 96f;

        private const float POINT_PER_INCH = 72f;

        /// <summary>
        /// Converts a size in points to pixels, e.g. 9 pt gives 12 px.
        /// </summary>
        public static float PointsToPixel(float points)
        {
            return points * PIXEL_PER_INCH / POINT_PER_INCH;
        }
    }
}
