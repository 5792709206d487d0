/*
 * Downloads one file synchronously on the UI thread into a fixed temp folder, reading the response
 * in small chunks while advancing a ProgressBar. If the first URL throws a WebException, the same
 * steps are repeated against a second URL. Application.DoEvents between chunks keeps the form
 * responsive and lets the public abort flag change while the loop runs; when it is set, the
 * streams are closed and the whole application ends. Optional status labels are stacked on the
 * sender control, and optional log lines go through cl_datei. If both URLs fail, the user is told
 * and the application exits.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace DBInstaller
{
    public class cl_download
    {
        public WebClient Download = new WebClient();
        public WebRequest wRemote;
        /// <summary>
        /// This is a shared read buffer; each Read asks for at most 256 bytes of its 1000 slots.
        /// </summary>
        public byte[] bBuffer = new byte[1000];
        public int iBytesRead;
        public FileStream sw;
        public WebResponse myWebResponse;
        public Stream sChunks;
        /// <summary>
        /// Both download loops check this once per chunk. Setting it to true ends the whole
        /// application, not just this download.
        /// </summary>
        public bool abort = false;
        string taste = "";
        cl_Datei cl_datei = new cl_Datei();
        /// <summary>
        /// Y coordinate for the next status label, advanced by 25 after each completed download:
        /// the first label sits at 50, the second at 75.
        /// </summary>
        public int lblstatpositiontop = 50;
        public bool labelausgabe = false;
        public bool Logdatei_ausgeben = false;
        /// <summary>
        /// The file name is appended directly to this folder path, so the path must keep its
        /// trailing backslash.
        /// </summary>
        string Speicherpfad = @"C:\Temp\AFSTEMP\";
        /// <summary>
        /// Held as object and compared with object.Equals against a boxed true, so only a bool true
        /// starts a download. Any other value makes Downloaddata return without doing anything.
        /// </summary>
        public object beginndownload = true;
        /// <summary>
        /// sender must be a Control, because status labels are added to its Controls collection.
        /// link1 is tried first and link2 only after a WebException, and both write to the same
        /// target path.
        /// </summary>
        public void Downloaddata(Object sender, ProgressBar progressbar, string link1, string link2, string Dateiname, string labeltext)
        {
            if (object.Equals(beginndownload, true))
            {
                Application.DoEvents();
                if (Logdatei_ausgeben == true)
                    cl_datei.WriteFile(DateTime.Now + ":   Download " + Dateiname + " beginnt");
                try
                {

                    // FileMode.Create truncates any existing file with the same name.
                    string targetPath = Speicherpfad + Dateiname;
                    wRemote = WebRequest.Create(link1);
                    myWebResponse = wRemote.GetResponse();
                    sw = new FileStream(targetPath, FileMode.Create, FileAccess.Write);
                    progressbar.Minimum = 0;
                    progressbar.Value = 0;
                    // ContentLength is -1 when the server sends no length, and clamping gives a
                    // Maximum of 0, so the bar stays at 0. For a 1000-byte file the bar reads 256,
                    // 512, 768, then 1000.
                    progressbar.Maximum = Convert.ToInt32(Math.Max(0, myWebResponse.ContentLength));
                    sChunks = myWebResponse.GetResponseStream();
                    // The label is created in every case but only shown when labelausgabe is set.
                    // The same instance is reused for the completion message.
                    Label label = new Label();

                    if (labelausgabe == true)
                    {
                        label.Name = "lbl" + lblstatpositiontop;
                        label.Location = new Point(10, lblstatpositiontop);
                        label.AutoSize = true;
                        label.Font = new Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                        System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        label.Text = "Download " + labeltext + " beginnt";
                        label.ForeColor = Color.Black;
                        ((Control)sender).Controls.Add(label);
                    }


                    // Read returns 0 only at end of stream, which ends the loop; the last Write
                    // then writes nothing.
                    do
                    {
                        if (abort == true)
                        {
                            wRemote.Abort();
                            sChunks.Close();
                            sw.Flush();
                            sw.Close();
                            Microsoft.VisualBasic.CompilerServices.ProjectData.EndApp();
                        }
                        Application.DoEvents();
                        iBytesRead = sChunks.Read(bBuffer, 0, 256);
                        // Capping at Maximum keeps Value in range when more bytes arrive than
                        // ContentLength announced, including the unknown-length case, where
                        // Maximum is 0.
                        if (progressbar.Value + iBytesRead <= progressbar.Maximum)
                            progressbar.Value = progressbar.Value + iBytesRead;
                        else
                            progressbar.Value = progressbar.Maximum;
                        sw.Write(bBuffer, 0, iBytesRead);
                    }
                    while (!(iBytesRead == 0));
                    progressbar.Value = progressbar.Maximum;
                    sChunks.Close();
                    sw.Flush();
                    sw.Close();
                    wRemote.Abort();
                    sChunks.Close();
                    sw.Close();
                    sw = null;
                    // The label is removed and added again with green completion text, and the
                    // position for the next label moves down by 25.
                    if (labelausgabe == true)
                    {
                        ((Control)sender).Controls.Remove(label);
                        label.Name = "lbl" + lblstatpositiontop;
                        label.Location = new Point(10, lblstatpositiontop);
                        label.AutoSize = true;
                        label.Text = "Download " + labeltext + " abgeschlossen";
                        label.ForeColor = Color.Green;
                        ((Control)sender).Controls.Add(label);
                        lblstatpositiontop = lblstatpositiontop + 25;

                    }

                    Application.DoEvents();
                    if (Logdatei_ausgeben == true)
                        cl_datei.WriteFile(DateTime.Now + ":   Download " + Dateiname + " abgeschlossen");
                    return;
                }
                catch (WebException e)
                {
                    // Only a WebException triggers the fallback; other exceptions, such as IO
                    // errors from the FileStream, propagate to the caller.
                    if (Logdatei_ausgeben == true)
                        cl_datei.WriteFile(DateTime.Now + ":   " + e.Message);
                    // The partial file and the first response are closed before retrying, so that
                    // the second FileStream can recreate the same target path.
                    if (sw != null)
                        sw.Close();
                    if (myWebResponse != null)
                        myWebResponse.Close();
                    try
                    {
                        string targetPath = Speicherpfad + Dateiname;
                        // The fallback repeats the first attempt step for step against link2.
                        wRemote = WebRequest.Create(link2);
                        myWebResponse = wRemote.GetResponse();
                        sw = new FileStream(targetPath, FileMode.Create, FileAccess.Write);
                        progressbar.Minimum = 0;
                        progressbar.Value = 0;
                        progressbar.Maximum = Convert.ToInt32(Math.Max(0, myWebResponse.ContentLength));
                        sChunks = myWebResponse.GetResponseStream();

                        Label label = new Label();
                        if (labelausgabe == true)
                        {
                            label.Name = "lbl" + lblstatpositiontop;
                            label.Location = new Point(10, lblstatpositiontop);
                            label.AutoSize = true;
                            label.Font = new Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                            System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                            label.Text = "Download " + labeltext + " beginnt";
                            label.ForeColor = Color.Black;
                            ((Control)sender).Controls.Add(label);
                        }


                        do
                        {
                            if (abort == true)
                            {
                                wRemote.Abort();
                                sChunks.Close();
                                sw.Flush();
                                sw.Close();
                                Microsoft.VisualBasic.CompilerServices.ProjectData.EndApp();
                            }
                            Application.DoEvents();
                            iBytesRead = sChunks.Read(bBuffer, 0, 256);
                            if (progressbar.Value + iBytesRead <= progressbar.Maximum)
                                progressbar.Value = progressbar.Value + iBytesRead;
                            else
                                progressbar.Value = progressbar.Maximum;
                            sw.Write(bBuffer, 0, iBytesRead);
                        }
                        while (!(iBytesRead == 0));
                        progressbar.Value = progressbar.Maximum;
                        sChunks.Close();
                        sw.Flush();
                        sw.Close();
                        wRemote.Abort();
                        sChunks.Close();
                        sw.Close();
                        sw = null;
                        if (labelausgabe == true)
                        {
                            ((Control)sender).Controls.Remove(label);
                            label.Name = "lbl" + lblstatpositiontop;
                            label.Location = new Point(10, lblstatpositiontop);
                            label.AutoSize = true;
                            label.Text = "Download " + labeltext + " abgeschlossen";
                            label.ForeColor = Color.Green;
                            ((Control)sender).Controls.Add(label);
                            lblstatpositiontop = lblstatpositiontop + 25;
                        }
                        Application.DoEvents();
                        if (Logdatei_ausgeben == true)
                            cl_datei.WriteFile(DateTime.Now + ":   Download " + Dateiname + " abgeschlossen");
                    }
                    catch (WebException)
                    {
                        // The logged message comes from the first failure, because this catch does
                        // not name its own exception.
                        if (Logdatei_ausgeben == true)
                            cl_datei.WriteFile(DateTime.Now + ":    zweiter Download auch fehlgeschlagen " + e.Message);
                        Microsoft.VisualBasic.Interaction.MsgBox("Der Download ist nicht möglich, bitte versuchen Sie es zu einem späteren Zeitpunkt.\rDie Software wird jetzt automatisch beendet!", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
                        // EndApp terminates the process, so the return below is reached only after
                        // a successful fallback.
                        Microsoft.VisualBasic.CompilerServices.ProjectData.EndApp();
                    }
                    return;
                }
            }
        }


    }
}
