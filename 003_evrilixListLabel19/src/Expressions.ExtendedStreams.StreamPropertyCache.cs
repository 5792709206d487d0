/*
 * Holds a project stream and a printer settings stream, each paired with a file name.
 */
using System.IO;

namespace evrilix.ListLabel19
{
    internal class StreamPropertyCache
    {
        internal Stream ProjectStream { get; set; }
        internal Stream PrinterSettingsStream { get; set; }
        internal string ProjectFile { get; set; }
        internal string PrinterSettingsFile { get; set; }
    }
}
