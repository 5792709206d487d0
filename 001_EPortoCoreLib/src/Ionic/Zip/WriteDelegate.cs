/*
 * Callback that writes the named entry's content into the given stream.
 */
using System.IO;

namespace Ionic.Zip
{
    public delegate void WriteDelegate(string entryName, Stream stream);
}
