using System.Collections;
using System.Collections.Generic;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// The frankings to buy in one checkout, and the result of that checkout. The cart is its
    /// own enumerator.
    /// </summary>
    public class ShoppingCart : IShoppingCart
    {
        #region member variables

        private List<IFrankingObject> frankings = new List<IFrankingObject>();
        private int position = -1;

        #endregion

        #region getter and setter methods

        public List<IFrankingObject> Frankings
        {
            get { return frankings; }
            set { frankings = value ?? new List<IFrankingObject>(); }
        }

        /// <summary>
        /// Sum of the product prices in cents; frankings without a product count nothing.
        /// </summary>
        public int TotalPrice
        {
            get
            {
                int total = 0;
                foreach (IFrankingObject franking in frankings)
                {
                    if (franking.Product != null)
                    {
                        total += franking.Product.Price;
                    }
                }
                return total;
            }
        }

        /// <summary>
        /// Number of frankings in the cart.
        /// </summary>
        public int TotalAmount
        {
            get { return frankings.Count; }
        }

        public bool Purchased { get; set; }

        public bool MailMerged { get; set; }

        public string ArchiveLink { get; set; }

        public string ManifestLink { get; set; }

        public string TrackId { get; set; }

        public string VocherId { get; set; }

        public IFrankingObject Current
        {
            get { return frankings[position]; }
        }

        object IEnumerator.Current
        {
            get { return Current; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Empties the cart and forgets the result of an earlier checkout.
        /// </summary>
        public void Clear()
        {
            frankings.Clear();
            Purchased = false;
            ArchiveLink = null;
            ManifestLink = null;
            TrackId = null;
            VocherId = null;
            Reset();
        }

        public void Add(IFrankingObject franking)
        {
            frankings.Add(franking);
        }

        public void Add(List<IFrankingObject> frankings)
        {
            this.frankings.AddRange(frankings);
        }

        /// <summary>
        /// True if the given amount in cents pays for the whole cart.
        /// </summary>
        public bool CoversTotalPrice(int cents)
        {
            return cents >= TotalPrice;
        }

        public bool MoveNext()
        {
            position++;
            return position < frankings.Count;
        }

        public void Reset()
        {
            position = -1;
        }

        public void Dispose()
        {
            Reset();
        }

        public IEnumerator<IFrankingObject> GetEnumerator()
        {
            Reset();
            return this;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Copies the cart with its own list of the same frankings.
        /// </summary>
        public object Clone()
        {
            ShoppingCart clone = (ShoppingCart)MemberwiseClone();
            clone.frankings = new List<IFrankingObject>(frankings);
            clone.position = -1;
            return clone;
        }

        #endregion
    }
}
