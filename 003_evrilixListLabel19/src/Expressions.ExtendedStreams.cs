/*
 * Copies UTF-16 text between a stream and a file in both directions, and copies raw bytes from a
 * file into a stream. On the stream side the text carries a byte order mark, which is trimmed on
 * the way out and put back on the way in.
 */
using System;
using System.IO;
using System.Text;

namespace evrilix.ListLabel19
{
    internal static class StreamSerializationHelper
    {
        internal static string StreamToFile(Stream stream, string fileNameBase, string extension, Boolean findFileName)
        {
            // An empty base name is refused as well as null, both with ArgumentNullException.
            if (String.IsNullOrEmpty(fileNameBase))
            {
                throw new ArgumentNullException("fileNameBase");
            }

            string fileName;
            if (findFileName)
            {
                // Only the base name without its extension goes to LlGetTempFileName; the
                // requested extension is passed separately.
                fileName = LlCore.LlGetTempFileName(Path.GetFileNameWithoutExtension(fileNameBase), extension, 0);
            }
            else
            {
                fileName = fileNameBase;
                fileName = Path.ChangeExtension(fileName, extension);
            }

            // The whole stream is read from its start, whatever its current position was.
            Byte[] buffer = new Byte[stream.Length];
            stream.Position = 0;
            stream.Read(buffer, 0, buffer.Length);
            // Trim removes U+FEFF from both ends, so a stream holding only a byte order mark
            // yields an empty string.
            string fileContent = System.Text.Encoding.Unicode.GetString(buffer).Trim('\uFEFF');

            // With empty content no file is written, but the chosen name is still returned.
            if (!String.IsNullOrEmpty(fileContent))
            {
                File.WriteAllText(fileName, fileContent, System.Text.Encoding.Unicode);
            }

            return fileName;
        }

        internal static void FileToStream(string fileName, Stream stream, Boolean fileIsABinary = false)
        {
            if (fileIsABinary)
            {
                try
                {
                    // Truncating first makes the stream hold exactly the file's bytes, with no
                    // leftover tail; a missing file leaves it empty.
                    stream.SetLength(0);
                    BinaryWriter writer = new BinaryWriter(stream);
                    writer.Write(File.ReadAllBytes(fileName));
                    stream.Flush();
    
                    // Reset Stream Position for Deserialization
                    stream.Position = 0;
                }
                catch (FileNotFoundException)
                {
                    stream.SetLength(0);
                }

                return;
            }

            try
            {
                string fileContent = File.ReadAllText(fileName, System.Text.Encoding.Unicode);
                stream.SetLength(0);
    
                if (!String.IsNullOrEmpty(fileContent))
                {
                    System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding(false, true);
                    Byte[] charByte = encoding.GetBytes(fileContent);
                    Byte[] bom = System.Text.Encoding.Unicode.GetPreamble();
                    // Example: the text "AB" gives four character bytes plus the two preamble
                    // bytes, six bytes in all, with the preamble first.
                    Byte[] fileData = new Byte[charByte.Length + bom.Length];
                    bom.CopyTo(fileData, 0);
                    charByte.CopyTo(fileData, bom.Length);
                    stream.Write(fileData, 0, fileData.Length);
    
                    // Reset Stream Position for Deserialization
                    stream.Position = 0;
                }
            }
            catch (FileNotFoundException)
            {
                stream.SetLength(0);
            }
            
        }
    }
}
