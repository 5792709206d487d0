/*
 * Builds the product catalogue from the XML database: products, product types, extra services and
 * the two link tables that attach extra services to products and to product types. Each table is
 * read once into a private lazy field and kept for the store's lifetime, with no reset. Converting
 * a product pulls its type from ProductTypesDict and its services through ProductExtraServices and
 * ExtraServices, and loading the types pulls ProductTypeExtraServices, so the first product access
 * loads all five tables. A bad product row is dropped, while a bad row in another table ends that
 * table's load early.
 */
using System.Collections.Generic;
using System.Linq;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class ProductStore : Store
    {
        /// <summary>
        /// When GetProducts fails it returns null, so this returns null too, the field stays null
        /// and the next access reads again.
        /// </summary>
        public List<Product> Products
        {
            get
            {
                if (products == null)
                {
                    products = GetProducts();
                }

                return products;
            }
            private set { products = value; }
        }
        private List<Product> products = null;

        private List<ProductType> productTypes = null;
        private Dictionary<int, ProductType> productTypesDict = null;
        private Dictionary<int, ExtraService> extraServices = null;
        private Dictionary<int, List<int>> productExtraServices = null;
        private Dictionary<int, List<int>> productTypeExtraServices = null;
        
        /// <summary>
        /// Keyed by product type Id; ConvertToProduct looks up ProductTypeId here, so products
        /// share these ProductType instances.
        /// </summary>
        private Dictionary<int, ProductType> ProductTypesDict
        {
            get
            {
                if (productTypesDict == null)
                {
                    productTypesDict = GetProductTypes();
                }
                
                return productTypesDict;
            }
            set { productTypesDict = value; }
        }

        /// <summary>
        /// Built once from the dictionary's values, in its enumeration order, holding the same
        /// instances as ProductTypesDict.
        /// </summary>
        public List<ProductType> ProductTypes
        {
            get
            {
                if (productTypes == null)
                {
                    productTypes = ProductTypesDict.Values.ToList();
                }
                
                return productTypes;
            }
            private set { productTypes = value; }
        }

        private Dictionary<int, ExtraService> ExtraServices
        {
            get
            {
                if (extraServices == null)
                {
                    extraServices = GetExtraServices();
                }
                
                return extraServices;
            }
            set { extraServices = value; }
        }

        private Dictionary<int, List<int>> ProductExtraServices
        {
            get
            {
                if (productExtraServices == null)
                {
                    productExtraServices = GetProductExtraServices();
                }
                
                return productExtraServices;
            }
            set { productExtraServices = value; }
        }

        private Dictionary<int, List<int>> ProductTypeExtraServices
        {
            get
            {
                if (productTypeExtraServices == null)
                {
                    productTypeExtraServices = GetProductTypeExtraServices();
                }
                
                return productTypeExtraServices;
            }
            set { productTypeExtraServices = value; }
        }

        public ProductStore() { }
        public ProductStore(IRegistryWrapper registry)
        {
            Registry = registry;
        }


        /// <summary>
        /// Maps a product's linked ids to ExtraService objects. A product without links gives null,
        /// not an empty list; an id missing from ExtraServices throws KeyNotFoundException, which
        /// ConvertToProduct catches, dropping that product.
        /// </summary>
        List<ExtraService> GetExtraServicesByProductId(int productId)
        {
            List<ExtraService> result = null;

            if (ProductExtraServices != null && ExtraServices != null && ProductExtraServices.ContainsKey(productId)) 
            {
				var ids = ProductExtraServices [productId];
				if (ids != null && ids.Count > 0) {
					result = new List<ExtraService> ();
					foreach (int extraServiceId in ids) { 
						result.Add (ExtraServices [extraServiceId]); 
					}
				}
			}
			
			return result;
		}

		/// <summary>
		/// Runs while GetProductTypes is still filling the types, so an unknown extra-service id
		/// throws into that loop and ends it, keeping only the types read before.
		/// </summary>
		List<ExtraService> GetExtraServicesByProductTypeId(int productTypeId)
        {
			List<ExtraService> result = null;

			if (ProductTypeExtraServices.ContainsKey(productTypeId)) 
            {
                var ids = ProductTypeExtraServices[productTypeId];
				if (ids != null && ids.Count > 0) {
					result = new List<ExtraService> ();
					foreach (int productTypeExtraServiceId in ids) {
						result.Add(ExtraServices[productTypeExtraServiceId]); 
					}
				}
			}
			
			return result;
		}

		/// <summary>
		/// Every numeric column goes through int.Parse and ProductTypeId must name a loaded type;
		/// any failure is logged and gives null instead of a half-filled Product.
		/// </summary>
		Product ConvertToProduct(Dictionary<string,string> item)
		{
			Product product = null;
			try
			{
				product = new Product();
				product.Id = int.Parse (item ["Id"]);
				product.Name = item ["Name"];
				product.Price = int.Parse (item ["Price"]);
				product.Description = item ["Description"];
				product.ProductType = ProductTypesDict [int.Parse (item ["ProductTypeId"])];
				product.PplId = int.Parse (item ["PplId"]);
				product.AdditionalFee = int.Parse (item ["AdditionalFee"]);
				product.Link = item ["Link"];
				product.ExtraServices = GetExtraServicesByProductId (product.Id);
			}
			catch ( System.Exception e)
			{
				Log.Error(e);
				product = null;
			}
			return product;
		}

		/// <summary>
		/// Reads the products again through GetProducts, not the cached Products, then keeps each
		/// type whose CountryZone equals country.Zone and that at least one product uses. The ==
		/// test matches because ConvertToProduct assigns types from the same cached dictionary
		/// ProductTypes lists. A zone-2 type whose products are all filtered as Vertragsprodukt is
		/// left out for a zone-2 country.
		/// </summary>
		public List<ProductType> GetProductTypesByCountry(Country country)
		{
			List<ProductType> result = new List<ProductType>();
			List<Product> productList = GetProducts();
			foreach (ProductType productType in ProductTypes) {
				if (productType.CountryZone == country.Zone && (productList.Any (p => p.ProductType == productType))) {
					result.Add (productType);
				}
			}
			return result;
		}

		/// <summary>
		/// Unlike GetProducts, this keeps products whose Description starts with "Vertragsprodukt".
		/// A missing node, a bad row or a query error all give null.
		/// </summary>
		public Product GetProduct(int id)
        {
            Log.Info(string.Format("ProductStore.GetProduct (id:{0})", id));

			Product product = null;
			try
			{
				var queryResult = XmlDatabase.SelectNode(string.Format("Products/Product[Id='{0}']", id.ToString()));
				if (queryResult != null)
				{
					product = ConvertToProduct(queryResult);
				}
			}
			catch (System.Exception e)
			{
				Log.Error(e);
				product = null;
			}
			return product;
			
        }

        List<Product> GetProducts()
        {
            Log.Info();
			var products = new List<Product>();
			try
			{
				var queryResult = XmlDatabase.SelectNodes("Products/Product");
				Product product = null;
				foreach (var item in queryResult)
				{
					product = ConvertToProduct(item);
					// Rows that fail conversion are skipped; any exception outside
					// ConvertToProduct makes the whole result null.
					if (product != null && ! product.Description.StartsWith("Vertragsprodukt"))
						products.Add (product);
				}
			}
			catch (System.Exception e)
			{
				Log.Error (e);
				products = null;
			}
			return products;
        }


        Dictionary<int, ExtraService> GetExtraServices()
        {
            Log.Info();
            var extraServices = new Dictionary<int, ExtraService> ();
			try
			{
				var queryResult = XmlDatabase.SelectNodes("ExtraServices/ExtraService");
				ExtraService extraService = null;
				foreach (var item in queryResult)
				{
					extraService = new ExtraService();
					extraService.Id = int.Parse(item ["Id"]);
					extraService.Name = item ["Name"];
					// Dictionary.Add throws on a repeated Id; the catch then returns the services
					// added so far.
					extraServices.Add (extraService.Id, extraService);
				}
			}
			catch (System.Exception e)
			{
				Log.Error (e);
			}
			return extraServices;
        }

        Dictionary<int, List<int>> GetProductExtraServices()
        {
            Log.Debug("ProductStore.GetProductExtraServices");

			Dictionary<int, List<int>> productExtraServices = new Dictionary<int, List<int>>();
			try
			{
				var queryResult = XmlDatabase.SelectNodes("ProductExtraServices/ProductExtraService");
				foreach (var item in queryResult)
				{
					int productId = int.Parse(item ["ProductId"]);
					int extraServiceId = int.Parse(item ["ExtraServiceId"]);
					if (!productExtraServices.ContainsKey (productId)) {
						productExtraServices.Add (productId, new List<int>());
					}
					// Groups rows by ProductId, e.g. rows (1,10), (1,11), (2,10) give {1: [10,
					// 11], 2: [10]}; a row that fails to parse ends the loop with the groups built
					// so far.
					productExtraServices [productId].Add (extraServiceId);
				}
			}
			catch (System.Exception e)
			{
				Log.Error (e);
			}
			return productExtraServices;
        }

        /// <summary>
        /// Every listed column must parse as int; a failure or a repeated Id ends the loop and the
        /// types read so far are returned.
        /// </summary>
        Dictionary<int, ProductType> GetProductTypes()
        {
            Log.Info();
            var productTypes = new Dictionary<int, ProductType> ();
			try
			{
				var queryResult = XmlDatabase.SelectNodes("ProductTypes/ProductType");
				ProductType productType = null;
				foreach (var item in queryResult)
				{
					productType = new ProductType();
					productType.Id = int.Parse(item ["Id"]);
					productType.Name = item ["Name"];
					productType.BasePrice = int.Parse(item ["BasePrice"]);
					productType.MinLength = int.Parse(item ["MinLength"]);
					productType.MinWidth = int.Parse(item ["MinWidth"]);
					productType.MinHeight = int.Parse(item ["MinHeight"]);
					productType.MaxLength = int.Parse(item ["MaxLength"]);
					productType.MaxHeight = int.Parse(item ["MaxHeight"]);
					productType.MinWeight = int.Parse (item ["MinWeight"]);
					productType.MinDiameter = int.Parse (item ["MinDiameter"]);
					productType.MaxDiameter = int.Parse (item ["MaxDiameter"]);
					productType.MaxWeight = int.Parse(item ["MaxWeight"]);
					productType.MaxWidth = int.Parse(item ["MaxWidth"]);
					productType.CountryZone = int.Parse(item ["CountryZone"]);
					productType.ExtraServices = GetExtraServicesByProductTypeId(productType.Id);
				
					productTypes.Add (productType.Id, productType);
				}
			}
			catch ( System.Exception e)
			{
				Log.Error (e);
			}
			return productTypes;
        }

        /// <summary>
        /// Groups extra-service ids by ProductTypeId like GetProductExtraServices; it is first read
        /// when GetExtraServicesByProductTypeId runs.
        /// </summary>
        Dictionary<int, List<int>> GetProductTypeExtraServices()
        {
            Log.Info();
			Dictionary<int, List<int>> productTypeExtraServices = new Dictionary<int, List<int>>();
			try
			{
				var queryResult = XmlDatabase.SelectNodes("ProductTypeExtraServices/ProductTypeExtraService");
				foreach (var item in queryResult)
				{
					int productTypeId = int.Parse(item["ProductTypeId"]);
					int extraServiceId = int.Parse(item["ExtraServiceId"]);
					if (!productTypeExtraServices.ContainsKey(productTypeId))
					{
						productTypeExtraServices.Add(productTypeId, new List<int>());
					}
					productTypeExtraServices [productTypeId].Add(extraServiceId);
				}
			}
			catch (System.Exception e)
			{
				Log.Error(e);
			}
			return productTypeExtraServices;
        }
    }
}
