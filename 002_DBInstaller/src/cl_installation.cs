/*
 * Runs the installer's external setup steps one at a time on a BackgroundWorker while the UI
 * thread keeps pumping messages, so the window stays responsive but the caller still waits until
 * the step ends. mysqlinstallation picks the program from the level string, shows a status label
 * in the given group box, starts the process, waits for its exit and logs the start and the
 * outcome through cl_Datei. codemeterinstall wraps it for a quiet msiexec install of a file in the
 * temp folder. The one worker field is shared, so steps must not overlap.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace DBInstaller
{
    public class cl_installation
    {
        public string uebergabestring = "";
        public BackgroundWorker bgw = new BackgroundWorker();
        cl_Datei cl_datei = new cl_Datei();
        string Speicherpfad = @"C:\Temp\AFSTEMP\";

        public cl_installation()
        {
            bgw.WorkerSupportsCancellation = true;
        }

        public object WindowsBitversion()
        {
            return Environment.Is64BitOperatingSystem ? "64" : "32";
        }

        /// <summary>
        /// "2012" from Windows 8 / Server 2012 on (netsh advfirewall), "2008" before.
        /// </summary>
        public object windowsversion()
        {
            // Windows 8 reports 6.2 and gives "2012"; Windows 7 reports 6.1 and gives "2008".
            return Environment.OSVersion.Version >= new Version(6, 2) ? "2012" : "2008";
        }

        /// <summary>
        /// Runs one step: level "2" through msiexec, "3" as a command line, "1" through the MySQL
        /// installer console. Shows text1/text2 in the group box while it runs, moves the progress
        /// bar when flag is set, waits for the end and logs the step.
        /// </summary>
        public void mysqlinstallation(string befehl, string name, ref string level, GroupBox FunktionsFenster, ProgressBar ProgressBar1, string text1, string text2, bool fenster, ref bool flag)
        {
            string programm;
            string argumente = befehl;
            if (level == "2")
                programm = "msiexec";
            else if (level == "1")
                programm = "MySQLInstallerConsole";
            else
            {
                // Level "3", or any value other than "1" and "2", runs through cmd /c, so shell
                // syntax in befehl works and cmd exits after it.
                programm = "cmd";
                argumente = "/c " + befehl;
            }
            FunktionsFenster.Visible = true;
            FunktionsFenster.BringToFront();
            FunktionsFenster.Text = text1;
            Label status = new Label();
            status.AutoSize = true;
            status.Location = new System.Drawing.Point(10, 30);
            status.Text = text2 + " wird installiert...";
            FunktionsFenster.Controls.Add(status);
            if (flag)
                ProgressBar1.Style = ProgressBarStyle.Marquee;
            cl_datei.WriteFile(DateTime.Now + ":   " + name + " beginnt: " + programm + " " + argumente);
            // Stays -1 when the process could not be started; the log then names the exception
            // instead of an exit code.
            int exitcode = -1;
            Exception fehler = null;
            // The handler only stores its outcome in captured locals and touches no controls,
            // because it runs on a worker thread.
            DoWorkEventHandler ausfuehren = (sender, e) =>
            {
                try
                {
                    ProcessStartInfo info = new ProcessStartInfo(programm, argumente);
                    info.UseShellExecute = false;
                    info.CreateNoWindow = !fenster;
                    using (Process prozess = Process.Start(info))
                    {
                        prozess.WaitForExit();
                        exitcode = prozess.ExitCode;
                    }
                }
                catch (Exception ex)
                {
                    fehler = ex;
                }
            };
            // The handler is attached per call and removed in finally, because bgw is reused;
            // without the removal a later step would also run every earlier command.
            bgw.DoWork += ausfuehren;
            try
            {
                bgw.RunWorkerAsync();
                // Polls instead of blocking so the UI thread still paints and handles input; the
                // 50 ms sleep keeps the loop from spinning a core.
                while (bgw.IsBusy)
                {
                    Application.DoEvents();
                    Thread.Sleep(50);
                }
            }
            finally
            {
                bgw.DoWork -= ausfuehren;
                FunktionsFenster.Controls.Remove(status);
                FunktionsFenster.Visible = false;
                ProgressBar1.Style = ProgressBarStyle.Blocks;
            }
            if (fehler != null)
                cl_datei.WriteFile(DateTime.Now + ":   " + name + " fehlgeschlagen: " + fehler.Message);
            else
                cl_datei.WriteFile(DateTime.Now + ":   " + name + " beendet, Rückgabewert " + exitcode);
        }

        public void codemeterinstall(GroupBox FunktionsFenster, ProgressBar ProgressBar1, string datei, string name)
        {
            string level = "2";
            bool flag = true;
            // For datei "setup.msi" this runs msiexec /i C:\Temp\AFSTEMP\setup.msi /qn, a silent
            // install, with the progress bar in marquee mode.
            mysqlinstallation("/i " + Speicherpfad + datei + " /qn", name, ref level, FunktionsFenster, ProgressBar1, name, name, false, ref flag);
        }
    }
}
