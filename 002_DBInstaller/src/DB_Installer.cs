/*
 * A Windows Forms wizard that installs a MariaDB, MySQL or SQL Server database server, or only the
 * client pieces, on the local machine. The user moves through pages (server or client, full or
 * update, database type), and Button2_Click then fetches or locates the installer files, runs them
 * through cl_installation.mysqlinstallation, edits server config files, opens firewall ports and
 * writes registry values through regSchreiben. The fields sql_server_installtyp, vollversion,
 * server_installation and übergabepfad are set by the page handlers and read by nodownload,
 * pfadvollständig and regSchreiben, so those helpers give different results depending on when they
 * are called. Form1_Load must run first: it takes the source folder from the command line and
 * checks for offline mode before any install starts. Most methods catch their own exceptions and
 * log them through cl_datei.WriteFile instead of letting them reach the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;

namespace DBInstaller
{
	public partial class DB_Installer : Form
	{
		/// <summary>
		/// The AccessedThroughProperty attribute ties each underscore field below to the property
		/// of the given name; the methods in this class work only through those property names
		/// (ProgressBar1, MSSQL, Server and so on).
		/// </summary>
		[AccessedThroughProperty("ProgressBar1")]
		private ProgressBar _ProgressBar1;
		
		[AccessedThroughProperty("Installation")]
		private Button _Installation;
		
		[AccessedThroughProperty("MSSQL")]
		private RadioButton _MSSQL;
		
		[AccessedThroughProperty("MYSQL")]
		private RadioButton _MYSQL;
		
		[AccessedThroughProperty("MARIADB")]
		private RadioButton _MARIADB;
		
		[AccessedThroughProperty("Voll")]
		private RadioButton _Voll;
		
		[AccessedThroughProperty("Update")]
		private RadioButton _Update;
		
		[AccessedThroughProperty("Version")]
		private GroupBox _Version;
		
		[AccessedThroughProperty("FunktionsFenster")]
		private GroupBox _FunktionsFenster;
		
		[AccessedThroughProperty("Zurück")]
		private Button _Zurück;
		
		[AccessedThroughProperty("Server")]
		private RadioButton _Server;
		
		[AccessedThroughProperty("Client")]
		private RadioButton _Client;
		
		[AccessedThroughProperty("Fertig")]
		private Button _Fertig;
		
		[AccessedThroughProperty("Installations_typ")]
		private GroupBox _Installations_typ;
		
		[AccessedThroughProperty("Datenbank")]
		private GroupBox _Datenbank;
		
		[AccessedThroughProperty("GroupBoxText")]
		private GroupBox _GroupBoxText;
		
		[AccessedThroughProperty("Installations_Text")]
		private Label _Installations_Text;
		
		[AccessedThroughProperty("Überschrift")]
		private Label _Überschrift;
		
		[AccessedThroughProperty("Weiter_2")]
		private Button _Weiter_2;
		
		[AccessedThroughProperty("PictureBox1")]
		private PictureBox _PictureBox1;
		
		[AccessedThroughProperty("Label2")]
		private Label _Label2;
		
		[AccessedThroughProperty("Versions_Text")]
		private GroupBox _Versions_Text;
		
		[AccessedThroughProperty("Label3")]
		private Label _Label3;
		
		[AccessedThroughProperty("Label4")]
		private Label _Label4;
		
		[AccessedThroughProperty("Datenbank_Text")]
		private GroupBox _Datenbank_Text;
		
		[AccessedThroughProperty("Label7")]
		private Label _Label7;
		
		[AccessedThroughProperty("Label8")]
		private Label _Label8;
		
		[AccessedThroughProperty("PictureBox3")]
		private PictureBox _PictureBox3;
		
		[AccessedThroughProperty("Weiter")]
		private Button _Weiter;
		
		[AccessedThroughProperty("Label6")]
		private Label _Label6;
		
		[AccessedThroughProperty("Label5")]
		private Label _Label5;
		
		[AccessedThroughProperty("Label1")]
		private Label _Label1;
		
		[AccessedThroughProperty("Button_Lizens")]
		private Button _Button_Lizens;

		/// <summary>
		/// Starts true; form_start uses it to pick the client-only layout (server choice hidden) or
		/// the full server wizard.
		/// </summary>
		public bool client_version;

		/// <summary>
		/// Read only when client_version is false; true hides the MySQL and MariaDB choices and
		/// preselects SQL Server.
		/// </summary>
		public bool MSSQL_DB_Form;

		/// <summary>
		/// Gates the extra log lines in regSchreiben, including the message logged when a registry
		/// write fails.
		/// </summary>
		public bool logdatei;

		private cl_download cl_download;

		private cl_installation cl_installation;

		private cl_Datei cl_datei;

		private Cl_ini cl_ini;

		/// <summary>
		/// Holds "", "MS_SQL", "MY_SQL" or "MARIA_DB". It stays "" until Button2_Click reads the
		/// radio buttons, so every check that compares it while the form is loading sees the empty
		/// value.
		/// </summary>
		private string sql_server_installtyp;

		public bool reg;

		/// <summary>
		/// Version string read through LeseXML ("maria_v" or "mysql_v"); it goes into data
		/// directories, installer catalog names, the my.ini path and the SERVERPFAD registry value.
		/// It is never assigned on the SQL Server path.
		/// </summary>
		private string reg_version;

		/// <summary>
		/// Full setup command line for SQL Server 2012; it is written as the single line of an
		/// Install&lt;bits&gt;.bat file.
		/// </summary>
		private string installbat;

		/// <summary>
		/// Becomes true when Voll is checked at install time. Together with server_installation it
		/// decides whether server software is installed or only the client-side parts.
		/// </summary>
		private bool vollversion;

		/// <summary>
		/// Architecture suffix for the MySQL product and catalog names, "x64" or "32".
		/// </summary>
		private string bit;

		private string ordner;

		/// <summary>
		/// Set by form_server and cleared when form_zurück leaves the Version page, so only the
		/// server path can install a database server.
		/// </summary>
		private bool server_installation;

		/// <summary>
		/// Name of the wizard page now shown: "Installations_Typ", "Version", "Datenbank" or
		/// "client". form_zurück uses it to decide which page to return to.
		/// </summary>
		private string auswahl_fenster;

		/// <summary>
		/// Fixed temp folder that holds the NoDownload.txt marker and the batch file Button2_Click
		/// runs; the trailing backslash is required because file names are appended directly.
		/// </summary>
		private string AFSTEMPFAD;

		/// <summary>
		/// Folder the installers are run from. It starts as the temp folder and is replaced by the
		/// command-line path (Form1_Load) or by its Server subfolder (pfadvollständig); it must end
		/// with a backslash for the same reason as AFSTEMPFAD.
		/// </summary>
		private string übergabepfad;

		/// <summary>
		/// Folder handed to the License form; set only by agb_pfadvolständig.
		/// </summary>
		private string agb_übergabepfad;

		/// <summary>
		/// lbl_server and lbl_client are the two texts swapped into Label7: the server text is
		/// copied from the designer at load, the client text is built in the constructor.
		/// </summary>
		private string lbl_server;

		private string lbl_client;

		/// <summary>
		/// Wires the load and close handlers, creates the helper objects and sets every default
		/// before InitializeComponent builds the controls. Load fires only when the form is shown,
		/// so Form1_Load can rely on both the controls and these defaults.
		/// </summary>
		public DB_Installer()
		{
			FormClosed += DB_Installer_FormClosed;
			Load += Form1_Load;
			client_version = true;
			MSSQL_DB_Form = false;
			logdatei = true;
			this.cl_download = new cl_download();
			this.cl_installation = new cl_installation();
			cl_datei = new cl_Datei();
			cl_ini = new Cl_ini();
			sql_server_installtyp = "";
			reg = true;
			installbat = "";
			vollversion = false;
			AFSTEMPFAD = "C:\\Temp\\AFSTEMP\\";
			übergabepfad = "C:\\Temp\\AFSTEMP\\";
			// Built from "\r"-separated lines; form_client places it in Label7, and form_zurück
			// swaps back to lbl_server.
			lbl_client = "Die Installation kann einige Minuten in Anspruch nehmen.\r" +
"\r" +
"Bitte wählen den\"Installationstyp des am Server \r" +
"eingesetzten Datenbanktyps aus.Sollten Sie sich unsicher sein,\r" +
"wenden Sie sich bitte an Ihren Administrator.\r" +
"Unsere Techniker stehen Ihnen wie folgt zur Verfügung:\r" +
"\r" +
"Hotline (9 bis 12 Uhr & 14 bis 17 Uhr):\r" +
"0900 / 1234 567 \r" +
"(1,70 € / Min. aus dem Festnetz; \r" +
"ggf. abweichende Preise aus Mobilfunknetzen) ";
			// Runs last, so Form1_Load later reads the designer text of Label7, not a value set
			// above.
			InitializeComponent ();
		}
		/// <summary>
		/// The install button handler. It locks the choices, turns the radio buttons into
		/// sql_server_installtyp and vollversion, repeats the offline checks, downloads the version
		/// list, then runs one branch per database type: install the server (full server installs
		/// only), restart its service after editing my.ini, write the registry, open firewall
		/// ports, install ODBC and run codemeterinstall. Each download passes two links, a target
		/// file name and a label to cl_download.Downloaddata. Any exception skips the remaining
		/// steps and is only logged.
		/// </summary>
		private void Button2_Click (object sender, EventArgs e)
		{
			string link1;
			string link2;
			string iniInhalt;
			string level;
			bool flag;
			string iniPfad=null;
			StreamWriter streamWriter;
			try {
				// Disables the database choices, the install button and the back button first, so
				// the selection cannot change while the steps below run.
				this.form_installation ();
				// If none of the three is checked, sql_server_installtyp keeps its previous value;
				// while that is still "", none of the type branches below match and only the list
				// download and form_finish run.
				if (MSSQL.Checked) {
					sql_server_installtyp = "MS_SQL";
					// Called only for SQL Server and before nodownload, so beginndownload first
					// reflects whether a prepared installer exists in the Server subfolder of the
					// command-line path.
					this.pfadvollständig ();
				}
				if (MYSQL.Checked) {
					sql_server_installtyp = "MY_SQL";
				}
				if (MARIADB.Checked) {
					sql_server_installtyp = "MARIA_DB";
				}
				// Only ever set to true here; unchecking Voll later in the same session does not
				// reset it.
				if (Voll.Checked) {
					vollversion = true;
				}
				// Second call of nodownload, now with the type and vollversion known: in offline
				// mode it checks the files this selection needs, may end the program, and clears
				// beginndownload.
				nodownload ();
				link1 = "http://www.vendor-download.example/service/sqlserverinst/SQL_Downloadpfade_2015.xml";
				link2 = "http://www.vendor-mirror.example/service/sqlserverinst/SQL_Downloadpfade_2015.xml";
				// sqlinstall.mep is fetched before any LeseXML lookup. The offline messages in
				// nodownload describe this file as holding version tags such as maria_v, which
				// LeseXML is asked for below.
				this.cl_download.Downloaddata (this,ProgressBar1,link1,link2,"sqlinstall.mep","MEP-Datei");
				this.cl_download.labelausgabe = true;
				// The ODBC driver is fetched for both MySQL and MariaDB, for servers and clients
				// alike. The keys are the prefix, the bit count and a suffix: on 64-bit Windows
				// they are "odbc641" and "odbc642".
				if (Operators.CompareString (this.sql_server_installtyp,"MY_SQL",false) == 0 | Operators.CompareString (this.sql_server_installtyp,"MARIA_DB",false) == 0) {
					link1 = this.cl_datei.LeseXML ("odbc" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "1");
					link2 = this.cl_datei.LeseXML ("odbc" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "2");
					this.cl_download.Downloaddata (this,ProgressBar1,link1,link2,"MYSQLODBC.msi","ODBC");
					
				}
				if (Operators.CompareString (this.sql_server_installtyp,"MARIA_DB",false) == 0) {
					// Server software is installed only for a full server installation; the client
					// and update paths skip this whole block.
					if (this.vollversion & this.server_installation) {
						link1 = this.cl_datei.LeseXML ("maria" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "1");
						link2 = this.cl_datei.LeseXML ("maria" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "2");
						this.cl_download.Downloaddata (this,ProgressBar1,link1,link2,"MariaDB.msi","MYSQL Server");
						this.reg_version = this.cl_datei.LeseXML ("maria_v");
						level = "2";
						flag = true;
						// Runs the MariaDB MSI quietly (/qn) with service name MySQL, port 3306,
						// the database password from settings, and data under
						// C:\mariadb<version>\data; a reg_version of "10.1" gives
						// C:\mariadb10.1\data, the same folder used for my.ini below.
						this.cl_installation.mysqlinstallation ("/i " + this.übergabepfad + "MariaDB.msi SERVICENAME=MySQL DATADIR=C:\\mariadb" + this.reg_version + "\\data PORT=3306 PASSWORD=" + DBInstaller.My.MySettingsProperty.Settings.Datenbank_Passwort + " /qn","MARIADB",ref level,this.FunktionsFenster,this.ProgressBar1,"MariaDB-Installer","MariaDB",false,ref flag);
						// The registry is written right after the server MSI and before the
						// service restart, so a failed restart does not prevent the registry
						// values from being written.
						this.regSchreiben ();
						level = "3";
						flag = false;
						// The service is stopped before my.ini is rewritten and started again at
						// the end of this block, so it starts up reading the changed storage
						// engine setting.
						this.cl_installation.mysqlinstallation ("net stop MYSQL","stop",ref level,this.FunktionsFenster,this.ProgressBar1,"Stoppe Dienst","Stoppe Dienst",false,ref flag);
						iniInhalt = File.ReadAllText ("C:\\mariadb" + this.reg_version + "\\data\\my.ini");
						// Only the exact text "default_storage_engine=innodb" is replaced; any
						// other spelling leaves the file content unchanged but it is still written
						// back.
						iniInhalt = iniInhalt.Replace ("default_storage_engine=innodb","default_storage_engine=myisam");
						File.WriteAllText ("C:\\mariadb" + this.reg_version + "\\data\\my.ini",iniInhalt);
						level = "3";
						flag = false;
						this.cl_installation.mysqlinstallation ("net start MYSQL","start",ref level,this.FunktionsFenster,this.ProgressBar1," Starte Dienst"," Starte Dienst",false,ref flag);
					}
				}
				// Full MySQL server path: downloads the server MSI and the package labelled
				// MySQL-Tools, then runs the MSI, the runtime, Workbench, Utilities and the server
				// product in that order before the registry and config steps.
				if (Operators.CompareString (this.sql_server_installtyp,"MY_SQL",false) == 0) {
					if (this.vollversion & this.server_installation) {
						link1 = this.cl_datei.LeseXML ("mysql" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "1");
						link2 = this.cl_datei.LeseXML ("mysql" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "2");
						this.cl_download.Downloaddata (this,ProgressBar1,link1,link2,"MYSQL.msi","MYSQL Server");
						link1 = this.cl_datei.LeseXML ("visual1");
						link2 = this.cl_datei.LeseXML ("Visual2");
						this.cl_download.Downloaddata (this,ProgressBar1,link1,link2,"Visual.exe","MySQL-Tools");
						// Defaults to "32"; a WindowsBitversion of "64" gives "x64". With version
						// "5.6" on 64-bit, the product names below become "utilities-winx64" and
						// "mysql-server-5.6-winx64"; on 32-bit they end in "win32".
						this.bit = "32";
						if (Operators.CompareString (Conversions.ToString (this.cl_installation.WindowsBitversion ()),"64",false) == 0) {
							this.bit = "x64";
						} else {
							if (Operators.ConditionalCompareObjectEqual (this.cl_installation.WindowsBitversion (),"32",false)) {
								this.bit = "32";
							}
						}
						this.reg_version = this.cl_datei.LeseXML ("mysql_v");
						level = "2";
						flag = true;
						// The MSI and the Visual.exe runtime are run before the three
						// --product/--catalog calls; all three of those calls name their catalog
						// "mysql-<reg_version>-win…".
						this.cl_installation.mysqlinstallation ("/i " + this.übergabepfad + "MySQL.msi /qn","MYSQL.msi",ref level,this.FunktionsFenster,this.ProgressBar1,"MYSQL-Installer","MYSQL-Installer",false,ref flag);
						level = "3";
						flag = true;
						this.cl_installation.mysqlinstallation (this.übergabepfad + "Visual.exe /q","Visuall studio c++",ref level,this.FunktionsFenster,this.ProgressBar1,"MySQL-Tools","MySQL-Tools",false,ref flag);
						level = "1";
						flag = true;
						// Workbench is always requested as the win32 product and catalog, whatever
						// the value of bit.
						this.cl_installation.mysqlinstallation ("--product=WorkBench-win32 --catalog=mysql-" + this.reg_version + "-win32 --action=install --nowait","Workbench",ref level,this.FunktionsFenster,this.ProgressBar1,"Workbench.msi","Workbench",false,ref flag);
						level = "1";
						flag = true;
						this.cl_installation.mysqlinstallation ("--product=utilities-win" + this.bit + " --catalog=mysql-" + this.reg_version + "-win" + this.bit + " --action=install --nowait","Utilities",ref level,this.FunktionsFenster,this.ProgressBar1,"Utilities.msi","Utilities",false,ref flag);
						level = "1";
						flag = true;
						// The server product is installed and configured in one call; the
						// ":passwd=" suffix of --config carries the database password from
						// settings.
						this.cl_installation.mysqlinstallation ("--action=install --product=mysql-server-" + this.reg_version + "-win" + this.bit + " --config=mysql-server-" + this.reg_version + "-win" + this.bit + ":passwd=" + DBInstaller.My.MySettingsProperty.Settings.Datenbank_Passwort,"MYSQL Server",ref level,this.FunktionsFenster,this.ProgressBar1,"MySQL-Server","MYSQL-Server",false,ref flag);
						// Stops Timer1 on the shared Fehlschlag form instance before the registry
						// is written.
						DBInstaller.My.MyProject.Forms.Fehlschlag.Timer1.Stop ();
						this.regSchreiben ();
						level = "3";
						flag = false;
						// The service is named MYSQL56 on this path, unlike the MySQL service name
						// the MariaDB path uses.
						this.cl_installation.mysqlinstallation ("net stop MYSQL56","stop",ref level,this.FunktionsFenster,this.ProgressBar1,"Stoppe Dienst","Stoppe Dienst",false,ref flag);
						try {
							// Sets performance_schema=0 in the [mysqld] section of the versioned
							// my.ini under ProgramData. A failure is logged and the install still
							// continues with the service start.
							iniPfad = "C:\\ProgramData\\MySQL\\MySQL Server " + this.reg_version + "\\my.ini";
							string section = "mysqld";
							this.cl_ini.WertSchreiben (ref section,"performance_schema","0",iniPfad);
							
						} catch (Exception ex) {
							ProjectData.SetProjectError (ex);
							this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + "   Konnte nicht in die ini reinschreiben" + ex.Message);
							ProjectData.ClearProjectError ();
						}
						level = "3";
						flag = false;
						this.cl_installation.mysqlinstallation ("net start MYSQL56","start",ref level,this.FunktionsFenster,this.ProgressBar1,"Starte Dienst","Starte Dienst",false,ref flag);
						Application.DoEvents ();
					}
				}
				// The SQL Server branch depends on windowsversion() returning "2012" or "2008";
				// for any other value the install and firewall steps are all skipped.
				if (Operators.CompareString (this.sql_server_installtyp,"MS_SQL",false) == 0) {
					if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2012",false)) {
						if (this.vollversion & this.server_installation) {
							// beginndownload is false when pfadvollständig found a prepared
							// installer or nodownload switched to offline mode; the download is
							// then skipped and the local file is used.
							if (Operators.ConditionalCompareObjectEqual (this.cl_download.beginndownload,true,false)) {
								this.cl_download.labelausgabe = true;
								link1 = this.cl_datei.LeseXML ("mssql2012" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "1");
								link2 = this.cl_datei.LeseXML ("mssql2012" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "2");
								// The target name is a fixed prefix plus the bit count plus
								// ".EXE"; on 64-bit it ends in "x64.EXE", the same name
								// pfadvollständig and nodownload look for.
								this.cl_download.Downloaddata (this,ProgressBar1,link1,link2,Conversions.ToString (Operators.ConcatenateObject (Operators.ConcatenateObject ("SYRINEX2012x",this.cl_installation.WindowsBitversion ()),".EXE")),"MSSQL Server");
							}
							
							// The setup command is saved as Install<bits>.bat in the temp folder
							// and that batch path is what gets run. The EXE inside it is addressed
							// through übergabepfad, so the installer itself may live in the
							// command-line folder.
							streamWriter = File.CreateText (Conversions.ToString (Operators.ConcatenateObject (Operators.ConcatenateObject ("" + this.AFSTEMPFAD + "Install",this.cl_installation.WindowsBitversion ()),".bat")));
							this.installbat = Conversions.ToString (Operators.ConcatenateObject (Operators.ConcatenateObject ("" + this.übergabepfad + "SYRINEX2012x",this.cl_installation.WindowsBitversion ()),".EXE /ACTION=Install /Features=SQL /Instancename=SYRINEX2012 /SECURITYMODE=SQL /SAPWD=" + DBInstaller.My.MySettingsProperty.Settings.Datenbank_Passwort + " /ADDCURRENTUSERASSQLADMIN=True /SQLSVCSTARTUPTYPE=Automatic /NPENABLED=1 /TCPENABLED=1  /SQLSVCACCOUNT=" + '"' + "NT SERVICE\\MSSQL$SYRINEX2012" + '"' + "  /ERRORREPORTING=0 /BROWSERSVCSTARTUPTYPE=Automatic /AGTSVCACCOUNT=" + '"' + "NT SERVICE\\MSSQLSERVER" + '"' + " /IACCEPTSQLSERVERLICENSETERMS /q"));
							streamWriter.WriteLine (this.installbat);
							streamWriter.Close ();
							level = "3";
							flag = true;
							this.cl_installation.mysqlinstallation (Conversions.ToString (Operators.ConcatenateObject (Operators.ConcatenateObject ("" + this.AFSTEMPFAD + "Install",this.cl_installation.WindowsBitversion ()),".bat")),"MSSQL",ref level,this.FunktionsFenster,this.ProgressBar1,"MSSQL-Server","MSSQL-Server",false,ref flag);
							// Registry values are written only after the setup call returns.
							this.regSchreiben ();
						} else {
							if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2008",false)) {
								if (Operators.ConditionalCompareObjectEqual (this.cl_download.beginndownload,true,false)) {
									link1 = this.cl_datei.LeseXML ("mssql" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "1");
									link2 = this.cl_datei.LeseXML ("mssql" + Conversions.ToString (this.cl_installation.WindowsBitversion ()) + "2");
									this.cl_download.Downloaddata (this,ProgressBar1,link1,link2,"MSSQL Server 2008 R2.exe","MSSQL Server");
								}
								
								level = "3";
								flag = true;
								this.cl_installation.mysqlinstallation ("" + '"' + this.übergabepfad + "MSSQL Server 2008 R2.exe" + '"',"MSSQL",ref level,this.FunktionsFenster,this.ProgressBar1,"MSSQL-Server","MSSQL-Server",false,ref flag);
								this.regSchreiben ();
							}
							
						}
						
						// Runs for every pass that reaches this point with windowsversion()
						// "2012", whether or not the server was installed.
						this.cl_installation.codemeterinstall (this.FunktionsFenster,this.ProgressBar1,"Codmeter.msi","Codmeter");
					}
					
					// Opens TCP 1433 and UDP 1434 for every SQL Server selection, server or
					// client; 2012 uses advfirewall rules, 2008 the older portopening syntax.
					if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2012",false)) {
						level = "3";
						flag = true;
						this.cl_installation.mysqlinstallation ("netsh advfirewall firewall add rule name = MSSQL1  dir = in protocol = tcp action = allow localport = 1433","TCP MSSQL-Firewall",ref level,this.FunktionsFenster,this.ProgressBar1,"MSSQL-Firewall","MsSQL-Firewall",false,ref flag);
						level = "3";
						flag = true;
						this.cl_installation.mysqlinstallation ("netsh advfirewall firewall add rule name = MSSQL2  dir = in protocol = udp action = allow localport = 1434","UDP MSSQL-Firewall",ref level,this.FunktionsFenster,this.ProgressBar1,"UDP MSSQL_Firewall","UDP MSSQL_Firewall",false,ref flag);
					} else {
						if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2008",false)) {
							level = "3";
							flag = true;
							this.cl_installation.mysqlinstallation ("netsh firewall add portopening protocol=TCP port=1433 name=MSSQL1 profile=ALL","TCP MSSQL-Firewall",ref level,this.FunktionsFenster,this.ProgressBar1,"MSSQL-Firewall","MsSQL-Firewall",false,ref flag);
							level = "3";
							flag = true;
							this.cl_installation.mysqlinstallation ("netsh firewall add portopening protocol=UDP port=1434 name=MSSQL2 profile=ALL","UDP MSSQL-Firewall",ref level,this.FunktionsFenster,this.ProgressBar1,"UDP MSSQL_Firewall","UDP MSSQL_Firewall",false,ref flag);
						}
						
					}
					
				}
				
				// MySQL and MariaDB share this tail: open TCP 3306, install the ODBC MSI fetched
				// earlier from übergabepfad, then pfadvollständig and codemeterinstall.
				if (Operators.CompareString (this.sql_server_installtyp,"MY_SQL",false) == 0 | Operators.CompareString (this.sql_server_installtyp,"MARIA_DB",false) == 0) {
					Application.DoEvents ();
					if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2012",false)) {
						level = "3";
						flag = true;
						this.cl_installation.mysqlinstallation ("netsh advfirewall firewall add rule name = MYSQL5  dir = in protocol = tcp action = allow localport = 3306","MYSQL-Firewall",ref level,this.FunktionsFenster,this.ProgressBar1,"MYSQL-Firewall","MySQL-Firewall",false,ref flag);
					} else {
						if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2008",false)) {
							level = "3";
							flag = true;
							this.cl_installation.mysqlinstallation ("netsh firewall add portopening protocol=TCP port=3306 name=MYSQL5 profile=ALL","MYSQL-Firewall",ref level,this.FunktionsFenster,this.ProgressBar1,"MYSQL-Firewall","MySQL-Firewall",false,ref flag);
						}
						
					}
					
					level = "2";
					flag = true;
					this.cl_installation.mysqlinstallation ("/i " + this.übergabepfad + "MYSQLODBC.msi /qn","ODBC",ref level,this.FunktionsFenster,this.ProgressBar1,"ODBC","Odbc",false,ref flag);
					this.pfadvollständig ();
					this.cl_installation.codemeterinstall (this.FunktionsFenster,this.ProgressBar1,"Codmeter.msi","Codmeter");
				}
				
				// Reached only if nothing above threw; otherwise the controls disabled by
				// form_installation stay disabled and the user sees no finish page.
				this.form_finish ();
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Prepares the first page, makes sure the temp folder exists, takes the source folder from
		/// the first command-line argument, and runs the offline check and the license lookup. Each
		/// stage has its own catch, so a failure in one does not stop the next.
		/// </summary>
		private void Form1_Load (object sender, EventArgs e)
		{
			// Saved before form_start or form_client can change Label7, so form_zurück can restore
			// the server text.
			this.lbl_server = this.Label7.Text;
			try {
				this.form_start ();
				this.cl_download.Logdatei_ausgeben = true;
				if (!File.Exists ("C:\\Temp\\AFSTEMP")) {
					Directory.CreateDirectory ("C:\\Temp\\AFSTEMP");
					this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   AFSTEMP wurde erstellt ");
				}
				
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
			
			// Only commandLineArgs[1], the first argument after the executable, is used; the loop
			// writes that same value once per element.
			string[] commandLineArgs = Environment.GetCommandLineArgs ();
			try {
				checked {
					// With no argument, commandLineArgs[1] throws; the catch below then logs the
					// default temp folder and übergabepfad keeps its default.
					int num = commandLineArgs.Length - 1;
					int num2 = 0;
					while (num2 <= num) {
						this.cl_installation.uebergabestring = Conversions.ToString (commandLineArgs [1]);
						num2++;
					}
					
				}
				
				// During load sql_server_installtyp is still "", so only the NoDownload.txt marker
				// can make this true.
				if (File.Exists ("C:\\Temp\\AFSTEMP\\NoDownload.txt") | Operators.CompareString (this.sql_server_installtyp,"MS_SQL",false) == 0) {
					if (Operators.CompareString (this.cl_installation.uebergabestring,"",false) != 0) {
						if (this.cl_download.Logdatei_ausgeben) {
							this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Übergabepfad: " + this.cl_installation.uebergabestring);
						}
						
						// Adds a missing trailing backslash: "D:\Setup" becomes "D:\Setup\".
						if (Operators.CompareString (Conversions.ToString (checked (this.cl_installation.uebergabestring [this.cl_installation.uebergabestring.Length - 1])),"\\",false) != 0) {
							this.cl_installation.uebergabestring = Conversions.ToString (Operators.ConcatenateObject (this.cl_installation.uebergabestring,"\\"));
						}
						
					}
					
					// Only a non-empty argument replaces übergabepfad; otherwise the installers
					// are expected in the temp folder.
					if (Operators.CompareString (this.cl_installation.uebergabestring,"",false) != 0) {
						this.übergabepfad = this.cl_installation.uebergabestring;
					}
					
				}
				
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				if (this.cl_download.Logdatei_ausgeben) {
					this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Übergabepfad: C:\\Temp\\AFSTEMP\\");
				}
				
				ProjectData.ClearProjectError ();
			}
			
			// At load the type is "" and vollversion is false, so in offline mode this call only
			// checks for AGB.txt and clears beginndownload.
			this.nodownload ();
			try {
				this.agb_pfadvolständig ();
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
			
		}
		/// <summary>
		/// Offline check, active only when NoDownload.txt exists in the temp folder. It looks in
		/// übergabepfad for every file the current selection needs; each missing file shows a
		/// message and ends the program through ProjectData.EndApp. Because its checks depend on
		/// the type, vollversion and server_installation, it gives different results at load and
		/// before install. On success it clears beginndownload.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		public void nodownload ()
		{
			string text;
			StreamWriter streamWriter;
			try {
				text = this.AFSTEMPFAD ;
				if (File.Exists ("" + text + "NoDownload.txt")) {
					text = this.übergabepfad ;
					if (!File.Exists ("" + text + "AGB.txt")) {
						// The license text AGB.txt is required in every offline run, whatever the
						// selection.
						Interaction.MsgBox ("Bitte hinterlegen sie die AGB´s im" + text + "erzeichnis", MsgBoxStyle.OkOnly, null);
						ProjectData.EndApp ();
						
					}
					
					// The ODBC MSI is required for MySQL and MariaDB even on the client path.
					if (Operators.CompareString (this.sql_server_installtyp,"MY_SQL",false) == 0 | Operators.CompareString (this.sql_server_installtyp,"MARIA_DB",false) == 0) {
						if (!File.Exists ("" + text + "MYSQLODBC.msi")) {
							Interaction.MsgBox ("Für die Installation ohne Download hinterlegen Sie den MySQL-ODBC-Treiber als " + @"""" + "MYSQLODBC.msi" + @"""" + " im Verzeichnis: " + text, MsgBoxStyle.OkOnly, null);
							ProjectData.EndApp ();
							
						}
						
					}
					
					// Server installers and sqlinstall.mep are demanded only for a full server
					// installation.
					if (this.vollversion & this.server_installation) {
						if (!File.Exists ("" + text + "sqlinstall.mep")) {
							if (Operators.CompareString (this.sql_server_installtyp,"MARIA_DB",false) == 0) {
								Interaction.MsgBox ("Für die Installation ohne Download hinterlegen Sie die sqlinstall.mep" + @"""" + "mit dem Inhalt der Versionsnummer z.B. <maria_v>5.5</maria_v>  " + text, MsgBoxStyle.OkOnly, null);
								ProjectData.EndApp ();
								
							}
							
							if (Operators.CompareString (this.sql_server_installtyp,"MY_SQL",false) == 0) {
								Interaction.MsgBox ("Für die Installation ohne Download hinterlegen Sie die sqlinstall.mep" + @"""" + "mit dem Inhalt der Versionsnummer z.B. <mysql_v>5.5</mysql_v>  " + text, MsgBoxStyle.OkOnly, null);
								ProjectData.EndApp ();
								
							}
							
						}
						
						if (Operators.CompareString (this.sql_server_installtyp,"MY_SQL",false) == 0) {
							if (!File.Exists ("" + text + "MYSQL.msi")) {
								Interaction.MsgBox ("Für die Installation ohne Download hinterlegen Sie den MySQL-Server oder MariaDB-server als " + @"""" + "MYSQL.msi" + @"""" + " im Verzeichnis:  " + text, MsgBoxStyle.OkOnly, null);
								ProjectData.EndApp ();
								
							}
							
							if (!File.Exists ("" + text + "Visual.exe")) {
								Interaction.MsgBox ("Für die Installation ohne Download hinterlegen Sie die Visual.exe als " + @"""" + "Visual.exe" + @"""" + " im Verzeichnis: " + text, MsgBoxStyle.OkOnly, null);
								ProjectData.EndApp ();
								
							}
							
						}
						
						if (Operators.CompareString (this.sql_server_installtyp,"MS_SQL",false) == 0) {
							if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2008",false)) {
								if (!File.Exists ("" + text + "MSSQL Server 2008 R2.exe")) {
									Interaction.MsgBox ("Für die Installation ohne Download hinterlegen Sie den MSSQL-Server als " + @"""" + "MSSQL Server 2008 R2.exe" + @"""" + " im Verzeichnis: " + text, MsgBoxStyle.OkOnly, null);
									ProjectData.EndApp ();
									
								}
								
							} else {
								if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2012",false)) {
									if (File.Exists (Conversions.ToString (Operators.ConcatenateObject (Operators.ConcatenateObject ("" + text + "SYRINEX2012x",this.cl_installation.WindowsBitversion ()),".exe")))) {
										// For SQL Server 2012 with the installer present, this
										// call writes its own Install<bits>.bat into übergabepfad;
										// Button2_Click later writes and runs a separate copy in
										// AFSTEMPFAD.
										streamWriter = new StreamWriter (Conversions.ToString (Operators.ConcatenateObject (Operators.ConcatenateObject ("" + this.übergabepfad + "Install",this.cl_installation.WindowsBitversion ()),".bat")));
										this.installbat = Conversions.ToString (Operators.ConcatenateObject (Operators.ConcatenateObject ("" + this.übergabepfad + "SYRINEX2012x",this.cl_installation.WindowsBitversion ()),".EXE /ACTION=Install /Features=SQL /Instancename=SYRINEX2012 /SECURITYMODE=SQL /SAPWD=" + DBInstaller.My.MySettingsProperty.Settings.Datenbank_Passwort + " /ADDCURRENTUSERASSQLADMIN=True /SQLSVCSTARTUPTYPE=Automatic /NPENABLED=1 /TCPENABLED=1  /SQLSVCACCOUNT=" + '"' + "NT SERVICE\\MSSQL$SYRINEX2012" + '"' + "  /ERRORREPORTING=0 /BROWSERSVCSTARTUPTYPE=Automatic /AGTSVCACCOUNT=" + '"' + "NT SERVICE\\MSSQLSERVER" + '"' + " /IACCEPTSQLSERVERLICENSETERMS /q"));
										streamWriter.WriteLine (this.installbat);
										streamWriter.Close ();
									} else {
										Interaction.MsgBox (Conversions.ToString (Operators.ConcatenateObject (Operators.ConcatenateObject ("" + @"Für die Installation ohne Download hinterlegen Sie den MSSQL-Server als ""SYRINEX2012x",this.cl_installation.WindowsBitversion ()),".exe" + '"' + " im Verzeichnis: " + text)), MsgBoxStyle.OkOnly, null);
										ProjectData.EndApp ();
										
									}
									
								}
								
							}
							
						}
						
					}
					
					// Only the SQL Server download steps in Button2_Click test this flag; the
					// list, ODBC, MariaDB and MySQL downloads there do not read it.
					this.cl_download.beginndownload = false;
				}
				
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Picks the folder for the license text: uebergabestring\AGB\ when it already holds
		/// AGB.txt, otherwise it downloads AGB.txt and uses übergabepfad. When uebergabestring is
		/// empty or null, reading its last character throws, and the catch takes the same download
		/// path. It also adds the trailing backslash to uebergabestring.
		/// </summary>
		public void agb_pfadvolständig ()
		{
			try {
				string text = "";
				if (Operators.CompareString (Conversions.ToString (this.cl_installation.uebergabestring [this.cl_installation.uebergabestring.Length - 1]),"\\",false) != 0) {
					this.cl_installation.uebergabestring = Conversions.ToString (Operators.ConcatenateObject (this.cl_installation.uebergabestring,"\\"));
				}
				
				text = this.cl_installation.uebergabestring;
				if (File.Exists ("" + text + "AGB" + "\\" + "AGB.txt")) {
					this.agb_übergabepfad = "" + text + "AGB\\";
				} else {
					// File.Exists is given a folder path here; it returns false for folders, so
					// this branch downloads whenever the AGB subfolder check above failed.
					if (!File.Exists ("" + text)) {
						string link1 = "http://www.vendor-download.example/service/sqlserverinst/AGB.txt";
						string link2 = "http://www.vendor-mirror.example/service/sqlserverinst/AGB.txt";
						this.cl_download.Downloaddata (this,ProgressBar1,link1,link2,"AGB.txt","AGB.txt");
						this.agb_übergabepfad = this.übergabepfad;
					}
					
				}
				
				// Logs the source folder, which may differ from the agb_übergabepfad that was
				// chosen.
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Der agb pfad lautet" + text);
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				string link1 = "http://www.vendor-download.example/service/sqlserverinst/AGB.txt";
				string link2 = "http://www.vendor-mirror.example/service/sqlserverinst/AGB.txt";
				this.cl_download.Downloaddata (this,ProgressBar1,link1,link2,"AGB.txt","AGB.txt");
				this.agb_übergabepfad = this.übergabepfad;
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Looks for a prepared SQL Server installer under uebergabestring\Server\. If one is
		/// found, übergabepfad becomes that folder and beginndownload is set to false; if not,
		/// beginndownload is set to true so Button2_Click downloads it. For example, argument
		/// "D:\Setup" on 64-bit with version 2012 checks "D:\Setup\Server\" plus the fixed prefix
		/// and "x64.EXE". For any windowsversion other than 2008 or 2012 nothing changes.
		/// </summary>
		public void pfadvollständig ()
		{
			try {
				string text = "";
				// Normalizes uebergabestring itself, so later readers see the trailing backslash
				// too; an empty or null value throws here and is only logged.
				if (Operators.CompareString (Conversions.ToString (this.cl_installation.uebergabestring [this.cl_installation.uebergabestring.Length - 1]),"\\",false) != 0) {
					this.cl_installation.uebergabestring = Conversions.ToString (Operators.ConcatenateObject (this.cl_installation.uebergabestring,"\\"));
				}
				
				if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2008",false)) {
					text = "" + this.cl_installation.uebergabestring + "Server\\MSSQL Server 2008 R2.exe";
					if (File.Exists ("" + text)) {
						this.cl_download.beginndownload = false;
						this.übergabepfad = "" + this.cl_installation.uebergabestring + "Server\\";
						this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Übergabepfad: " + this.übergabepfad);
					} else {
						this.cl_download.beginndownload = true;
					}
				} else {
					if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2012",false)) {
						text = Conversions.ToString (Operators.ConcatenateObject (Operators.ConcatenateObject ("" + this.cl_installation.uebergabestring + "Server\\SYRINEX2012x",this.cl_installation.WindowsBitversion ()),".EXE"));
						if (File.Exists ("" + text)) {
							this.übergabepfad = "" + this.cl_installation.uebergabestring + "Server\\";
							this.cl_download.beginndownload = false;
							this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Übergabepfad: " + this.übergabepfad);
						} else {
							this.cl_download.beginndownload = true;
						}
					}
					
				}
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Records the installed server under a fixed SQL_SERVER key in HKEY_LOCAL_MACHINE: MYSQL
		/// holds the database password for MySQL and MariaDB, MSSQL holds the instance name for SQL
		/// Server, plus SERVERTYP, SERVERPFAD and AGB_Bestätigung. On 64-bit, most values go under
		/// Wow6432Node, but AGB_Bestätigung is always written to the key without Wow6432Node. For
		/// any bit value other than "32" or "64" nothing is written.
		/// </summary>
		public void regSchreiben ()
		{
			try {
				if (Operators.ConditionalCompareObjectEqual (this.cl_installation.WindowsBitversion (),"32",false)) {
					if (this.logdatei) {
						this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Schreibe nun die Regestrierungseinträge 32 Bit");
					}
					
					if (Operators.CompareString (this.sql_server_installtyp,"MY_SQL",false) == 0) {
						Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","MYSQL",DBInstaller.My.MySettingsProperty.Settings.Datenbank_Passwort,RegistryValueKind.String);
						Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","SERVERTYP","MySQL",RegistryValueKind.String);
						// On 32-bit, SERVERPFAD is written without checking that the folder
						// exists.
						Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","SERVERPFAD","C:\\Programme\\MySQL\\MySQL Server " + this.reg_version + "\\",RegistryValueKind.String);
						Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","AGB_Bestätigung","MYSQL",RegistryValueKind.String);
					} else {
						if (Operators.CompareString (this.sql_server_installtyp,"MS_SQL",false) == 0) {
							if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2012",false)) {
								Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","MSSQL","SYRINEX2012",RegistryValueKind.String);
								Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","SERVERTYP","MSSQL",RegistryValueKind.String);
								Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","AGB_Bestätigung","MSSQL",RegistryValueKind.String);
							} else {
								if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2008",false)) {
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","MSSQL","SYRINEX2008",RegistryValueKind.String);
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","SERVERTYP","MSSQL",RegistryValueKind.String);
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","AGB_Bestätigung","MSSQL",RegistryValueKind.String);
								}
								
							}
						} else {
							if (Operators.CompareString (this.sql_server_installtyp,"MARIA_DB",false) == 0) {
								Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","MYSQL",DBInstaller.My.MySettingsProperty.Settings.Datenbank_Passwort,RegistryValueKind.String);
								Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","SERVERTYP","MySQL",RegistryValueKind.String);
								Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","SERVERPFAD","C:\\Programme\\MariaDB " + this.reg_version + "\\",RegistryValueKind.String);
								Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","AGB_Bestätigung","MariaDB",RegistryValueKind.String);
							}
							
						}
						
					}
					
				} else {
					if (Operators.ConditionalCompareObjectEqual (this.cl_installation.WindowsBitversion (),"64",false)) {
						if (this.logdatei) {
							this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Schreibe nun die Regestrierungseinträge 64 Bit");
						}
						
						if (Operators.CompareString (this.sql_server_installtyp,"MY_SQL",false) == 0) {
							Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","MYSQL",DBInstaller.My.MySettingsProperty.Settings.Datenbank_Passwort,RegistryValueKind.String);
							Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","SERVERTYP","MySQL",RegistryValueKind.String);
							// On 64-bit, the MySQL folder is searched for under Program Files
							// (x86) first, then Program Files; if neither exists, only SERVERPFAD
							// is left out and the other values are still written.
							if (Directory.Exists ("C:\\Program Files (x86)\\MySQL\\MySQL Server " + this.reg_version + "\\")) {
								Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","SERVERPFAD","C:\\Program Files (x86)\\MySQL\\MySQL Server " + this.reg_version + "\\",RegistryValueKind.String);
							} else {
								if (Directory.Exists ("C:\\Program Files\\MySQL\\MySQL Server " + this.reg_version + "\\")) {
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","SERVERPFAD","C:\\Program Files\\MySQL\\MySQL Server " + this.reg_version + "\\",RegistryValueKind.String);
								} else {
									this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Es wurde kein Pfad gefunden wo der MysqlServer liegt, es wurde nix in die regestrie geschrieben");
								}
								
							}
							
							Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","AGB_Bestätigung","MYSQL",RegistryValueKind.String);
						} else {
							if (Operators.CompareString (this.sql_server_installtyp,"MS_SQL",false) == 0) {
								if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2008",false)) {
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","MSSQL","SYRINEX2008",RegistryValueKind.String);
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","SERVERTYP","MSSQL",RegistryValueKind.String);
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","AGB_Bestätigung","MSSQL",RegistryValueKind.String);
								} else {
									if (Operators.ConditionalCompareObjectEqual (this.cl_installation.windowsversion (),"2012",false)) {
										Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","MSSQL","SYRINEX2012",RegistryValueKind.String);
										Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","SERVERTYP","MSSQL",RegistryValueKind.String);
										Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","AGB_Bestätigung","MSSQL",RegistryValueKind.String);
									}
									
								}
								
							} else {
								if (Operators.CompareString (this.sql_server_installtyp,"MARIA_DB",false) == 0) {
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","MYSQL",DBInstaller.My.MySettingsProperty.Settings.Datenbank_Passwort,RegistryValueKind.String);
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","SERVERTYP","MySQL",RegistryValueKind.String);
									// The MariaDB path is written unchecked under Program Files on
									// 64-bit, for example "C:\Program Files\MariaDB 10.1\".
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\Wow6432Node\\DorleVio\\SQL_SERVER\\","SERVERPFAD","C:\\Program Files\\MariaDB " + this.reg_version + "\\",RegistryValueKind.String);
									Registry.SetValue ("HKEY_LOCAL_MACHINE\\Software\\DorleVio\\SQL_SERVER\\","AGB_Bestätigung","MariaDB",RegistryValueKind.String);
								}
								
							}
							
						}
						
					}
					
				}
				
				
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				if (this.logdatei) {
					this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Registery konnte nicht gesetzt werden: " + ex.Message);
				}
				
				ProjectData.ClearProjectError ();
			}
		}
		private void ProgressBar1_Click (object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Switches ProgressBar1 to Marquee whatever the argument. form_finish calls it with false
		/// and then sets the Blocks style right after.
		/// </summary>
		public void progressbar (bool stop_progressbar)
		{
			try {
				this.ProgressBar1.Style = ProgressBarStyle.Marquee;
				if (!stop_progressbar)
					return;
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Next button on the first page: Server leads to form_server, Client to form_client; if
		/// neither is checked nothing happens.
		/// </summary>
		private void Button2_Click_1 (object sender, EventArgs e)
		{
			try {
				if (this.Server.Checked) {
					this.form_server ();
				} else {
					if (this.Client.Checked) {
						this.form_client ();
					}
					
				}
				
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Next button on the Version page; moves to the database page.
		/// </summary>
		private void Weiter_2_Click (object sender, EventArgs e)
		{
			try {
				this.form_version ();
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Back button; any exception is swallowed without being logged.
		/// </summary>
		private void Button1_Click (object sender, EventArgs e)
		{
			try {
				this.form_zurück ();
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Exits the application; the Close call after it only closes this form if Exit did not
		/// already close it.
		/// </summary>
		private void Fertig_Click (object sender, EventArgs e)
		{
			try {
				Application.Exit ();
				this.Close ();
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		private void PictureBox2_Click (object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Update and Voll both enable Weiter_2 once checked; nothing here disables it again.
		/// </summary>
		private void Update_CheckedChanged (object sender, EventArgs e)
		{
			try {
				if (this.Update.Checked) {
					this.Weiter_2.Enabled = true;
				}
				
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		private void Voll_CheckedChanged (object sender, EventArgs e)
		{
			try {
				if (this.Voll.Checked) {
					this.Weiter_2.Enabled = true;
				}
				
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Sets the first page. In server mode the form stays on top, the database choice is preset
		/// (SQL Server only when MSSQL_DB_Form is true, otherwise MariaDB) and the next and install
		/// buttons start disabled. In client mode the server option and license button are hidden
		/// and the header texts are replaced.
		/// </summary>
		public void form_start ()
		{
			try {
				if (!this.client_version) {
					this.TopMost = true;
					if (this.MSSQL_DB_Form) {
						this.MYSQL.Enabled = false;
						this.MYSQL.Visible = false;
						this.MARIADB.Enabled = false;
						this.MARIADB.Visible = false;
						this.MSSQL.Checked = true;
						this.Label5.Visible = false;
						this.Label6.Visible = false;
					} else {
						this.MARIADB.Checked = true;
					}
					
					this.Client.Checked = false;
					this.Button_Lizens.Visible = false;
					this.Button_Lizens.Enabled = false;
					this.Weiter_2.Enabled = false;
					this.Weiter_2.ForeColor = Color.Black;
					this.Weiter_2.BackColor = Color.Transparent;
					this.Installation.Enabled = false;
					this.FunktionsFenster.Visible = false;
				} else {
					if (this.client_version) {
						this.MARIADB.Checked = true;
						this.FunktionsFenster.Visible = false;
						this.Weiter_2.Visible = false;
						this.Weiter_2.Enabled = false;
						this.Button_Lizens.Visible = false;
						this.Button_Lizens.Enabled = false;
						this.Server.Visible = false;
						this.Server.Enabled = false;
						this.Installation.Enabled = false;
						this.Überschrift.Text = "Installationsassistent DorleVio.";
						this.Installations_Text.Text = "Client-Installation für einzelne Computer.\r" +
"\r" +
"Die Installation beinhaltet alle Komponenten, die \r" +
"vom Client benötigt werden.\r" +
"\r" +
"";
					}
					
				}
				
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Records the page as "Installations_Typ" and disables the back button, so form_zurück
		/// cannot run while an install is in progress.
		/// </summary>
		public void form_installation ()
		{
			try {
				this.auswahl_fenster = "Installations_Typ";
				this.PictureBox3.Visible = false;
				this.Fertig.Visible = false;
				this.MYSQL.Enabled = false;
				this.MSSQL.Enabled = false;
				this.MARIADB.Enabled = false;
				this.Installation.Enabled = false;
				this.Zurück.Enabled = false;
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Returns the progress bar to an empty Blocks bar, hides install and back, shows Fertig
		/// and opens the Laden form. The "Ende" log line sits outside the try, so it is written
		/// even when one of these steps fails.
		/// </summary>
		public void form_finish ()
		{
			try {
				this.progressbar (false);
				this.ProgressBar1.Style = ProgressBarStyle.Blocks;
				this.ProgressBar1.Step = 0;
				this.ProgressBar1.Value = 0;
				this.Installation.Visible = false;
				this.Zurück.Visible = false;
				this.Fertig.Visible = true;
				this.Installation.Visible = false;
				DBInstaller.My.MyProject.Forms.Laden.Show ();
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
			this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   Ende");
		}
		/// <summary>
		/// Marks a server installation and hides the first page; server_installation stays true
		/// until form_zurück leaves the Version page.
		/// </summary>
		public void form_server ()
		{
			try {
				this.server_installation = true;
				this.auswahl_fenster = "Version";
				this.GroupBoxText.Visible = false;
				this.Installations_typ.Visible = false;
				this.Fertig.Visible = false;
				this.Weiter.Visible = false;
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Jumps from the first page straight to the database page, skipping the Version page, so
		/// vollversion stays false and Button2_Click installs only client-side parts. Label7
		/// switches to the client text and the license button is enabled.
		/// </summary>
		public void form_client ()
		{
			try {
				this.auswahl_fenster = "client";
				this.Label1.Visible = false;
				this.Label5.Visible = false;
				this.Label6.Visible = false;
				this.Installations_typ.Visible = false;
				this.Weiter.Visible = false;
				this.Versions_Text.Visible = false;
				this.Weiter.Visible = false;
				this.Version.Visible = false;
				this.Weiter_2.Visible = false;
				this.Versions_Text.Visible = false;
				this.GroupBoxText.Visible = false;
				this.Datenbank_Text.Visible = true;
				this.Installation.Visible = true;
				this.Installation.Enabled = true;
				this.GroupBoxText.Visible = false;
				this.Fertig.Visible = false;
				this.Label7.Text = this.lbl_client;
				this.Button_Lizens.Visible = true;
				this.Button_Lizens.Enabled = true;
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Leaves the Version page for the database page and makes the license button available.
		/// </summary>
		public void form_version ()
		{
			try {
				this.auswahl_fenster = "Datenbank";
				this.Version.Visible = false;
				this.Weiter_2.Visible = false;
				this.Versions_Text.Visible = false;
				this.Button_Lizens.Enabled = true;
				this.Button_Lizens.Visible = true;
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// Goes back one page based on auswahl_fenster. The tests are ordered so that a value set
		/// by one branch is not matched by a later one: "Datenbank" becomes "Version" only after
		/// the "Version" test has already run, so one click moves back exactly one page.
		/// </summary>
		public void form_zurück ()
		{
			try {
				// Leaving the Version page clears server_installation, so choosing Client
				// afterwards does not keep a server install pending.
				if (Operators.CompareString (this.auswahl_fenster,"Version",false) == 0) {
					this.server_installation = false;
					this.auswahl_fenster = "Installations_Typ";
					this.Weiter.Visible = true;
					this.Installations_typ.Visible = true;
					this.GroupBoxText.Visible = true;
				}
				
				if (Operators.CompareString (this.auswahl_fenster,"Datenbank",false) == 0) {
					this.auswahl_fenster = "Version";
					this.Versions_Text.Visible = true;
					this.Version.Visible = true;
					this.Weiter_2.Visible = true;
					this.Weiter.Visible = false;
					this.Installation.Enabled = false;
					this.Button_Lizens.Visible = false;
					this.Button_Lizens.Enabled = false;
					this.MYSQL.Enabled = true;
					this.MARIADB.Enabled = true;
					this.MSSQL.Enabled = true;
				}
				
				// Undoes form_client: restores the server text in Label7, shows the hidden labels
				// and re-enables the database choices.
				if (Operators.CompareString (this.auswahl_fenster,"client",false) == 0) {
					this.auswahl_fenster = "Installations_Typ";
					this.Installations_typ.Visible = true;
					this.Weiter.Visible = true;
					this.Weiter.Visible = true;
					this.Version.Visible = true;
					this.Weiter_2.Visible = true;
					this.GroupBoxText.Visible = true;
					this.Datenbank_Text.Visible = false;
					this.Installation.Visible = false;
					this.Installation.Enabled = false;
					this.GroupBoxText.Visible = true;
					this.Versions_Text.Visible = true;
					this.Datenbank_Text.Visible = true;
					this.Label7.Text = this.lbl_server;
					this.Label1.Visible = true;
					this.Label5.Visible = true;
					this.Label6.Visible = true;
					this.MYSQL.Enabled = true;
					this.MSSQL.Enabled = true;
					this.MARIADB.Enabled = true;
					this.Button_Lizens.Enabled = false;
					this.Button_Lizens.Visible = false;
				}
				
			} catch (Exception ex) {
				ProjectData.SetProjectError (ex);
				this.cl_datei.WriteFile (Conversions.ToString (DateTime.Now) + ":   " + ex.Message);
				ProjectData.ClearProjectError ();
			}
		}
		/// <summary>
		/// If the background worker of cl_installation is still busy when the form closes,
		/// cancellation is requested and the process is ended at once; CancelAsync only sets the
		/// worker's cancel flag, so the running step is not waited for.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
		private void DB_Installer_FormClosed (object sender, FormClosedEventArgs e)
		{
			if (this.cl_installation.bgw.IsBusy) {
				this.cl_installation.bgw.CancelAsync ();
				ProjectData.EndApp ();
			}
		}
		/// <summary>
		/// Hands the license folder found at load to the License form before showing it; the form
		/// instance comes from the shared project Forms collection.
		/// </summary>
		private void Button_Lizens_Click (object sender, EventArgs e)
		{
			DBInstaller.My.MyProject.Forms.License.agb (this.agb_übergabepfad);
			DBInstaller.My.MyProject.Forms.License.Show ();
		}
		private void Installations_typ_Enter (object sender, EventArgs e)
		{
		}
	}
}
