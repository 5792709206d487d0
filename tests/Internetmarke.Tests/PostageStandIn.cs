using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using EPortoCoreLib.Classes;
using EPortoCoreLib.Database;

namespace Internetmarke.Tests
{
    /// <summary>
    /// Starts the postage stand-in (stubs/postage/server.py) on a free port and points the
    /// add-in's working database (endpoint, product catalogue) and registry (certificate errors
    /// ignored) at it; stops it at the end.
    /// </summary>
    public sealed class PostageStandIn : IDisposable
    {
        private readonly Process server;
        private readonly string work = Path.Combine(Path.GetTempPath(), "postage-" + Guid.NewGuid().ToString("N"));

        public PostageStandIn()
        {
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/postage/server.py"));
            server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" 0 \"" + work + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string line = server.StandardOutput.ReadLine() ?? "";
            Base = "127.0.0.1:" + line.Replace("listening ", "");

            new RegistryWrapper().SaveStringAddin(Constants.REG_IGNORE_CERTIFICATE_ERRORS, "true");
            new XmlDatabase(new Store().PathDB).Update("ServiceConfiguration", new Dictionary<string, string>
            {
                { "EndpointHttps", "https://" + Base + "/" },
                { "PplUpdateUrl", "http://" + Base + "/ppl.xml" }
            });
            ResourcesProvider.ServiceConfigurationStore.Reset();
            User.Instance.PartnerId = "PARTNER_TEST";
            User.Instance.KeyPhase = "1";
            User.Instance.Signaturschluessel = "StandInSignatureKey";
        }

        /// <summary>
        /// host:port of the stand-in.
        /// </summary>
        public string Base { get; private set; }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(work, true);
        }
    }
}
