/*
 * Callback that picks a compression level from the local and archive file names.
 */
using Ionic.Zlib;

namespace Ionic.Zip
{
    public delegate CompressionLevel SetCompressionCallback(string localFileName, string fileNameInArchive);
}
