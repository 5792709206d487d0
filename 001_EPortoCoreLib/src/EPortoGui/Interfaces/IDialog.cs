/*
 * Shared dialog contract: show with an object result, close, and the parent window's bounds.
 */
namespace EPortoGui.Interfaces
{
    public interface IDialog
    {
        object Show();
        void Close();
        double ParentTop { get; set; }
        double ParentLeft { get; set; }
        double ParentRight { get; set; }
        double ParentBottom { get; set; }
    }
}
