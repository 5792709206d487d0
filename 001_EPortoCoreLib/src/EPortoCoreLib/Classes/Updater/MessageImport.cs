/*
 * A partial store class that downloads a message CSV, parses it into a message list, clears the
 * table and writes the messages back. All of this runs through the lazy iterator Execute(bool), so
 * nothing happens until a caller enumerates it; the parameterless Execute does that in one go. The
 * list made in Execute is passed by reference to Import, which fills it, and then to
 * UpdateMessages, which uses it.
 */
using EPortoCoreLib.Database;
using EPortoCoreLib.Data;
using System.Collections.Generic;

namespace EPortoCoreLib.Classes.Updater
{
    public partial class MessageImport : Store
    {
        private string updateFileUrl = string.Empty;

        public string UpdateFileUrl
        {
            get { return updateFileUrl; }
            set { updateFileUrl = value; }
        }

        private string[] csv;

        public string[] Csv
        {
            get { return csv; }
            set { csv = value; }
        }
        

        /// <summary>
        /// Only stores the URL, so creating the object neither downloads nor touches the database.
        /// </summary>
        public MessageImport(string csvUrl)
        {
            this.UpdateFileUrl = csvUrl;
        }

        /// <summary>
        /// Main method. Run first.
        /// </summary>
        /// <param name="stepwise">Yield a status step after each stage if set to true.</param>
        public System.Collections.IEnumerable Execute(bool stepwise)
        {
            // Status numbers start at 1, so with stepwise set the caller gets 1, 2, 3 and 4, one
            // after each of the four stages.
            int step = 1;
            List<Data.Message> messageList = new List<Data.Message>();

            // Download csv file
            Log.Info("Download CSV file");
            DownloadCsv();
            if (stepwise)
            {
                // Execution pauses here until the caller asks for the next item, so a caller that
                // stops enumerating also stops the later stages.
                yield return step++;
            }


            // Import csv file to database
            Log.Info("Message Import");
            Import(ref messageList);
            if (stepwise)
            {
                yield return step++;
            }


            // Reset table
            Log.Info("Reset DB");
            // The table is reset only after Import has returned, so an exception while importing
            // ends the iterator before any existing rows are cleared.
            ResetDB();
            if (stepwise)
            {
                yield return step++;
            }


            // Update DB
            Log.Info("Update Messages in DB");
            UpdateMessages(ref messageList);
            if (stepwise)
            {
                yield return step++;
            }


            // End
            if (!stepwise)
            {
                // Without stepwise the caller gets a single 0, and only after all four stages have
                // finished.
                yield return 0;
            }
        }

        /// <summary>
        /// Execute without status steps.
        /// </summary>
        public void Execute()
        {
            // Draining the iterator is what runs the stages, since the iterator method does no
            // work until it is enumerated.
            foreach (object status in Execute(false))
            {
            }
        }
    }
}
