/*
 * Builds the SOAP headers sent with service calls. Partner id and key phase are read from the
 * shared User.Instance. The request timestamp is kept per instance and renewed as it ages. The
 * partner signature is an MD5 digest over partner id, that timestamp, key phase and signature key.
 * Reading PARTNER_SIGNATURE reads REQUEST_TIMESTAMP, so the first signature fixes the timestamp it
 * was built from.
 */
namespace EPortoComm.Data
{
    using EPortoCoreLib.Classes;
    using EPortoCoreLib.Data;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Security.Cryptography;
    using System.ServiceModel;
    using System.Text;
    using System.Xml.Serialization;

    [DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://oneclickforapp.dpag.de/V3"), MessageContract(IsWrapped=false), Serializable]
    public class SoapHeader
    {
        private EPortoCoreLib.Data.ServiceConfiguration config = ResourcesProvider.ServiceConfigurationStore.ServiceConfiguration;
        private string requestTimestamp;
        private string partnerSignature;
        private DateTime timestamp;

        [MessageHeader]
        public string PARTNER_ID
        {
            get
            {
                Log.Debug("Partner Id: " + User.Instance.PartnerId);
                return User.Instance.PartnerId;
            }
        }

        [MessageHeader]
        public string PARTNER_SIGNATURE
        {
            get
            {
                // The signature is built once per instance and then reused; while it is null or
                // empty, as after a failed attempt, each read tries again.
                if (string.IsNullOrEmpty(this.partnerSignature))
                {
                    // Fields are joined with a double colon in this fixed order, and reading
                    // REQUEST_TIMESTAMP here may create or renew the stamp.
                    string str = User.Instance.PartnerId + "::" + this.REQUEST_TIMESTAMP + "::" + User.Instance.KeyPhase + "::" + User.Instance.Signaturschluessel;

                    try
                    {
                        MD5 md = new MD5CryptoServiceProvider();
                        byte[] buffer1 = Encoding.ASCII.GetBytes(str);

                        byte[] hash = md.ComputeHash(buffer1);

                        StringBuilder sb = new StringBuilder(32);
                        foreach (byte b in hash)
                            sb.Append(b.ToString("x2"));

                        // The 16 hash bytes become 32 lowercase hex characters, of which only the
                        // first 8 (four bytes) are kept.
                        partnerSignature = sb.ToString().Substring(0, 8);

                        Log.Debug("Partner Signature: " + partnerSignature);
                    }
                    catch (ArgumentException exc)
                    {
                        Log.Error("Can't generate signature!");
                        Log.Error(exc);
                    }
                }

                return partnerSignature;
            }
        }

        [MessageHeader]
        public string KEY_PHASE
        {
            get
            {
                Log.Debug("Key Phase: " + User.Instance.KeyPhase);
                return User.Instance.KeyPhase;
            }
        }

        [MessageHeader]
        public string REQUEST_TIMESTAMP
        {
            get
            {
                DateTime now = DateTime.Now;
                // An empty stamp is created here and one older than four minutes is renewed. The
                // next check catches stamps three to four minutes old: stamped at 10:00:00 and
                // read at 10:03:30, it is renewed.
                if (string.IsNullOrEmpty(requestTimestamp) || timestamp.AddMinutes(4) < now)
                {
                    timestamp = DateTime.Now;
                    requestTimestamp = timestamp.ToString("ddMMyyyy-HHmmss");
                }

                if (timestamp.AddMinutes(3) < now)
                {
                    timestamp = DateTime.Now;
                    requestTimestamp = timestamp.ToString("ddMMyyyy-HHmmss");
                }

                Log.Debug("Request Timestamp: " + requestTimestamp);
                return requestTimestamp;
            }
        }
    }
}
