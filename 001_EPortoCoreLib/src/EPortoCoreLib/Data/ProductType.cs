using System.Collections.Generic;

namespace EPortoCoreLib.Data
{
    ///<summary>
    ///Represents a product type (a group of products with the same size limits and zone).
    ///</summary>
    public class ProductType
    {
        #region getter and setter methods

        public int Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Base price in cents.
        /// </summary>
        public int BasePrice { get; set; }

        /// <summary>
        /// Country zone (1: national, 2: EU, 3: world), matched against Country.Zone.
        /// </summary>
        public int CountryZone { get; set; }

        public int MinLength { get; set; }
        public int MinWidth { get; set; }
        public int MinHeight { get; set; }
        public int MinWeight { get; set; }
        public int MinDiameter { get; set; }
        public int MaxLength { get; set; }
        public int MaxWidth { get; set; }
        public int MaxHeight { get; set; }
        public int MaxWeight { get; set; }
        public int MaxDiameter { get; set; }

        /// <summary>
        /// The extra services offered for this type, as read from the database; null when there are none.
        /// </summary>
        public List<ExtraService> ExtraServices { get; set; }

        /// <summary>
        /// The extra services by name, collected while importing the product list.
        /// </summary>
        public Dictionary<string, ExtraService> ExtraServicesDict { get; set; }

        #endregion

        #region constructors

        public ProductType()
        {
            ExtraServicesDict = new Dictionary<string, ExtraService>();
        }

        #endregion

        /// <summary>
        /// The product combo box shows the name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
