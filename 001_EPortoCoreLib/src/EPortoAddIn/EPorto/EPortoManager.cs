/*
 * Turns franking objects into finished images. EPortoManager renders each franking through a
 * lazily built EPortoPrinter, configured from application settings, and keeps the most recent
 * result in LastImage. The public Insert and the explicit IEPortoManager.Update follow the same
 * path: print, then store the image if it is not null. The franking position is read from the
 * current user settings on every access. Document casts the document helper's object to ListLabel,
 * and the helper cannot be set to null.
 */
using evrilix.ListLabel19;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Data;
using EPortoCoreLib.Enums;
using EPortoCoreLib.Interfaces;
using EPortoGui.Classes;
using EPortoGui.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using Properties = evrilix.ListLabel25.Internetmarke.Properties;

namespace EPortoAddIn.EPorto
{
    /// <summary>
    /// Class for handling all EPortos inside a document.
    /// </summary>
    public class EPortoManager : IEPortoManager
    {
        /// <summary>
        /// Created on first use from the settings; later settings changes don't reach a printer
        /// that already exists.
        /// </summary>
        private EPortoPrinter ePortoPrinter;
        private IDocumentHelper documentHelper;

        /// <summary>
        /// EPortoManager constructor
        /// </summary>
        public EPortoManager()
        {
        }

        /// <summary>
        /// EPortoManager constructor
        /// </summary>
        /// <param name="documentHelper"></param>
        public EPortoManager(IDocumentHelper documentHelper)
        {
            DocumentHelper = documentHelper;
        }

        /// <summary>
        /// EPortoManager constructor
        /// </summary>
        /// <param name="frankingPositionLeftInCentimeters"></param>
        /// <param name="frankingPositionTopInCentimeters"></param>
        public EPortoManager(float frankingPositionLeftInCentimeters, float frankingPositionTopInCentimeters)
        {
            FrankingPositionLeftInCentimeters = frankingPositionLeftInCentimeters;
            FrankingPositionTopInCentimeters = frankingPositionTopInCentimeters;
        }

        /// <summary>
        /// EPortoPrinter for handling Printing Accordings to the franking parameters
        /// </summary>
        public EPortoPrinter EPortoPrinter
        {
            get
            {
                if (this.ePortoPrinter == null)
                {
                    // Settings are read once, here; a null sender replacement string makes the
                    // EPortoPrinter constructor throw ArgumentNullException.
                    this.ePortoPrinter = new EPortoPrinter(Properties.Settings.Default.EPortoRecipientAddressRectangleInMillimeter,
                                                Properties.Settings.Default.EPortoSenderAddressRectangleInMillimeter,
                                                Properties.Settings.Default.EPortoSenderAddressCarriageReturnsAndLineFeedsReplacementString,
                                                Properties.Settings.Default.EPorotSenderAddressFontSize,
                                                Properties.Settings.Default.EPortoImageSizeInMillimeter,
                                                Properties.Settings.Default.EPortoImageBackgroundcolor);
                }
                return this.ePortoPrinter;
            }
        }

        protected ListLabel Document
        {
            // Yields null when the helper's document object is not a ListLabel, and throws
            // NullReferenceException when no helper was ever set, as after the parameterless
            // constructor.
            get { return DocumentHelper.DocumentObject as ListLabel; }
        }

        public IDocumentHelper DocumentHelper
        {
            get
            {
                return documentHelper;
            }
            set
            {
                // Refusing null means Document can rely on a helper once one has been assigned
                // through this setter.
                if (value == null)
                {
                    throw new ArgumentNullException("value is null");
                }
                documentHelper = value;
            }
        }

        public int EmbeddedEPortoCount
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public bool ExistEmbeddedEPortos
        {
            get
            {
                Log.Info();
                // Reports false without inspecting any document, so
                // AddInManager.OnMailMergeDataSourceLoad resets its context on every call.
                return false;
            }
        }

        public bool ExistMailMergeEPortoPrototype
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        public IFrankingObject FirstMailMergePrototypeFranking
        {
            get
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Position from left (printable area) in cm
        /// </summary>
        public float FrankingPositionLeftInCentimeters
        {
            get
            {
                // Read from the current user's settings on each access and cast to float, so a
                // settings change shows up immediately.
                return (float)EPortoCoreLib.Classes.User.Instance.FrankingPositionLeft;
            }
            set
            {
            }
        }

        /// <summary>
        /// Position from top (printable area) in cm
        /// </summary>
        public float FrankingPositionTopInCentimeters
        {
            get
            {
                return (float)EPortoCoreLib.Classes.User.Instance.FrankingPositionTop;
            }
            set
            { }
        }

        /// <summary>
        /// The last non-null image produced by Insert or Update; rendering a franking without an
        /// image leaves the previous one in place.
        /// </summary>
        public Image LastImage { get; set; }

        public bool ExistMailMergeEPortoPrototypeInDocument(object document)
        {
            throw new NotImplementedException();
        }

        public List<string> ExtractFrankingGUIDFromDocumentImages()
        {
            throw new NotImplementedException();
        }

        public List<string> ExtractFrankingGUIDs()
        {
            throw new NotImplementedException();
        }

        public Dictionary<string, IFrankingObject> ExtractFrankings()
        {
            throw new NotImplementedException();
        }

        public IFrankingObject GetFrankingFromSelection(object selection)
        {
            throw new NotImplementedException();
        }

        public void Insert(IMailMergeFrankingObject mailMergeFranking)
        {
            throw new NotImplementedException();
        }

        public void Insert(IFrankingObject franking)
        {
            Log.Info();
            // Nothing is placed into a document here; the franking is rendered and the image is
            // only kept in LastImage.
            Update(franking);
        }

        public void Insert(IFrankingObject franking, object range)
        {
            throw new NotImplementedException();
        }

        public void InsertFloating(IFrankingObject franking, object range)
        {
            throw new NotImplementedException();
        }

        public void InsertIntoField(IFrankingObject franking, object field)
        {
            throw new NotImplementedException();
        }

        public void PrepareNextPrototype(IFrankingObject franking)
        {
            throw new NotImplementedException();
        }

        public void RemoveAllEPortoImages()
        {
            throw new NotImplementedException();
        }

        public void RemoveEPortoPrototypes(object document)
        {
            throw new NotImplementedException();
        }

        public void RemoveInconsistentEPortosFromContextAndDocument(IAddInContext context, DefaultRemovalAction defaultRemovalAction)
        {
            throw new NotImplementedException();
        }

        public void Reset(IFrankingObject franking)
        {
            throw new NotImplementedException();
        }

        public void ResetAll()
        {
            throw new NotImplementedException();
        }

        public void Update(IMailMergeFrankingObject mailMergeFranking)
        {
            throw new NotImplementedException();
        }

        private void Update(IFrankingObject franking)
        {
            // A null franking makes PrintFranking throw ArgumentNullException; a franking with no
            // FrankingImage yields null, and LastImage keeps its old value.
            Image printedFrankingImage = EPortoPrinter.PrintFranking(franking);
            if (printedFrankingImage != null)
            {
                LastImage = printedFrankingImage;
            }
        }

        #region IEPortoManager Members

        void IEPortoManager.Remove(IFrankingObject franking)
        {
            throw new NotImplementedException();
        }

        void IEPortoManager.Update(IFrankingObject franking)
        {
            // Same rendering as the private Update; callers holding an IEPortoManager reference
            // reach this method, because an explicit implementation is only visible through the
            // interface.
            Image printedFrankingImage = EPortoPrinter.PrintFranking(franking);
            if (printedFrankingImage != null)
            {
                LastImage = printedFrankingImage;
            }
        }

        #endregion
    }
}
