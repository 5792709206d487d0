/*
 * Finds a stored product whose type and set of extra services match a selection; this is a helper
 * for WPF property windows derived from this abstract Window.
 */
using System.Linq;
using System.Windows;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Data;

namespace EPortoGui.Classes
{
	/// <summary>
	/// Presentation of the ePostage-Property
	/// </summary>
	abstract class EPostageProperty : Window
	{
		private Product GetProductByTypeAndServices(ProductType productType, System.Collections.Generic.List<ExtraService> extraServices)
		{
			Log.Debug("EPostageProperty.GetProductFromDialogConfiguration");
			Product result = null;
			if (productType != null)
			{
				var foundProducts = ResourcesProvider.ProductStore.Products;
				// extraServices must not be null.
				int extraServicesCount = extraServices.Count;
				if (extraServicesCount > 0)
				{
					// A product matches when its service count equals the request and every
					// requested service is in it, compared by ExtraService equality. For example,
					// {A,B} matches {B,A} but not {A,B,C}. Intersect returns distinct items, so a
					// request listing A twice matches nothing.
					var products = foundProducts.Where(p => p.ProductType.Id == productType.Id
						&& p.ExtraServices != null
						&& p.ExtraServices.Count == extraServicesCount
						&& p.ExtraServices.Intersect(extraServices).Count() == extraServicesCount);

					if (products.Count() > 0)
					{
					result = products.First();
					}
				}
				else
				{
					// Returns null if no product of this type is stored without extra services.
					result = foundProducts.Where(p => p.ProductType.Id == productType.Id && p.ExtraServices == null).FirstOrDefault();
				}
			}
			return result;
		}

	}
}
