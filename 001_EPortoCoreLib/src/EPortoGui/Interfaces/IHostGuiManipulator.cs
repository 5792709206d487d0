/*
 * Supplies the host's custom UI string and loads bitmaps by file name.
 */
using System.Drawing;

namespace EPortoGui.Interfaces
{
    public interface IHostGuiManipulator
    {
        string GetCustomUI();

        Bitmap LoadImage(string fileName);
    }
}
