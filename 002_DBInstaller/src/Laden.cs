/*
 * Completion dialog: when it loads, it puts itself on top of other windows and logs any failure
 * through cl_datei.WriteFile. OK closes it.
 */
using System;
using System.Windows.Forms;

namespace DBInstaller
{
    public partial class Laden
    {
        private cl_Datei cl_datei = new cl_Datei();

        public Laden()
        {
            Load += Laden_Load;
            InitializeComponent();
        }

        private void Button1_Click(object sender, EventArgs e)
        {

            this.Close();

        }

        private void Laden_Load(object sender, EventArgs e)
        {
            try
            {
                // Keeps the message above other windows until OK is pressed.
                this.TopMost = true;
            }
            catch (Exception ex)
            {
                cl_datei.WriteFile(DateTime.Now.ToString() + ":   " + ex.Message);
            }



        }


    }
}
