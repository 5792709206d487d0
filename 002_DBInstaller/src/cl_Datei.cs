using System;
using System.IO;
using System.Xml;

namespace DBInstaller
{
    public class cl_Datei
    {
        string Logdatei = @"C:\Temp\AFSTEMP\DB_Installer.log";
        string XMLDatei = @"C:\Temp\AFSTEMP\sqlinstall.mep";

        /// <summary>
        /// Appends the line to the installer's log file. A log that can't be written must not stop
        /// the installation.
        /// </summary>
        public void WriteFile(string zeile)
        {
            try
            {
                File.AppendAllText(Logdatei, zeile + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the text of element &lt;tag&gt; of the downloaded sqlinstall.mep, or "" when the
        /// file or the element is missing (offline installs have no such file).
        /// </summary>
        public string LeseXML(string tag)
        {
            try
            {
                XmlDocument dokument = new XmlDocument();
                dokument.Load(XMLDatei);
                XmlNodeList knoten = dokument.GetElementsByTagName(tag);
                if (knoten.Count > 0)
                    return knoten[0].InnerText.Trim();
            }
            catch (Exception ex)
            {
                WriteFile(DateTime.Now + ":   " + ex.Message);
            }
            return "";
        }
    }
}
