/*
 * Reads the Countries table of the XML database and answers country lookups from a cached list.
 * Each store instance loads the table on the first access to Countries and reuses the list after
 * that, so rows written to the table later are not seen by that instance.
 */
using System.Collections.Generic;
using System.Linq;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class CountryStore : Store
    {
        internal List<Country> Countries
        {
            get
            {
                // A failed load returns an empty list, not null, and that list is cached too, so
                // this instance does not retry the read.
                if (countries == null)
                {
                    countries = GetCountriesFromDB();
                }
                return countries;
            }
        }
        private List<Country> countries = null;

        public CountryStore() { }
        public CountryStore(IRegistryWrapper registry)
        {
            Registry = registry;
        }

        /// <summary>
        /// All countries in the order of the database.
        /// </summary>
        public List<Country> GetCountries()
        {
            return Countries;
        }

        /// <summary>
        /// Returns null for an unknown id, e.g. 0 for a franking without a country.
        /// </summary>
        public Country GetCountryById(int id)
        {
            Log.Debug(string.Format("CountryStore.GetCountryById (id:{0})", id));

            // Linear search in database order; if two rows share an Id, the first one wins.
            return Countries.FirstOrDefault(country => country.Id == id);
        }

        List<Country> GetCountriesFromDB()
        {
            Log.Info();
            var countryList = new List<Country>();
            try
            {
                var results = XmlDatabase.SelectNodes("Countries/Country");
                foreach (var item in results)
                {
                    // int.Parse throws on a missing or malformed Id or Zone. The catch then keeps
                    // the countries parsed so far and drops the rest.
                    countryList.Add(new Country(int.Parse(item["Id"]), item["Name"], item["Iso3"], int.Parse(item["Zone"])));
                }
            }
            catch (System.Exception e)
            {
                Log.Error("Loading Countries failed");
                Log.Error(e.Message);
            }
            return countryList;
        }
    }
}
