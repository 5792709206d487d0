/*
 * Column positions of the product type fields in the import CSV. The maximum dimensions at 17 to
 * 19 sit between the minimum dimensions and the minimum weight at 20.
 */
namespace EPortoCoreLib.Enums
{
    public enum ProductImportProductTypeCsvColumns
    {
        CountryZone = 3,
        Name = 6,
        BasePrice = 7,
        MinLength = 14,
        MinWidth = 15,
        MinHeight = 16,
        MinWeight = 20,
        MinDiameter = 22,
        MaxLength = 17,
        MaxWidth = 18,
        MaxHeight = 19,
        MaxWeight = 21,
        MaxDiameter = 23
    }
}
