/*
 * Contract for operations on a word-processing document passed around as plain object values. It
 * covers creating ranges, printing, adding, renaming and removing images tagged by alternative
 * text, reading address blocks and their format, and reading the mail merge type. Positions and
 * sizes are floats in points.
 */
using EPortoCoreLib.Enums;
using System.Collections.Generic;
using System.Drawing;

namespace EPortoCoreLib.Interfaces
{
    public interface IDocumentHelper
    {
        #region methods

        object CreateRange(int start, int end);

        object CreateRange(object document, int start, int end);

        void PrintOut(bool background, bool append, object range, object items, 
            string copies, string pages, object pageType, bool printToFile, 
            bool collate, bool manuelDuplexPrint);

        void RemoveImagesByAlternativeText(string alternativText);

        void ResetMailMergeDataSource();

        bool ExchangeImageAlternativText(string srcAlternativeText, string destAlternativeText);

        /// <summary>
        /// Takes a prefix rather than a full alternative text, plus a default width, height and
        /// tolerance, all in points.
        /// </summary>
        void ResetImagesWithAlternativTextPrefix(string alternativTextPrefix, float defaultImageWidthInPoints, float defaultImageHeightInPoints, float toleranceInPoints);

        List<string> ExtractImageAlternativTexts();

        void ImportFrankingSpecsFromSelection(IFrankingObject franking, bool deleteRange);

        void ImportMailMergeSpecsFromSelection(IMailMergeFrankingObject mailMergeFranking);

        void SetDocument(object document);

        object GetAddressBlockFromSelection();

        object[] GetAddressBlocks();

        /// <summary>
        /// Returns the AddressFormatFlag bits for the parts of the given address field.
        /// </summary>
        AddressFormatFlag GetAddressFormatFromWordAddressField(object addressField);       

        bool InsertInlineImage(string ePortoDocumentVariableName, Image ePortoImage, object range);

        /// <summary>
        /// Unlike InsertInlineImage, this takes a left and top position in points, an anchor and a
        /// wrap type, and isRelativePosition says how the position is read.
        /// </summary>
        bool InsertImage(string ePortoDocumentVariableName, Image ePortoImage, float positionLeftInPoints, float positionTopInPoints, object anchor, bool isRelativePosition, object wdWrapType);

        /// <summary>
        /// Both position getters turn a relative position in points into an absolute one.
        /// </summary>
        float GetAbsolutePositionLeftInPoints(float relativePositionLeftInPoints);

        float GetAbsolutePositionTopInPoints(float relativePositionTopInPoints);

        MailMergeType GetMailMergeType(object doc);

        #endregion

        #region properties

        object Selection { get; }

        object DocumentObject { get; }

        bool ScreenUpdating { get; set; }

        MailMergeType MailMergeType { get; }

        #endregion
    }
}
