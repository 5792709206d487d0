/*
 * Gives every caller one shared instance of each store, so data a store caches is loaded once per
 * process. It also loads images embedded in the assembly. Each store is created on first access
 * with its own new RegistryWrapper. The shared instances live in private static fields that are
 * set only while null, so once made they are never replaced.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using EPortoCoreLib.Database;

namespace EPortoCoreLib.Classes
{
    /// <summary>
    /// Shared store instances, so their caches serve every caller, and the embedded images.
    /// </summary>
    public static class ResourcesProvider
    {
        #region member variables

        /// <summary>
        /// Each field stays null until its property is first read, then keeps that store for the
        /// rest of the process.
        /// </summary>
        private static MessageStore messageStore;
        private static LinkStore linkStore;
        private static ServiceConfigurationStore serviceConfigurationStore;
        private static ProductStore productStore;
        private static FrankingStore frankingStore;
        private static AddressStore addressStore;
        private static CountryStore countryStore;

        #endregion

        #region getter methods

        public static MessageStore MessageStore
        {
            // The ?? assignment builds the store only while the field is null, so every later read
            // returns the same object.
            get { return messageStore ?? (messageStore = new MessageStore(new RegistryWrapper())); }
        }

        public static LinkStore LinkStore
        {
            get { return linkStore ?? (linkStore = new LinkStore(new RegistryWrapper())); }
        }

        public static ServiceConfigurationStore ServiceConfigurationStore
        {
            get { return serviceConfigurationStore ?? (serviceConfigurationStore = new ServiceConfigurationStore(new RegistryWrapper())); }
        }

        public static ProductStore ProductStore
        {
            get { return productStore ?? (productStore = new ProductStore(new RegistryWrapper())); }
        }

        public static FrankingStore FrankingStore
        {
            get { return frankingStore ?? (frankingStore = new FrankingStore(new RegistryWrapper())); }
        }

        public static AddressStore AddressStore
        {
            get { return addressStore ?? (addressStore = new AddressStore(new RegistryWrapper())); }
        }

        public static CountryStore CountryStore
        {
            get { return countryStore ?? (countryStore = new CountryStore(new RegistryWrapper())); }
        }

        #endregion

        #region methods

        /// <summary>
        /// Returns the image embedded in the assembly under the given name, or null when there is
        /// none.
        /// </summary>
        public static Image GetResourceImage(string name)
        {
            // Only resources of the assembly containing this class are searched, not those of the
            // calling assembly.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name);
            if (stream == null)
            {
                // A missing resource is logged and returned as null instead of throwing, so
                // callers must check the result.
                Log.Warn("Resource image not found: " + name);
                return null;
            }
            // The stream stays open, as GDI+ reads the image data from it lazily.
            return Image.FromStream(stream);
        }

        #endregion
    }
}
