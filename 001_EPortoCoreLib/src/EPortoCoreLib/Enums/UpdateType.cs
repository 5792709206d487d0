/*
 * Kinds of update that are distinguished, with None meaning no update.
 */
namespace EPortoCoreLib.Enums
{
    public enum UpdateType
    {
        None,
        Ppl,
        Application,
        Smart
    }
}
