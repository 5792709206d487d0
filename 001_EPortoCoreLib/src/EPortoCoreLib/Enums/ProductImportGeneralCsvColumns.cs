/*
 * Column position of the add-in parameter in the product import CSV rows.
 */
namespace EPortoCoreLib.Enums
{
    public enum ProductImportGeneralCsvColumns
    {
        AddInParameter = 28
    }
}
