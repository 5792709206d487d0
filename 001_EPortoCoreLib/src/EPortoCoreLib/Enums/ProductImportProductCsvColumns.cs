/*
 * Column positions of the product fields in the product import CSV rows.
 */
namespace EPortoCoreLib.Enums
{
    public enum ProductImportProductCsvColumns
    {
        PPLId = 2,
        Name = 4,
        Price = 5,
        Description = 41,
        Link = 42
    }
}
