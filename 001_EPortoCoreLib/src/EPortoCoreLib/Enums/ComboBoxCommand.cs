/*
 * Commands a combo box entry can carry: nothing, or creating a new item.
 */
namespace EPortoCoreLib.Enums
{
    public enum ComboBoxCommand
    {
        None,
        New
    }
}
