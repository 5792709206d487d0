/*
 * Picks the GUI technology: none, Windows Forms or XAML.
 */
namespace EPortoGui.Enums
{
    public enum GuiType { None, Forms, Xaml }
}
