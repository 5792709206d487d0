/*
 * Chooses how a zip error is handled: throw, skip, retry, or raise an event.
 */
namespace Ionic.Zip
{
    public enum ZipErrorAction
    {

        Throw,

        Skip,

        Retry,

        InvokeErrorEvent,
    }
}
