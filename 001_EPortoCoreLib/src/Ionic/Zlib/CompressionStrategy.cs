/*
 * Deflate strategy values 0 to 2: default, filtered, or Huffman-only coding.
 */
namespace Ionic.Zlib
{
    public enum CompressionStrategy
    {
        Default = 0,

        Filtered = 1,

        HuffmanOnly = 2,

    }
}
