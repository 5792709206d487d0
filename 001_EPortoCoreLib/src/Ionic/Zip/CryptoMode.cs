/*
 * Selects whether a cipher step encrypts or decrypts data.
 */
namespace Ionic.Zip
{
    internal enum CryptoMode { Encrypt, Decrypt }
}
