using System.Collections.Generic;
using System.Linq;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Exceptions;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    /// <summary>
    /// The user's known sender addresses. A sender is kept as its combined address, which may be
    /// an expression of the report engine.
    /// </summary>
    public class AddressStore : Store
    {
        public AddressStore() { }
        public AddressStore(IRegistryWrapper registry)
        {
            Registry = registry;
        }

        /// <summary>
        /// The senders of the current user, oldest first; read anew on every call.
        /// </summary>
        public List<Address> KnownSenders
        {
            get
            {
                Log.Info();
                var senders = new List<Address>();
                try
                {
                    var results = XmlDatabase.SelectNodes(string.Format("Addresses/Address[UserId='{0}']", User.Instance.Id));
                    foreach (var item in results)
                    {
                        var address = new Address();
                        address.Id = int.Parse(item["Id"]);
                        address.CreatedAt = long.Parse(item["CreatedAt"]);
                        address.AddressCombined = item["AddressCombined"];
                        senders.Add(address);
                    }
                }
                catch (System.Exception e)
                {
                    Log.Error("Loading senders failed");
                    Log.Error(e.Message);
                }
                return senders;
            }
        }

        /// <summary>
        /// Saves the sender: a known sender (Id above 0) is updated, a text already known is not
        /// stored twice, and a new one is added and gets its Id. Beyond Constants.DB_MAX_SENDERS
        /// senders, the oldest is deleted. A sender without text is not stored.
        /// </summary>
        public void SaveSender(Address sender)
        {
            Log.Info();
            if (sender == null)
            {
                throw new System.ArgumentNullException("sender");
            }
            if (string.IsNullOrEmpty(sender.AddressCombined))
            {
                return;
            }

            try
            {
                List<Address> senders = KnownSenders;
                if (sender.Id > 0 && senders.Any(a => a.Id == sender.Id))
                {
                    XmlDatabase.Update(string.Format("Addresses/Address[Id='{0}']", sender.Id),
                        new Dictionary<string, string> { { "AddressCombined", sender.AddressCombined } });
                    return;
                }

                Address known = senders.FirstOrDefault(a => a.AddressCombined == sender.AddressCombined);
                if (known != null)
                {
                    sender.Id = known.Id;
                    return;
                }

                sender.Id = XmlDatabase.AddNode("Addresses", "Address", new Dictionary<string, string>
                    {
                        {"UserId", User.Instance.Id.ToString()},
                        {"CreatedAt", sender.CreatedAt.ToString()},
                        {"AddressCombined", sender.AddressCombined}
                    }
                );

                foreach (Address oldest in senders.OrderBy(a => a.CreatedAt).Take(senders.Count + 1 - Constants.DB_MAX_SENDERS))
                {
                    DeleteSender(oldest.Id);
                }
            }
            catch (System.Exception e)
            {
                Log.Error(e);
                throw new DatabaseWriteFailedException("Saving sender failed: " + e.Message);
            }
        }

        public void DeleteSender(int id)
        {
            Log.Debug(string.Format("AddressStore.DeleteSender (id:{0})", id));

            XmlDatabase.Delete(string.Format("Addresses/Address[Id='{0}']", id));
        }
    }
}
