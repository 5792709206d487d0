/*
 * Wraps the Win32 ANSI profile functions in kernel32 to write a value, delete a key or delete a
 * whole section of an .ini file. Each public method first rejects an empty path, then checks that
 * the target exists before calling into kernel32. Writing reports problems to the log through
 * cl_datei, while the two deleting methods show a message box instead.
 */
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;

namespace DBInstaller
{
	public class Cl_ini
	{
        /// <summary>
        /// VBByRefStr marshals each .NET string as a by-reference ANSI buffer, so every string
        /// argument must be passed with ref.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int GetPrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpSchluesselname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDefault, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpReturnedString, int nSize, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFuilename);

        [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int WritePrivateProfileString([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpApplicationName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpKeyName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpFileName);

        /// <summary>
        /// This is the same native entry point as WritePrivateProfileString, declared with int
        /// parameters so that zeros go through as a null key and a null value. A null key name
        /// makes the Win32 call remove the entire section.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int DeletePrivateProfileSection([MarshalAs(UnmanagedType.VBByRefStr)]ref string Section, int NoKey, int NoSetting, [MarshalAs(UnmanagedType.VBByRefStr)]ref string filename);

        cl_Datei cl_datei;
        public Cl_ini()
        {
            cl_datei = new cl_Datei();
        }

        /// <summary>
        /// Only the containing directory is checked, not the file; WritePrivateProfileString
        /// creates the file if it does not yet exist. Failures are logged with the current date
        /// instead of being thrown.
        /// </summary>
        public void WertSchreiben(ref string Sektion, string Schlüssel, string Wert, string pfad)
		{
			if(pfad == "")
			{
				cl_datei.WriteFile( DateAndTime.Now.Date + "    Die Datei wurde nicht gefunden.");
			}
			else
			{
				string pfad0 = System.IO.Path.GetDirectoryName(pfad);
				if(Directory.Exists(pfad0) != true)
				{
					cl_datei.WriteFile(DateAndTime.Now.Date + "    Die .ini wurde nicht gefunden.");
				}
				else
				{	
					WritePrivateProfileString(ref Sektion,ref  Schlüssel,ref  Wert,ref  pfad);
				}
			}

		}
		public void SchlüsselLöschen(string Sektion, string Schlüssel, string pfad)
		{
			if(pfad == "")
			Interaction.MsgBox("kein pfad angegeben.", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
			else
			{
				string pfad0 = System.IO.Path.GetDirectoryName(pfad);
				if(Directory.Exists(pfad0) != true)
				{
					Interaction.MsgBox("Ordner exestiert nicht.", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
				}
				else
				{
					// A null value makes WritePrivateProfileString delete the key instead of
					// writing it.
					string pfad1 = null;
					WritePrivateProfileString(ref Sektion, ref Schlüssel,ref pfad1, ref pfad);
				}
			}
		}
		public void SektionLöschen(string sektion, string pfad)
		{
			if(pfad == "")
				Interaction.MsgBox("Es ist kein Pfad hinterlegt", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
			else
			{
				// Unlike the other two methods, this checks that the file itself exists rather
				// than its directory.
				if(System.IO.File.Exists(pfad) != true)
					Interaction.MsgBox("die ini Datei exestiert nicht", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
				else
				{
					DeletePrivateProfileSection(ref sektion,0,0, ref pfad);
				}
			}
		}
	}
}
