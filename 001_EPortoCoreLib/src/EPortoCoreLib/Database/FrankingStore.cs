/*
 * Logs franking lookups by id or by transaction id. Get builds a SELECT text for the Frankings
 * table and returns what the private Load gives for it, which is false, while the transaction
 * overload returns a new empty list.
 */
using System.Collections.Generic;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class FrankingStore : Store
    {
        public FrankingStore() { }
        public FrankingStore(IRegistryWrapper registry)
        {
            Registry = registry;
        }

        // Loads Franking from DB by specific id
        public bool Get(int id)
        {
            Log.Debug(string.Format("FrankingStore.Get (id:{0})", id));

            var sql = string.Format("SELECT * FROM Frankings WHERE id={0}", id);
            return Load(sql);
        }

        private bool Load(string sql)
        {
            Log.Debug("FrankingStore.Load");

            return false;
        }

        internal List<IFrankingObject> Load(int transactionId)
        {
            Log.Debug(string.Format("FrankingStore.Save", new object[0]));

            return new List<IFrankingObject>();
        }
    }
}
