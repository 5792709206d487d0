/*
 * Contract for a database store whose file path comes from the registry or the application data
 * folder, and which runs raw SQL and reads the last inserted id per table.
 */
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public interface IStore
    {
        #region properties

        string PathDB { get; set; }
        IRegistryWrapper Registry { set; }
        string PasswordDB { set; }

        #endregion

        #region methods

        string GetPathDBFromRegistry();

        string GetPathDBForApplicationDataDir();
        
        int ExecuteCommand(string sql);

        int LastInsertId(string tableName);

        #endregion
    }
}
