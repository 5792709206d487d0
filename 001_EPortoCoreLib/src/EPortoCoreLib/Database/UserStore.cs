/*
 * Reads and writes per-user settings as User nodes in the XML database. GetUser by system name
 * creates a node when none exists and reads it back, while GetUser by id only reads; both go
 * through Load, which turns a node into a User and fills defaults for settings the node lacks.
 * Save overwrites the settings of the node with the user's Id. Errors are logged and reported as
 * null or ignored rather than thrown.
 */
using System.Collections.Generic;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class UserStore : Store
    {
        public UserStore() { }
        public UserStore(IRegistryWrapper registry)
        {
            Registry = registry;
        }

        public void Save(User user)
        {
            Log.Debug(string.Format("UserStore.Save", new object[0]));

            // Username and Password are written whatever SaveCredentials is; Load reads them back
            // only when SaveCredentials is true. Positions are written with the current culture,
            // which Convert.ToDecimal in Load also uses. Any exception, a null user included, is
            // logged and swallowed.
            try
            {
                XmlDatabase.Update(
                    string.Format("Users/User[Id='{0}']", user.Id.ToString()),
                    new Dictionary<string, string>
					{
						{"Username", user.Credentials.Username},
						{"Password", user.Credentials.Password},
						{"SaveCredentials", user.SaveCredentials.ToString()},
                        {"UpdatePpl", user.UpdatePpl.ToString()},
                        {"UpdateApp", user.UpdateApp.ToString()},
                        {"FrankingPositionLeft", user.FrankingPositionLeft.ToString()},
                        {"FrankingPositionTop", user.FrankingPositionTop.ToString()}
					}
                );
            }
            catch (System.Exception e)
            {
                Log.Error("Saving user failed");
                Log.Error(e.Message);
            }
        }

        // Loads User from db by specific id
        public User GetUser(int id)
        {
            // No match or any exception gives null.
            Log.Debug(string.Format("UserStore.GetUser (id:{0})", id));

            var sql = string.Format("Users/User[Id='{0}']", id);

            User user = null;
            try
            {
                user = Load(sql);
            }
            catch (System.ArgumentNullException e)
            {
                Log.Error(e.Message);
            }
            catch (System.Exception e)
            {
                Log.Error(e.Message);
            }
            return user;
        }

        /// <summary>
        /// A missing user is created with only a SystemName and then read again; a null or empty
        /// name that matches no node makes Create throw, which is logged, giving null.
        /// </summary>
        public User GetUser(string systemname)
        {
            Log.Debug(string.Format("UserStore.GetUser (name:{0})", systemname));

            var sql = string.Format("Users/User[SystemName='{0}']", systemname);

            User user = null;
            try
            {
                user = Load(sql);
                if (user == null)
                {
                    Create(systemname);
                    user = Load(sql);
                }
            }
            catch (System.ArgumentNullException e)
            {
                Log.Error(e.Message);
            }
            catch (System.Exception e)
            {
                Log.Error(e.Message);
            }
            return user;
        }

        /// <summary>
        /// A null or empty path throws ArgumentNullException; no node or an empty one gives null.
        /// Id and SystemName are read unconditionally, while absent optional values default to
        /// SaveCredentials false, UpdatePpl and UpdateApp true, FrankingPositionLeft 2.1 and
        /// FrankingPositionTop 5.6.
        /// </summary>
        User Load(string sql)
        {
            Log.Info();

            if (string.IsNullOrEmpty(sql))
            {
                throw new System.ArgumentNullException();
            }

            User user = null;
            var queryResult = XmlDatabase.SelectNode(sql);
            if (queryResult != null && queryResult.Count > 0)
            {
                user = new User();
                user.Id =  int.Parse(queryResult["Id"]);
                user.SystemName = queryResult["SystemName"];

                user.SaveCredentials = System.Convert.ToBoolean(queryResult.ContainsKey("SaveCredentials") ? queryResult["SaveCredentials"] : "false");
                if (user.SaveCredentials)
                {
                    user.Credentials.Username = queryResult["Username"];
                    user.Credentials.Password = queryResult["Password"];
                }

                user.UpdatePpl = System.Convert.ToBoolean(queryResult.ContainsKey("UpdatePpl") ? queryResult["UpdatePpl"] : "true");

                user.UpdateApp = System.Convert.ToBoolean(queryResult.ContainsKey("UpdateApp") ? queryResult["UpdateApp"] : "true");

                user.FrankingPositionLeft = queryResult.ContainsKey("FrankingPositionLeft") ? System.Convert.ToDecimal(queryResult["FrankingPositionLeft"]) : 2.1m;

                user.FrankingPositionTop = queryResult.ContainsKey("FrankingPositionTop") ? System.Convert.ToDecimal(queryResult["FrankingPositionTop"]) : 5.6m;
            }
            return user;
        }

        /// <summary>
        /// Adds a User node under Users carrying only SystemName; the other settings take Load's
        /// defaults on the next read.
        /// </summary>
        void Create(string systemname)
        {
            Log.Info();

            if (string.IsNullOrEmpty(systemname))
            {
                Log.Debug("User systemname is null");
                throw new System.ArgumentException("User systemname is null");
            }

            XmlDatabase.AddNode("Users", "User",
                new Dictionary<string, string>
				{
                    {"SystemName", systemname}
                }
            );
        }
    }
}
