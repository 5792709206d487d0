/*
 * Loads the wizard's pictures from PNG files embedded in the assembly, building a new Bitmap from
 * the named resource stream on each property read.
 */
using System.Drawing;

namespace DBInstaller.My.Resources
{
    // Die Bilder des Assistenten (Platzhalter, eingebettet als PNG).
    internal static class Resources
    {
        private static Bitmap Bild(string name)
        {
            // Each read returns a fresh Bitmap that the caller owns.
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("DBInstaller.Resources." + name + ".png"));
        }

        internal static Bitmap database_gear
        {
            get { return Bild("database_gear"); }
        }

        internal static Bitmap Desktop_PC_Configuration
        {
            get { return Bild("Desktop_PC_Configuration"); }
        }
    }
}
