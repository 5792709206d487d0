/*
 * Holds the web-service configuration from the single ServiceConfiguration node of the XML
 * database. The ServiceConfiguration property loads it once under lockHelper and caches it. Update
 * writes the endpoints and the current user's partner data back, then calls Reset so the next read
 * reloads the node.
 */
using System.Collections.Generic;
using EPortoCoreLib.Data;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Interfaces;

namespace EPortoCoreLib.Database
{
    public class ServiceConfigurationStore : Store
    {
        public ServiceConfiguration ServiceConfiguration
        {
            get
            {
                // The lock makes concurrent first reads share one load; Reset clears the field
                // without taking it.
                lock (lockHelper)
                {
                    if (serviceConfiguration == null)
                    {
                        serviceConfiguration = GetServiceConfiguration();
                    }
                    return serviceConfiguration;
                }
            }
            private set { serviceConfiguration = value; }
        }
        private ServiceConfiguration serviceConfiguration = null;

        private object lockHelper = new object();

        public ServiceConfigurationStore() { }
        public ServiceConfigurationStore(IRegistryWrapper registry)
        {
            Registry = registry;
        }

        public void Reset()
        {
            serviceConfiguration = null;
        }

        /// <summary>
        /// Fields are filled in order, so a missing node or key, or an Id that does not parse,
        /// leaves later fields unset; the partial object is still returned and cached until Reset.
        /// </summary>
        private ServiceConfiguration GetServiceConfiguration()
        {
            ServiceConfiguration config = new ServiceConfiguration();
            try
            {
                var result = XmlDatabase.SelectNode("ServiceConfiguration");

                config.Id = int.Parse(result["Id"]);
                config.PartnerId = result["PartnerId"];
                config.KeyPhase = result["KeyPhase"];
                config.SignatureKey = result["SignatureKey"];
                config.EndpointHttp = result["EndpointHttp"];
                config.EndpointHttps = result["EndpointHttps"];
                config.ApplicationUpdateUrl = result["ApplicationUpdateUrl"];
                config.PplUpdateUrl = result["PplUpdateUrl"];
                config.SmartUpdateUrl = result["SmartUpdateUrl"];
            }
            catch (System.Exception e)
            {
                Log.Error("Loading ServiceConfiguration failed");
                Log.Error(e.Message);
            }

            return config;
        }

        public void Update(ServiceConfiguration config)
        {
            Log.Info();

            // An Id of 0, which a config keeps when its Id was never read, is refused with
            // ArgumentException.
            if (config == null || config.Id == 0)
            {
                throw new System.ArgumentException("ServiceConfiguration is null or invalid");
            }

            // Writes only the two endpoints from config; PartnerId, KeyPhase and SignatureKey come
            // from User.Instance, and the update URLs are not written. An exception here
            // propagates and skips Reset.
            XmlDatabase.Update("ServiceConfiguration",
                new Dictionary<string, string>
				{
				    {"EndpointHttp", config.EndpointHttp},
				    {"EndpointHttps", config.EndpointHttps},
				    {"PartnerId", User.Instance.PartnerId},
				    {"KeyPhase", User.Instance.KeyPhase},
				    {"SignatureKey", User.Instance.Signaturschluessel}
				}
            );

            Reset();
        }
    }
}
