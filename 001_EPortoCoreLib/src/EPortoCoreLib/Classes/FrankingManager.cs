using System.Collections.Generic;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Provides methods to manage frankings.
    /// </summary>
    public class FrankingManager
    {
        /// <summary>
        /// Creates an instance of the FrankingManager class.
        /// </summary>
        public FrankingManager()
        { }

        /// <summary>
        /// Loads all frankings connected to the committed transaction id.
        /// </summary>
        /// <param name="transactionId"></param>
        /// <returns></returns>
        public List<IFrankingObject> LoadTransaction(int transactionId)
        {
            // No caching here: every call goes to the shared store and returns whatever list it
            // gives.
            return ResourcesProvider.FrankingStore.Load(transactionId);
        }
    }
}
