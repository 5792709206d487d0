/*
 * Numeric field indices for address parts in a mail merge data source, for example 11 for Zip.
 */
namespace EPortoCoreLib.Enums
{
    public enum MailMergeDataFieldIndices
    {
        None = 0,
        Firstname = 1,
        Lastname = 2,
        Company = 4,
        Street = 8,
        City = 9,
        Zip = 11,
        Country = 12,
        Id = 72 // not standard, added manually
    }
}
