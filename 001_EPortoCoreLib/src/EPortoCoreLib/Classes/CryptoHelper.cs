/*
 * Encrypts a string into a byte array and back with Rijndael, using the class's fixed 16-byte key
 * and IV. Encrypt writes an 8-byte plaintext-length header followed by the ciphertext. Decrypt
 * reads that header to size its output buffer, so it expects exactly the layout Encrypt produces.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Provides helper methods used for encryption and decryption.
    /// </summary>
    public sealed class CryptoHelper
    {
        /// <summary>
        /// 128 Bit Key used for encryption.
        /// </summary>
        private readonly static byte[] Key = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        /// <summary>
        /// 128 Bit Vector used for encryption.
        /// </summary>
        private readonly static byte[] IV = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Encrypts the committed string.
        /// </summary>
        /// <param name="decrypted">The unencrypted string.</param>
        /// <returns>The encrypted committed data.</returns>
        public static byte[] Encrypt(string decrypted)
        {
            byte[] decryptedBuffer = Encoding.UTF8.GetBytes(decrypted);

            // With a 16-byte key and IV, RijndaelManaged works as AES-128, by default in CBC mode
            // with PKCS7 padding, so the ciphertext is always a whole number of 16-byte blocks.
            ICryptoTransform encryptor = new RijndaelManaged().CreateEncryptor(Key, IV);
            using (MemoryStream ms = new MemoryStream())
            {
                // A zero placeholder reserves the 8-byte header before the cipher stream starts
                // writing; it is overwritten once the plaintext length is known.
                long decryptedLength = 0;
                ms.Write(BitConverter.GetBytes(decryptedLength), 0, 8);
                using (CryptoStream encryptStream = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    encryptStream.Write(decryptedBuffer, 0, decryptedBuffer.Length);
                    // FlushFinalBlock writes the padded last block; without it the tail would be
                    // missing from ms.ToArray. Example: "abc" is 3 bytes, padded to one 16-byte
                    // block, giving a 24-byte result whose header holds 3.
                    encryptStream.FlushFinalBlock();
                    decryptedLength = decryptedBuffer.Length;
                    // Seeking back rewrites only the header; ToArray returns the whole buffer
                    // whatever the stream position.
                    ms.Seek(0, SeekOrigin.Begin);
                    ms.Write(BitConverter.GetBytes(decryptedLength), 0, 8);

                    ms.Flush();

                    return ms.ToArray();
                }
            }
        }

        /// <summary>
        /// Decrypts the committed data.
        /// </summary>
        /// <param name="encrypted">The encrypted committed data.</param>
        /// <returns>The decrypted string.</returns>
        public static string Decrypt(byte[] encrypted)
        {
            ICryptoTransform decryptor = new RijndaelManaged().CreateDecryptor(Key, IV);

            byte[] decryptedBuffer;
            // The first 8 bytes are the length written by Encrypt, in the machine's byte order on
            // both sides; an input shorter than 8 bytes makes this call throw.
            long decryptedMessageLength = BitConverter.ToInt64(encrypted, 0);

            // The read-only stream starts after the header, and the buffer is sized from the
            // header, so padding bytes are never returned; an empty string round-trips as a
            // zero-length buffer and "".
            using (MemoryStream ms = new MemoryStream(encrypted, 8, encrypted.Length - 8, false))
            {
                using (CryptoStream decryptStream = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                {
                    decryptedBuffer = new byte[decryptedMessageLength];
                    decryptStream.Read(decryptedBuffer, 0, decryptedBuffer.Length);
                }
            }

            return Encoding.UTF8.GetString(decryptedBuffer, 0, decryptedBuffer.Length);
        }
    }

}
