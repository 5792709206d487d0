/*
 * Callback that returns the stream holding the named entry's data.
 */
using System.IO;

namespace Ionic.Zip
{
    public delegate Stream OpenDelegate(string entryName);
}
