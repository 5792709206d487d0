/*
 * Stream wrapping formats ZLIB, raw DEFLATE and GZIP, numbered 1950 to 1952.
 */
namespace Ionic.Zlib
{
    internal enum ZlibStreamFlavor
    {
        ZLIB = 1950,
        DEFLATE = 1951,
        GZIP = 1952
    }
}
