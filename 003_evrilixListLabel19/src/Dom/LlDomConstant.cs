using System;
using evrilix.ListLabel19.DesignerExtensions;

namespace evrilix.ListLabel19.Dom
{
    #region Enumerations
    /// <summary>
    /// Specifies the type of a table cell's horizontal link.
    /// </summary>
    [Flags]
    public enum LlDomHorizontalLinkType
    {
        /// <summary>
        /// The object's size is independant of the layout size (default value)
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// The object is positioned fixed to the start of the master layout. 
        /// The horizontal spacing between this object and the start of the master layout is constant.
        /// </summary>
        RelativeToStart = 0x00000001,

        /// <summary>
        /// The object is positioned fixed to the end of the master layout.
        /// The horizontal spacing between this object and the end of the master layout is constant.
        /// </summary>
        RelativeToEnd = 0x00000002,

        /// <summary>
        /// The object is positioned at the end of the master layout.
        /// The horizontal spacing between this object and the end of the master layout is constant. 
        /// If the master layout grows, the horizontal spacing between the object and the end of the master layout is constant. 
        /// If the object would overlap the end of the master layout, it is pushed forwards until it touches or intersects the end boundary, while the spacing is not maintained.
        /// If the end position is reached, No more objects are printed on this page. 
        /// There will be a new page to begin printing more objects after the master layout.
        /// When the master layout is finished, this object will be printed on this page at the current spacing.
        /// </summary>
        AtEnd = 0x00000003,

        /// <summary>
        /// The object is positioned at the end of the master layout.
        /// The horizontal spacing between this object and the end of the master layout is constant. 
        /// If the master layout grows, the horizontal spacing between the object and the end of the master layout is constant. 
        /// If the object would overlap the end of the master layout, it is pushed forwards until it touches or intersects the end boundary, while the spacing is not maintained.
        /// If the end position is reached, No more objects are printed on this page. 
        /// There will be a new page to begin printing more objects after the master layout.
        /// When the master layout is finished, this object will be printed on this page at the current spacing.
        /// The object will never be enlarged or shortened to fit to the master layout boundary. 
        /// </summary>
        AtEndKeepSize = 0x00004000,
    }

    /// <summary>
    /// Specifies the type of a table cell's vertical link.
    /// </summary>
    [Flags]
    public enum LlDomVerticalLinkType
    {
        /// <summary>
        /// The object's size is independant of the layout size (default value)
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// The object is positioned fixed to the start of the master layout. 
        /// The vertical spacing between this object and the start of the master layout is constant.
        /// </summary>
        RelativeToStart = 0x00000010,

        /// <summary>
        /// The object is positioned fixed to the end of the master layout.
        /// The vertical spacing between this object and the end of the master layout is constant.
        /// </summary>
        RelativeToEnd = 0x00000020,

        /// <summary>
        /// The object is positioned at the end of the master layout.
        /// The vertical spacing between this object and the end of the master layout is constant. 
        /// If the master layout grows, the vertical spacing between the object and the end of the master layout is constant. 
        /// If the object would overlap the end of the master layout, it is pushed forwards until it touches or intersects the end boundary, while the spacing is not maintained.
        /// If the end position is reached, No more objects are printed on this page. 
        /// There will be a new page to begin printing more objects after the master layout.
        /// When the master layout is finished, this object will be printed on this page at the current spacing.
        /// </summary>
        AtEnd = 0x00000030,

        /// <summary>
        /// The object is positioned at the end of the master layout.
        /// The vertical spacing between this object and the end of the master layout is constant. 
        /// If the master layout grows, the vertical spacing between the object and the end of the master layout is constant. 
        /// If the object would overlap the end of the master layout, it is pushed forwards until it touches or intersects the end boundary, while the spacing is not maintained.
        /// If the end position is reached, No more objects are printed on this page. 
        /// There will be a new page to begin printing more objects after the master layout.
        /// When the master layout is finished, this object will be printed on this page at the current spacing.
        /// The object will never be enlarged or shortened to fit to the master layout boundary. 
        /// </summary>
        AtEndKeepSize = 0x00004000,
    }

    /// <summary>
    /// Specifies the type of a table cell's horizontal size adaption.
    /// </summary>
    [Flags]
    public enum LlDomHorizontalSizeAdaptionType
    {
        /// <summary>
        /// The object's size is independant of the layout size (default value)
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// The object is enlarged proportionally with the master layout.
        /// </summary>
        Proportional = 0x00000100,

        /// <summary>
        /// The object is inverse enlarged proportionally with the master layout.
        /// </summary>
        Inverse = 0x00000200,
    }

    /// <summary>
    /// Specifies the type of a table cell's vertical size adaption.
    /// </summary>
    [Flags]
    public enum LlDomVerticalSizeAdaptionType
    {
        /// <summary>
        /// The object's size is independant of the layout size (default value)
        /// </summary>
        None = 0x00000000,

        /// <summary>
        /// The object is enlarged proportionally with the master layout.
        /// </summary>
        Proportional = 0x00001000,

        /// <summary>
        /// The object is inverse enlarged proportionally with the master layout.
        /// </summary>
        Inverse = 0x00002000,
    }
    #endregion
}
