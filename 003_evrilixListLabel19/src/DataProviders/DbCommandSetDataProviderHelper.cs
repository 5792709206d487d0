/*
 * Static helpers for command-based providers. They detect in-memory connections, clone commands
 * and connections, open a connection from whatever state it is in, map CLR types to DbType, and
 * read DescriptionAttribute text from enum values. CloneCommand and CloneConnection both consult
 * IsInMemoryDatabase first and return the original object for such databases, because a new
 * connection to an SQLite in-memory database opens a separate, empty database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.ComponentModel;

namespace evrilix.ListLabel19.DataProviders
{
    internal static class DbCommandSetDataProviderHelper
    {
        /// <summary>
        /// Static cache keyed by the exact connection string; it is never cleared, so the first
        /// answer for a string is reused for the rest of the process.
        /// </summary>
        private static Dictionary<string, bool> _inMemoryDatabaseCache = new Dictionary<string, bool>();

        public static bool IsInMemoryDatabase(IDbConnection connection)
        {
            
            string connectionString = connection.ConnectionString;
            bool check;
            // Only the connection string is the key, so two connection types with the same string
            // share the answer of whichever was checked first.
            if (!_inMemoryDatabaseCache.TryGetValue(connectionString, out check))
            {
                if (connection.GetType().FullName.Contains("RSSBus")) check = true; // for the CData ODBC case
                else check = connectionString.StartsWith("Data Source=:memory:");  // existing check for SQLite inmemory db 
                _inMemoryDatabaseCache.Add(connectionString, check);
            }
            return check;
        }

        public static IDbConnection CloneConnection(IDbConnection connection)
        {
            // In-memory connections are returned as they are, so the caller and the "clone" share
            // one live connection object.
            if (IsInMemoryDatabase(connection))
            {
                return connection;
            }

            ICloneable connectionClonable = connection as ICloneable;
            if (connectionClonable != null)
            {
                IDbConnection clonedConnection = connectionClonable.Clone() as System.Data.IDbConnection;
                // A clone is closed before it is returned, so the caller must open it, for example
                // through SafeOpen.
                if (clonedConnection.State != ConnectionState.Closed)
                {
                    clonedConnection.Close();
                }
                return clonedConnection;
            }
            else
            {
                throw new ListLabelException("Provider type does not support cloning connections. The associated IDbConnection type must implement ICloneable.");
            }
        }

        public static IDbCommand CloneCommand(IDbCommand command)
        {
            if (IsInMemoryDatabase(command.Connection))
            {
                return command;
            }

            IDbCommand clonedCommand = null;

            ICloneable cmdClonable = command as ICloneable;
            if (cmdClonable != null)
            {
                clonedCommand = cmdClonable.Clone() as IDbCommand;
                // The copy gets its own connection only when Clone left it pointing at the
                // original command's connection object.
                if (object.ReferenceEquals(command.Connection, clonedCommand.Connection))
                {
                    clonedCommand.Connection = CloneConnection(command.Connection);
                }
                return clonedCommand;
            }
            else
            {
                throw new ListLabelException("Provider type does not support cloning commands. The associated IDbCommand type must implement ICloneable.");
            }
        }

        public static void SafeOpen(IDbConnection connection)
        {
            // Closed is opened, Broken is closed and reopened, and Open is left alone; any other
            // state, such as Connecting, Executing or Fetching, throws.
            switch (connection.State)
            {
                case ConnectionState.Closed:
                    connection.Open();
                    break;
                case ConnectionState.Broken:
                    connection.Close();
                    connection.Open();
                    break;
                case ConnectionState.Open:
                    break;
                default:
                    throw new LL_BadDatabaseStructure_Exception("Invalid connection state, the connection to the database cannot be opened. Check the properties of the passed Connection object.");

            }
        }

        public static DbType DbTypeFromType(Type t)
        {
            if (t == typeof(DBNull))
            {
                return DbType.Object;
            }

            try
            {
                // Maps by the simple type name: Int32 gives DbType.Int32 and String gives
                // DbType.String. A name with no DbType member, such as Char, falls into the catch
                // and yields Object.
                return (DbType)Enum.Parse(typeof(DbType), t.Name);
            }
            catch (ArgumentNullException)
            {
                return DbType.Object;
            }
            catch (ArgumentException)
            {
                return DbType.Object;
            }
        }

        public static string StringValueOf(object value)
        {
            // Expects value to be a named enum member, because its ToString text is used as the
            // field name to look up.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            // Returns the text of the first DescriptionAttribute if one exists, otherwise the
            // member name.
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                return value.ToString();
            }
        }

    }
}
