/*
 * Word versions keyed by their internal major version number, for example 12 for Word 2007.
 */
namespace EPortoCoreLib.Enums
{
    public enum OfficeWordVersion
    {
        Unknown = 0,
        Word2002 = 10,
        Word2003 = 11,
        Word2007 = 12,
        Word2010 = 14
    }
}
