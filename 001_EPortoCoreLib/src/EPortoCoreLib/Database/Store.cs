using System.IO;
using System.Windows;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class Store : IStore
    {
        public string DataPath { get { return System.IO.Path.GetTempPath() + "ePorto.xml"; } }

        public IRegistryWrapper Registry { private get; set; }
    }
}
