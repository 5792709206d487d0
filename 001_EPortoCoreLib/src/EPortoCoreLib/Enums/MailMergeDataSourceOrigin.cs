/*
 * Where the mail merge recipient list came from, with None and Unknown as fallbacks.
 */
namespace EPortoCoreLib.Enums
{
    public enum MailMergeDataSourceOrigin
    {
        None,
        ExistingList,
        OutlookContacts,
        Unknown
    }
}
