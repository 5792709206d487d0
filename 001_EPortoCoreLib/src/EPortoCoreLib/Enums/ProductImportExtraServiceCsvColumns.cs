/*
 * Column positions of the extra-service fields in the product import CSV rows.
 */
namespace EPortoCoreLib.Enums
{
    public enum ProductImportExtraServiceCsvColumns
    {
       ExtraServices = 8,
       ExtraServicesPrice = 9
    }
}
