/*
 * Zip method codes, where 0 stores the data and 8 uses Deflate compression.
 */
namespace Ionic.Zip
{
    public enum CompressionMethod
    {

        None = 0,

        Deflate = 8,

    }
}
