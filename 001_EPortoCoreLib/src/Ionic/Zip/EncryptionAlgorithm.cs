/*
 * Zip encryption choices, with PkzipWeak as 1 and Unsupported fixed at 4.
 */
namespace Ionic.Zip
{
    public enum EncryptionAlgorithm
    {
        None = 0,
        PkzipWeak,
        Unsupported = 4
    };
}
