/*
 * Contract for a product with two ids (Id and PplId), a name, description and link, an int price
 * and additional fee, extra services and a product type. ListViewFormat can only be read.
 */
using EPortoCoreLib.Data;
using System.Collections.Generic;

namespace EPortoCoreLib.Interfaces
{
    public interface IProduct
    {
        #region properties

        int AdditionalFee { get; set; }
        string Description { get; set; }
        List<ExtraService> ExtraServices { get; set; }
        int Id { get; set; }
        string Link { get; set; }
        string ListViewFormat { get; }
        string Name { get; set; }
        int PplId { get; set; }
        int Price { get; set; }
        ProductType ProductType { get; set; }

        #endregion
    }
}
