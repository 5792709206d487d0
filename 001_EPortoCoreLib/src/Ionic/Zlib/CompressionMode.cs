/*
 * Chooses whether a zlib stream compresses or decompresses its data.
 */
namespace Ionic.Zlib
{
    public enum CompressionMode
    {
        Compress,
        Decompress,
    }
}
