/*
 * Contract for rendering a franking to an image. The image size and the sender and recipient areas
 * are in millimetres, and line breaks in the sender text are replaced by a configurable string.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace EPortoCoreLib.Interfaces
{
    public interface IEPortoPrinter
    {
        #region methods

        Image PrintFranking(IFrankingObject franking);

        #endregion

        #region properties

        Color PrintedImageBackgroundColor { get; set; }

        Size PrintedImageSizeInMM { get; set; }

        Rectangle RecipientRectangleInMM { get; set; }

        string SenderCarriageReturnsAndLineFeedsReplacementString { get; set; }

        float SenderFontSize { get; set; }

        Rectangle SenderRectangleInMM { get; set; }
        
        #endregion
    }
}
