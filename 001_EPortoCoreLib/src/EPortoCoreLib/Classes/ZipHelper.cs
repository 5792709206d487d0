/*
 * Opens a zip archive and collects every entry whose name ends in ".png" as a Picture, with its
 * full bytes, in archive order. It throws ArgumentException when the path is empty or the file is
 * missing. Other entries are ignored, and an archive with no such entries gives an empty queue.
 */
using EPortoCoreLib.Data;
using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;

namespace EPortoCoreLib.Classes
{
    public class ZipHelper
    {
        public static Queue<Picture> GetPicturesFromZip(string zipFileName)
        {
            Queue<Picture> queue = new Queue<Picture>();

            if(String.IsNullOrEmpty(zipFileName) || !File.Exists(zipFileName))
            {
                throw new ArgumentException();
            }
            using(var zip = new Ionic.Zip.ZipFile(zipFileName))
            {
                var fileNames = zip.EntryFileNames;
                foreach(ZipEntry entry in zip)
                {
                    // EndsWith here is case and culture sensitive, so an entry named "logo.PNG" is
                    // skipped.
                    if(entry.FileName.EndsWith(".png"))
                    {
                        using(MemoryStream stream = new MemoryStream())
                        {
                            entry.Extract(stream);
                            stream.Position = 0;
                            Picture p = new Picture();
                            // The name is the entry's full path within the archive, including any
                            // folders, such as "img/a.png".
                            p.Name = entry.FileName;
                            // ToArray copies the whole stream content regardless of Position, so
                            // the bytes stay valid after the stream is disposed.
                            p.ImageBinary = stream.ToArray();
                            queue.Enqueue(p);
                        }
                    }
                }
            }
            return queue;
        }
    }
}
