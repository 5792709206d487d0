/*
 * Deflate modes, in order: store only, fast, or slow.
 */
namespace Ionic.Zlib
{
    internal enum DeflateFlavor
    {
        Store,
        Fast,
        Slow
    }
}
