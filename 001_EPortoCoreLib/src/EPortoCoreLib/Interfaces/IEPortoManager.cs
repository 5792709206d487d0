/*
 * Contract for placing, updating and removing single and mail merge frankings in the document.
 * Insert has overloads with no range, with a range, floating and into a field. DefaultState embeds
 * the context franking through Insert, and Checkout calls Update for each purchased franking after
 * setting its image. The franking position is held in centimetres, unlike the point-based document
 * helper this contract holds.
 */
using System.Collections.Generic;
using System.Drawing;
using EPortoCoreLib.Enums;

namespace EPortoCoreLib.Interfaces
{
    public interface IEPortoManager
    {
        #region methods

        void RemoveEPortoPrototypes(object document);

        bool ExistMailMergeEPortoPrototypeInDocument(object document);

        /// <summary>
        /// Takes the whole context and a DefaultRemovalAction that says whether to remove, keep, or
        /// decide by purchase state.
        /// </summary>
        void RemoveInconsistentEPortosFromContextAndDocument(IAddInContext context, DefaultRemovalAction defaultRemovalAction);

        void RemoveAllEPortoImages();

        void ResetAll();

        void Reset(IFrankingObject franking);

        List<string> ExtractFrankingGUIDFromDocumentImages();

        List<string> ExtractFrankingGUIDs();

        Dictionary<string, IFrankingObject> ExtractFrankings();

        void Insert(IFrankingObject franking);

        void Insert(IMailMergeFrankingObject mailMergeFranking);

        void Insert(IFrankingObject franking, object range);

        void InsertFloating(IFrankingObject franking, object range);

        void InsertIntoField(IFrankingObject franking, object field);

        void Remove(IFrankingObject franking);

        void Update(IFrankingObject franking);

        /// <summary>
        /// Updates the mail merge franking object.
        /// </summary>
        /// <param name="mailMergeFranking">Input object, cannot be <c>null</c></param>
        void Update(IMailMergeFrankingObject mailMergeFranking);

        IFrankingObject GetFrankingFromSelection(object selection);

        void PrepareNextPrototype(IFrankingObject franking);

        #endregion

        #region properties

        int EmbeddedEPortoCount { get; }

        IDocumentHelper DocumentHelper { get; set; }

        float FrankingPositionLeftInCentimeters { get; set; }

        float FrankingPositionTopInCentimeters { get; set; }

        bool ExistEmbeddedEPortos { get; }

        bool ExistMailMergeEPortoPrototype { get; }

        IFrankingObject FirstMailMergePrototypeFranking { get; }

        Image LastImage { get; set; }
        
        #endregion
    }
}
