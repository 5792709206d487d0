/*
 * Serves named text messages from the XML database through a cached list. Messages loads every row
 * once through GetMessages and keeps it until Reset clears the field, so lookups after the first
 * work in memory. Lookups by id or name need exactly one match. Update rewrites nodes one by one,
 * then calls Reset so the next read reloads.
 */
using System.Collections.Generic;
using System.Linq;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class MessageStore : Store
    {
        /// <summary>
        /// A failed load still yields a list, possibly empty or partial, which is cached like a
        /// complete one until Reset.
        /// </summary>
        internal List<Message> Messages
        {
            get
            {
                if (messages == null)
                {
                    messages = GetMessages();
                }

                return messages;
            }
            private set { messages = value; }
        }

        // Local variables
        private List<Message> messages = null;
        /// <summary>
        /// Held only while GetMessages reads the rows, so loads from several threads run one at a
        /// time.
        /// </summary>
        private object threadLocker = new object();


        public MessageStore() { }
        public MessageStore(IRegistryWrapper registry)
        {
            Registry = registry;
        }

        /// <summary>
        /// Reset message list to force reading database in next get
        /// This is the price for client side caching
        /// </summary>
        public void Reset()
        {
            messages = null;
        }

        public Message GetMessageById(int id)
        {
            Log.Debug(string.Format("MessageStore.GetMessageById (id:{0})", id));

            Message message = null;
            // No match and a duplicate id both give a new empty Message instead of null, so
            // callers always get an object back.
            var tmp = Messages.Where(msg => msg.Id == id);
            if (tmp.Count() == 1)
            {
                message = tmp.First();
            }
            else
            {
                message = new EPortoCoreLib.Data.Message();
            }
            return message;
        }

        public Message GetMessageByName(string name)
        {
            Message message = null;
            // Gives null, with a debug log, when no message or more than one message carries the
            // name; names compare exactly, case included.
            var tmp = Messages.Where(msg => msg.Name == name);
            if (tmp.Count() == 1)
            {
                message = tmp.First();
            }
            else
            {
                Log.Debug("Couldn't find message: " + name);
            }
            return message;
        }

        /// <summary>
        /// For an unknown name, one beginning with "ERROR" or "WS" is returned unchanged, e.g.
        /// "WS_TIMEOUT" gives "WS_TIMEOUT"; any other gives null. A call such as Get("X") with no
        /// further arguments binds here, not to the params overload.
        /// </summary>
        public string Get(string name)
        {
            var message = GetMessageByName(name);
            if (message != null)
                return message.ToString();
            else
                if (name.StartsWith("ERROR") || name.StartsWith("WS"))
                    return name;
                else
                    return null;
        }

        /// <summary>
        /// Uses the Description as a composite format string, e.g. "Weight {0} g" with 250 gives
        /// "Weight 250 g". An unknown name, a null param array or a format error such as {1} with
        /// one argument all give string.Empty; format exceptions are logged, not thrown.
        /// </summary>
        public string Get(string name, params object[] param)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new System.ArgumentNullException();
            }

            string message = string.Empty;

            var queryResult = GetMessageByName(name);
            if (queryResult != null)
            {
                if (param != null)
                {
                    try
                    {
                        message = string.Format(queryResult.Description, param);
                    }
                    catch (System.ArgumentNullException e)
                    {
                        Log.Error(e);
                    }
                    catch (System.FormatException e)
                    {
                        Log.Error(e);
                    }
                }
            }
            return message;
        }

        /// <summary>
        /// Reads Id with int.Parse. Any exception ends the loop and is logged, so rows before the
        /// failing one are still returned and cached.
        /// </summary>
        List<Message> GetMessages()
        {
            Log.Info();
            var messagesList = new List<Message>();
            lock (threadLocker)
            {
                try
                {
                    var results = XmlDatabase.SelectMessage();
                    foreach (var item in results)
                    {
                        var message = new EPortoCoreLib.Data.Message();
                        message.Id = int.Parse(item["Id"]);
                        message.Name = item["Name"];
                        message.Description = item["Description"];
                        message.Code = item["Code"];

                        messagesList.Add(message);
                    }
                }
                catch (System.InvalidOperationException e)
                {
                    Log.Error("Loading Messages failed");
                    Log.Error(e.Message);
                }
                catch (System.Exception e)
                {
                    Log.Error("Loading Messages failed");
                    Log.Error(e.Message);
                }
            }
            return messagesList;
        }

        public void Update(List<Message> messagesList)
        {
            Log.Info();
            if (messagesList == null || messagesList.Count == 0)
            {
                throw new System.ArgumentException("MessagesList is null or empty");
            }

            try
            {
                foreach (Message message in messagesList)
                {
                    // Such a message is skipped and its stored version stays as it was.
                    if (string.IsNullOrEmpty(message.Name) || string.IsNullOrEmpty(message.Description))
                    {
                        Log.Error("Message is uncomplete -> skipped");
                        continue;
                    }

                    // Deleting by the trimmed name first turns the add below into a replacement,
                    // leaving one node per name; the new node has no Id. Each XmlDatabase access
                    // opens a new instance on PathDB.
                    XmlDatabase.Delete(string.Format("Messages/Message[Name='{0}']", message.Name.Trim()));
                    
                    XmlDatabase.AddNode("Messages", "Message", new Dictionary<string, string>
				                        {
				                            {"Name", message.Name},
				                            {"Description", message.Description},
				                            {"Code", message.Code},
				                        }
                    );
                }

                // Runs only after the whole loop; if an InvalidOperationException stops it midway,
                // nodes already written stay in the file and the cached list is kept.
                Reset();
            }
            catch (System.InvalidOperationException e)
            {
                Log.Error("Updating Messages failed");
                Log.Error(e);
            }
        }
    }
}
