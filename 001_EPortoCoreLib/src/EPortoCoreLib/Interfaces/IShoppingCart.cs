/*
 * Describes a cart of franking objects that can be cloned and is both its own enumerator and
 * enumerable. It exposes price and amount totals, purchase and mail-merge flags, link and id
 * strings, and ways to add, clear and check coverage against cents.
 */
using System;
using System.Collections.Generic;

namespace EPortoCoreLib.Interfaces
{
    public interface IShoppingCart : IEnumerator<IFrankingObject>, IEnumerable<IFrankingObject>, ICloneable
    {
        int TotalPrice { get; }

        int TotalAmount { get; }

        bool Purchased { get; set; }

        bool MailMerged { get; set; }

        string ArchiveLink { get; set; }

        string ManifestLink { get; set; }

        string TrackId { get; set; }

        string VocherId { get; set; }

        void Clear();

        bool CoversTotalPrice(int cents);

        List<IFrankingObject> Frankings { get; set; }

        void Add(IFrankingObject franking);

        void Add(List<IFrankingObject> frankings);
    }
}
