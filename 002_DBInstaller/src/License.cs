/*
 * Shows the license text for the database type picked on the DB_Installer form, and unlocks that
 * form's installation step once the user accepts. agb must first read AGB.txt into inhalt. On
 * Load, the DB_Installer radio buttons set sql_typ, lizent_version cuts inhalt down to the shared
 * preamble plus that type's section, and empty text ends the program. Every method except the
 * constructor catches its exceptions and logs them with a timestamp.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace DBInstaller
{
    public partial class License
    {
        /// <summary>
        /// Set in License_Load to "MariaDB", "MySQl" or "MSSQL", and lizent_version compares
        /// against these exact spellings. If no radio button is checked it stays null, and inhalt
        /// is left untrimmed.
        /// </summary>
        string sql_typ;
        string agb_pfad;
        string inhalt;
        cl_Datei cl_datei = new cl_Datei();

        public License()
        {
            Load += License_Load;
            InitializeComponent();
        }

        /// <summary>
        /// Either check box runs this logic: Confirm is enabled only while both boxes are checked,
        /// and the else branch covers every other combination.
        /// </summary>
        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (Lizens_Check.Checked == true && Lizens_Check2.Checked == true)
                {
                    Button_weiter.Enabled = true;
                }
                else if (Lizens_Check.Checked == false || Lizens_Check2.Checked == false)
                {
                    Button_weiter.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                cl_datei.WriteFile(DateTime.Now.ToString() + ":   " + ex.Message);
            }
        }

        public void agb(string agb_p)
        {
            try
            {
                // The file name is appended directly, so agb_p must end with a path separator. If
                // reading fails, the error is logged and inhalt keeps its previous value.
                agb_pfad = agb_p + "AGB.txt";
                StreamReader AGB_daten = new StreamReader(agb_pfad);
                inhalt = AGB_daten.ReadToEnd();

            }
            catch (Exception ex)
            {
                cl_datei.WriteFile(DateTime.Now.ToString() + ":   " + ex.Message);
            }
        }

        private void License_Load(object sender, EventArgs e)
        {
            try
            {
                RichTextBox1.WordWrap = true;
                if (My.MyProject.Forms.DB_Installer.MARIADB.Checked == true)
                {
                    sql_typ = "MariaDB";
                }
                else if (My.MyProject.Forms.DB_Installer.MYSQL.Checked == true)
                {
                    sql_typ = "MySQl";
                }
                else if (My.MyProject.Forms.DB_Installer.MSSQL.Checked == true)
                {
                    sql_typ = "MSSQL";
                }
                lizent_version();
                // Null or empty text, for example when agb was not called or failed, shows a
                // message and ends the process with exit code 0.
                if (!string.IsNullOrEmpty(inhalt))
                {
                    RichTextBox1.Text = inhalt;
                }
                else
                {
                    Interaction.MsgBox("Leider konnten die AGB´s nicht geladen werden," + "\r" + "überprüfen sie ob eine Internet verbindung besteht oder ob die datei verändert worden ist", MsgBoxStyle.OkOnly);
                    Environment.Exit(0);
                }
                Button_weiter.Enabled = false;
            }
            catch (Exception ex)
            {
                cl_datei.WriteFile(DateTime.Now.ToString() + ":   " + ex.Message);
            }
        }

        public object lizent_version()
        {
            try
            {
                string test_text = inhalt;

                // inhalt is read as a preamble followed by the MySQL, MariaDb and MSSQL sections,
                // and text keeps everything before the MySQL heading. For "P M A S": MariaDB gives
                // P+A, MySQL gives P+M and MSSQL gives P+S. If a heading is missing, IndexOf
                // returns -1, Remove or Substring throws, and inhalt stays unchanged after
                // logging.
                string text = test_text.Remove(test_text.IndexOf("Die Lizenzbedingung für MySQL:"));

                if (sql_typ == "MariaDB") // MariaDB Lizens
                {
                    string t = inhalt;
                    string island = t.Substring(t.IndexOf("Die Lizenzbedingung für MariaDb: "));

                    island = island.Remove(island.IndexOf("Die Lizenzbedingungen für MSSQL:"));
                    text = text + island;
                    inhalt = text;
                }
                else if (sql_typ == "MySQl") // MySQL Lizens
                {
                    string asia = inhalt;
                    // Everything before the last MariaDb heading is already the preamble plus the
                    // MySQL section, so no prefix is added.
                    string china = asia.Remove(asia.LastIndexOf("Die Lizenzbedingung für MariaDb: "));

                    inhalt = china;
                }
                else if (sql_typ == "MSSQL") // MSSQL Lizens
                {
                    string fernand = inhalt;
                    string franz = fernand.Substring(fernand.IndexOf("Die Lizenzbedingungen für MSSQL:"));


                    text = text + franz;
                    inhalt = text;
                }
            }
            catch (Exception ex)
            {
                cl_datei.WriteFile(DateTime.Now.ToString() + ":   AGB test " + ex.Message);
            }
            // License_Load discards the return value; this method's only effect is the change to
            // inhalt.
            return null;
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Lizens_Check is tested here, but the button itself is enabled only while
                // both boxes are checked.
                if (Lizens_Check.Checked)
                {
                    // Shows Installation, hides the license button and locks the three database
                    // choices, so the type cannot change after its license was accepted.
                    My.MyProject.Forms.DB_Installer.Installation.Visible = true;
                    My.MyProject.Forms.DB_Installer.Installation.Enabled = true;
                    My.MyProject.Forms.DB_Installer.Button_Lizens.Visible = false;
                    My.MyProject.Forms.DB_Installer.Button_Lizens.Enabled = false;
                    My.MyProject.Forms.DB_Installer.MYSQL.Enabled = false;
                    My.MyProject.Forms.DB_Installer.MSSQL.Enabled = false;
                    My.MyProject.Forms.DB_Installer.MARIADB.Enabled = false;
                    // Lets the main form process the pending visibility changes before this dialog
                    // closes.
                    Application.DoEvents();
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                cl_datei.WriteFile(DateTime.Now.ToString() + ":   " + ex.Message);
            }
        }

        private void RichTextBox1_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try
            {
                // Opens the clicked link text with the system's default handler, and any failure
                // is logged.
                Process.Start(e.LinkText);
            }
            catch (Exception ex)
            {
                cl_datei.WriteFile(DateTime.Now.ToString() + ":   " + ex.Message);
            }
        }

        private void Button2_Abbruch_Click(object sender, EventArgs e)
        {
            try
            {
                // Cancel also shows and enables Installation, but leaves the license button and
                // the database choices as they are.
                My.MyProject.Forms.DB_Installer.Installation.Visible = true;
                My.MyProject.Forms.DB_Installer.Installation.Enabled = true;
                this.Close();
            }
            catch (Exception ex)
            {
                cl_datei.WriteFile(DateTime.Now.ToString() + ":   " + ex.Message);
            }
        }

        private void CheckBox1_CheckedChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (Lizens_Check2.Checked == true && Lizens_Check.Checked == true)
                {
                    Button_weiter.Enabled = true;
                }
                else if (Lizens_Check.Checked == false || Lizens_Check2.Checked == false)
                {
                    Button_weiter.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                cl_datei.WriteFile(DateTime.Now.ToString() + ":   " + ex.Message);
            }
        }
    }
}
