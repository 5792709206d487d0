/*
 * Sets extraction behavior when the target file already exists, with values 0 through 3.
 */
namespace Ionic.Zip
{
    public enum ExtractExistingFileAction
    {

        Throw,

        OverwriteSilently,

        DoNotOverwrite,

        InvokeExtractProgressEvent = 3,
    }
}
