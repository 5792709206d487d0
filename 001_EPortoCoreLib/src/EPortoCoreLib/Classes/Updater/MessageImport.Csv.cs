using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using EPortoCoreLib.Database;
using EPortoCoreLib.Data;

namespace EPortoCoreLib.Classes.Updater
{
    /// <summary>
    /// The message CSV: one message per line, "Name;Code;Description", in ISO 8859-1. The
    /// description is the rest of the line and may hold further ';'.
    /// </summary>
    public partial class MessageImport
    {
        /// <summary>
        /// Download the CSV file into the internet cache folder and read its lines.
        /// </summary>
        private void DownloadCsv()
        {
            Log.Debug("MessageImport.DownloadCsv");

            if (String.IsNullOrEmpty(UpdateFileUrl)) throw new ArgumentException("No csv url available");

            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), "messageCsv.txt");
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            try
            {
                NetHelper.DownloadFile(UpdateFileUrl, path);
            }
            catch (WebException webex)
            {
                Log.Error(webex);
            }

            if (File.Exists(path))
            {
                Csv = File.ReadAllLines(path, System.Text.Encoding.GetEncoding("iso8859-1"));
            }
            else
                throw new FileNotFoundException("Downloaded CSV file couldn't be read.");
        }

        /// <summary>
        /// Read the CSV content into the message list.
        /// </summary>
        private void Import(ref List<Message> messageList)
        {
            if (Csv == null || Csv.Length == 0) throw new ArgumentException("No Csv array available");

            messageList.AddRange(ParseCsv(Csv));
        }

        /// <summary>
        /// Empty the Messages table.
        /// </summary>
        private void ResetDB()
        {
            XmlDatabase.Clear("Messages");
        }

        private void UpdateMessages(ref List<Message> messageList)
        {
            if (messageList.Count > 0)
            {
                ResourcesProvider.MessageStore.Update(messageList);
            }
        }

        /// <summary>
        /// Returns the messages of the CSV lines; lines with fewer than three fields are skipped.
        /// </summary>
        internal static List<Message> ParseCsv(string[] csv)
        {
            List<Message> list = new List<Message>();
            int skipped = 0;
            foreach (string line in csv)
            {
                string[] lineContent = line.Split(new char[] { ';' }, 3);
                if (lineContent.Length < 3 || String.IsNullOrEmpty(lineContent[0].Trim()))
                {
                    skipped++;
                    continue;
                }
                list.Add(new Message() { Name = lineContent[0].Trim(), Code = lineContent[1].Trim(), Description = lineContent[2].Trim() });
            }
            Log.Debug("Skipped Rows: " + skipped);
            return list;
        }
    }
}
