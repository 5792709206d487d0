/*
 * Exposes the schema version stored in the XML database as a read-only integer.
 */
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class SchemaVersionStore : Store
    {
        public int Version  //readonly
        {
            get
            {
                int version = -1;

                try
                {
                    // Read anew on each access. Any failure is logged and gives -1; a stored "3"
                    // gives 3, and if GetValue yields null, Convert.ToInt32 returns 0 rather than
                    // -1.
                    version = System.Convert.ToInt32(XmlDatabase.GetValue("SchemaVersion/Version"));
                }
                catch (System.InvalidCastException e)
                {
                    Log.Error(e);
                }
                catch (System.Exception e)
                {
                    Log.Error(e);
                }

                return version;
            }
        }

        public SchemaVersionStore() { }
        public SchemaVersionStore(IRegistryWrapper registry)
        {
            Registry = registry;
        }
    }
}
