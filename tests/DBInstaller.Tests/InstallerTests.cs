/*
 * Exercises the database installer's forms and helper classes from outside, checking control
 * states, files under the Temp folder, the DB_Installer.log file and the registry. The constructor
 * makes a fresh working folder and enters it, and Dispose leaves and deletes it, so relative paths
 * such as AGB.txt and winprog.log never leak between tests. Forms come from the My.MyProject.Forms
 * default instances and are disposed at the end, so the next test gets a new form. Private fields
 * and controls are reached by reflection. External programs are taken from a winbin folder located
 * relative to the test assembly and put first on PATH.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using DBInstaller;
using Xunit;

namespace DBInstaller.Tests
{
    // The installer works in its working folder (C:\Temp\AFSTEMP\... are names there under Mono),
    // so every test runs in a fresh one; the class runs its tests one after another.
    public class InstallerTests : IDisposable
    {
        /// <summary>
        /// Absolute folder that the installer classes write downloads, the sqlinstall.mep path list
        /// and DB_Installer.log into; the trailing backslash lets file names be appended by plain
        /// concatenation.
        /// </summary>
        const string Temp = @"C:\Temp\AFSTEMP\";
        /// <summary>
        /// Captured at construction, before the constructor changes directory, so Dispose can
        /// return to it.
        /// </summary>
        readonly string altesVerzeichnis = Directory.GetCurrentDirectory();
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, and xUnit builds a new class instance
        /// for every test case, so each case gets its own folder.
        /// </summary>
        readonly string verzeichnis = Path.Combine(Path.GetTempPath(), "dbinstaller-" + Guid.NewGuid().ToString("N"));

        public InstallerTests()
        {
            Directory.CreateDirectory(verzeichnis);
            // From here on, relative paths in the installer and in the tests resolve inside the
            // fresh folder.
            Directory.SetCurrentDirectory(verzeichnis);
        }

        public void Dispose()
        {
            // Switches back first, so the folder being removed is no longer the process's working
            // directory.
            Directory.SetCurrentDirectory(altesVerzeichnis);
            // The true argument deletes the folder recursively, including files the installer
            // wrote into it.
            Directory.Delete(verzeichnis, true);
        }

        static string Stubs(string name)
        {
            string d = Path.GetDirectoryName(typeof(InstallerTests).Assembly.Location);
            // Five ".." steps climb from the assembly's folder to the directory that holds the
            // stubs tree; GetFullPath collapses the dots into an absolute path usable by File.Copy
            // and in PATH.
            return Path.GetFullPath(Path.Combine(d, "..", "..", "..", "..", "..", "stubs", name));
        }

        [Theory]
        [InlineData("MSSQL", "Die Lizenzbedingungen für MSSQL:", "Die Lizenzbedingung für MySQL:")]
        [InlineData("MYSQL", "Die Lizenzbedingung für MySQL:", "Die Lizenzbedingung für MariaDb: ")]
        [InlineData("MARIADB", "Die Lizenzbedingung für MariaDb: ", "Die Lizenzbedingungen für MSSQL:")]
        public void InstallationStartsOnlyAfterTheChosenDatabasesTermsAreAccepted(string datenbank, string gezeigt, string weggelassen)
        {
            // The terms file has to be in the working folder before the forms open, because agb
            // below reads from that folder.
            File.Copy(Stubs(Path.Combine("vendor-download", "files", "service", "sqlserverinst", "AGB.txt")), "AGB.txt");
            DB_Installer installer = My.MyProject.Forms.DB_Installer;
            installer.form_start();
            // The install button starts disabled and may only turn on after both terms are
            // accepted.
            Assert.False(installer.Installation.Enabled);
            ((RadioButton)installer.GetType().GetProperty(datenbank, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(installer)).Checked = true;
            License lizenz = My.MyProject.Forms.License;
            // Passed with a trailing separator so that agb can append a file name to it.
            lizenz.agb(verzeichnis + Path.DirectorySeparatorChar);
            lizenz.Show();
            try
            {
                Assert.StartsWith("Lizenzbedingungen für die Installation", lizenz.RichTextBox1.Text);
                // Each data row names the heading of the chosen database and one of another
                // database: the text must contain the first and must not contain the second, e.g.
                // MYSQL shows the MySQL heading but not the MariaDb one.
                Assert.Contains(gezeigt, lizenz.RichTextBox1.Text);
                Assert.DoesNotContain(weggelassen, lizenz.RichTextBox1.Text);
                Assert.False(lizenz.Button_weiter.Enabled);
                lizenz.Lizens_Check.Checked = true;
                // One check box alone is not enough; the button stays disabled until both are
                // ticked.
                Assert.False(lizenz.Button_weiter.Enabled);
                lizenz.Lizens_Check2.Checked = true;
                Assert.True(lizenz.Button_weiter.Enabled);
                // The click handler enables Installation on the installer form and locks the
                // license button and the database choice.
                lizenz.Button_weiter.PerformClick();
                Assert.True(installer.Installation.Enabled);
                Assert.False(installer.Button_Lizens.Enabled);
                Assert.False(installer.MSSQL.Enabled);
            }
            finally
            {
                // Runs even when an assertion fails; disposing the installer makes the
                // default-instance property hand the next test a new form.
                lizenz.Close();
                installer.Dispose();
            }
        }

        static System.Reflection.FieldInfo Feld(string name)
        {
            // Returns null when no private instance field has that name, and the GetValue call on
            // that null then throws NullReferenceException.
            return typeof(DB_Installer).GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        }

        [Fact]
        public void TheMssqlServerOfTheWindowsVersionIsTakenFromTheServerFolderAndRegistered()
        {
            DB_Installer installer = My.MyProject.Forms.DB_Installer;
            cl_installation installation = (cl_installation)Feld("cl_installation").GetValue(installer);
            // The result comes back as object; "2012" selects the installer name built with
            // WindowsBitversion, and any other value selects the 2008 R2 file.
            string version = (string)installation.windowsversion();
            installation.uebergabestring = @"C:\Setup\";
            // The file only has to exist, so it is written empty; the Server folder must already
            // exist or WriteAllText throws.
            File.WriteAllText(@"C:\Setup\Server\" + (version == "2012" ? "SYRINEX2012x" + installation.WindowsBitversion() + ".EXE" : "MSSQL Server 2008 R2.exe"), "");
            installer.pfadvollständig();
            Assert.Equal(@"C:\Setup\Server\", Feld("übergabepfad").GetValue(installer));
            // Finding the file locally means pfadvollständig takes the Server subfolder as path
            // and starts no download.
            Assert.Equal(false, ((cl_download)Feld("cl_download").GetValue(installer)).beginndownload);

            // regSchreiben reads this private field to choose which value it writes.
            Feld("sql_server_installtyp").SetValue(installer, "MS_SQL");
            installer.regSchreiben();
            // The expected key follows the OS bitness: on 64-bit systems the value is looked up
            // under Wow6432Node.
            string schluessel = Environment.Is64BitOperatingSystem ? @"HKEY_LOCAL_MACHINE\Software\Wow6432Node\DorleVio\SQL_SERVER\" : @"HKEY_LOCAL_MACHINE\Software\DorleVio\SQL_SERVER\";
            // GetValue returns the given null default when the value is missing, which fails the
            // comparison.
            Assert.Equal("SYRINEX" + version, Microsoft.Win32.Registry.GetValue(schluessel, "MSSQL", null));
            installer.Dispose();
        }

        [Fact]
        public void ClientScreenAndBack()
        {
            DB_Installer installer = My.MyProject.Forms.DB_Installer;
            installer.form_client();
            Assert.True(installer.Button_Lizens.Enabled);
            // form_client enables the license button and puts the duration hint into Label7;
            // form_zurück below takes both back.
            Assert.StartsWith("Die Installation kann einige Minuten", installer.Label7.Text);
            installer.form_zurück();
            Assert.False(installer.Button_Lizens.Enabled);
            Assert.False(installer.Installation.Enabled);
            Assert.DoesNotContain("Die Installation kann einige Minuten", installer.Label7.Text);
            installer.Dispose();
            Assert.NotSame(installer, My.MyProject.Forms.DB_Installer);
        }

        [Fact]
        public void LeseXMLReadsTheDownloadedPaths()
        {
            cl_Datei datei = new cl_Datei();
            // Without a sqlinstall.mep file, LeseXML gives an empty string instead of throwing.
            Assert.Equal("", datei.LeseXML("odbc641"));
            Directory.CreateDirectory(Temp);
            // The first element's value carries spaces on both sides.
            File.WriteAllText(Temp + "sqlinstall.mep", "<sql><odbc641> http://a/odbc.msi </odbc641><Visual2>http://b/v.exe</Visual2></sql>");
            // The spaces around the value are trimmed.
            Assert.Equal("http://a/odbc.msi", datei.LeseXML("odbc641"));
            Assert.Equal("http://b/v.exe", datei.LeseXML("Visual2"));
            // Element names are matched case-sensitively: "visual2" misses "Visual2" and yields
            // the same empty string as a missing file.
            Assert.Equal("", datei.LeseXML("visual2"));
        }

        [Fact]
        public void DownloadFallsBackToTheMirror()
        {
            // Next's upper bound is exclusive, so the port lies in 20000 to 39999; a busy port
            // makes Start throw.
            int port = new Random().Next(20000, 40000);
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.Start();
            // The background loop answers one request at a time; GetContext throws once the
            // listener is stopped, which ends the task.
            Task.Run(() =>
            {
                while (server.IsListening)
                {
                    HttpListenerContext c;
                    try { c = server.GetContext(); } catch (Exception) { return; }
                    byte[] inhalt = System.Text.Encoding.UTF8.GetBytes("ODBC-Treiber");
                    // The terms come without a length, in chunks.
                    bool ohneLaenge = c.Request.Url.AbsolutePath == "/haupt/AGB.txt";
                    // Only /mirror/odbc.msi and /haupt/AGB.txt succeed; /haupt/odbc.msi gets 404,
                    // so the first download must switch to its second URL.
                    c.Response.StatusCode = c.Request.Url.AbsolutePath == "/mirror/odbc.msi" || ohneLaenge ? 200 : 404;
                    if (ohneLaenge)
                        c.Response.SendChunked = true;
                    else
                        c.Response.ContentLength64 = inhalt.Length;
                    // Every response carries the same body, 404 responses included.
                    c.Response.OutputStream.Write(inhalt, 0, inhalt.Length);
                    c.Response.Close();
                }
            });
            try
            {
                cl_download download = new cl_download();
                // Turns on logging, so the completion line below can be read from
                // DB_Installer.log.
                download.Logdatei_ausgeben = true;
                using (Form form = new Form())
                using (ProgressBar balken = new ProgressBar())
                    download.Downloaddata(form, balken, "http://127.0.0.1:" + port + "/haupt/odbc.msi", "http://127.0.0.1:" + port + "/mirror/odbc.msi", "MYSQLODBC.msi", "ODBC");
                // The saved file holds the body from the second URL, so the 404 answer from the
                // first one was not taken as the result.
                Assert.Equal("ODBC-Treiber", File.ReadAllText(Temp + "MYSQLODBC.msi"));
                Assert.Contains("Download MYSQLODBC.msi abgeschlossen", File.ReadAllText(Temp + "DB_Installer.log"));

                using (Form form = new Form())
                using (ProgressBar balken = new ProgressBar())
                    download.Downloaddata(form, balken, "http://127.0.0.1:" + port + "/haupt/AGB.txt", "http://127.0.0.1:" + port + "/mirror/AGB.txt", "AGB.txt", "AGB");
                // The chunked response without a length is still saved in full.
                Assert.Equal("ODBC-Treiber", File.ReadAllText(Temp + "AGB.txt"));
            }
            finally
            {
                // Stopping the listener makes the pending GetContext throw, so the serving task
                // returns.
                server.Stop();
            }
        }

        [Theory]
        [InlineData("2", "/i x.msi /qn", "msiexec /i x.msi /qn")]
        [InlineData("3", "netsh advfirewall firewall add rule", "netsh advfirewall firewall add rule")]
        [InlineData("1", "--action=install", "MySQLInstallerConsole --action=install")]
        public void InstallationRunsTheProgramOfItsLevel(string level, string befehl, string aufruf)
        {
            string pfad = Environment.GetEnvironmentVariable("PATH");
            // The winbin folder goes first, so its programs win over any same-named ones; each
            // appends its command line to the file named by WINPROG_LOG.
            Environment.SetEnvironmentVariable("PATH", Stubs("winbin") + Path.PathSeparator + pfad);
            Environment.SetEnvironmentVariable("WINPROG_LOG", Path.Combine(verzeichnis, "winprog.log"));
            Directory.CreateDirectory(Temp);
            try
            {
                // Passed by ref; its value after the call is not checked.
                bool flag = true;
                using (GroupBox fenster = new GroupBox())
                using (ProgressBar balken = new ProgressBar())
                    new cl_installation().mysqlinstallation(befehl, "Schritt", ref level, fenster, balken, "Text1", "Text2", false, ref flag);
                // The level decides the program: "2" runs msiexec with the arguments, "3" runs the
                // command as given, and "1" runs MySQLInstallerConsole; each call is logged as a
                // line ending in "\n".
                Assert.Contains(aufruf + "\n", File.ReadAllText("winprog.log"));
                // The log line names the step and the exit code of the program, here 0.
                Assert.Contains("Schritt beendet, Rückgabewert 0", File.ReadAllText(Temp + "DB_Installer.log"));
            }
            finally
            {
                // Only PATH is restored; WINPROG_LOG stays set for the rest of the process.
                Environment.SetEnvironmentVariable("PATH", pfad);
            }
        }

        [Fact]
        public void AMissingProgramIsLoggedAsFailed()
        {
            string level = "2";
            bool flag = false;
            string pfad = Environment.GetEnvironmentVariable("PATH");
            // PATH holds only the empty working folder, so msiexec cannot be found.
            Environment.SetEnvironmentVariable("PATH", verzeichnis);
            Directory.CreateDirectory(Temp);
            try
            {
                using (GroupBox fenster = new GroupBox())
                using (ProgressBar balken = new ProgressBar())
                    new cl_installation().mysqlinstallation("/i x.msi", "ODBC", ref level, fenster, balken, "", "", false, ref flag);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", pfad);
            }
            // Checked after the finally block: the failure must be written to the log under the
            // step name, because an exception out of mysqlinstallation would fail the test.
            Assert.Contains("ODBC fehlgeschlagen", File.ReadAllText(Temp + "DB_Installer.log"));
        }
    }
}
