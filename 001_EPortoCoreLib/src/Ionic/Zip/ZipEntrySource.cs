/*
 * Records where an entry's data comes from, with None as zero.
 */
namespace Ionic.Zip
{
    public enum ZipEntrySource
    {

        None = 0,

        FileSystem,

        Stream,

        ZipFile,

        WriteDelegate,

        JitStream,

        ZipOutputStream,
    }
}
