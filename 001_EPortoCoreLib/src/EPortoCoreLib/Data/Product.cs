using System;
using System.Collections.Generic;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Data
{
    ///<summary>
    ///Represents a postal product of the product list (PPL).
    ///</summary>
    public class Product : IProduct
    {
        #region getter and setter methods

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// The product code of the PPL, sent to the web service.
        /// </summary>
        public int PplId { get; set; }

        /// <summary>
        /// Price in cents, e.g. 85 for 0,85 EUR.
        /// </summary>
        public int Price { get; set; }

        public string Description { get; set; }

        public string Link { get; set; }

        /// <summary>
        /// Surcharge in cents for the extra services.
        /// </summary>
        public int AdditionalFee { get; set; }

        public ProductType ProductType { get; set; }

        /// <summary>
        /// Null when the product has no extra services.
        /// </summary>
        public List<ExtraService> ExtraServices { get; set; }

        /// <summary>
        /// Name and price for list views, e.g. "Standardbrief (0,85 EUR)".
        /// </summary>
        public string ListViewFormat
        {
            get { return string.Format("{0} ({1:0.00} EUR)", Name, (decimal)Price / 100); }
        }

        #endregion
    }
}
