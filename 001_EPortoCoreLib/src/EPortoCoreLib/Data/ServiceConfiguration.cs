/*
 * Holds one record of service settings: a partner identity, a signing key, HTTP and HTTPS
 * endpoints and three update URLs. It has plain properties with no logic, so any checks on these
 * values happen wherever they are read.
 */
namespace EPortoCoreLib.Data
{
    ///<summary>
    ///Represents the web service endpoints, partner keys and update locations.
    ///</summary>
    public class ServiceConfiguration
    {
        #region getter and setter methods

        public int Id { get; set; }

        public string PartnerId { get; set; }

        public string KeyPhase { get; set; }

        public string SignatureKey { get; set; }

        public string EndpointHttp { get; set; }

        public string EndpointHttps { get; set; }

        public string ApplicationUpdateUrl { get; set; }

        public string PplUpdateUrl { get; set; }

        public string SmartUpdateUrl { get; set; }

        #endregion
    }
}
