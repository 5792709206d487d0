/*
 * Windows Forms window titled Fehlschlag. It creates a component container and a timer registered
 * in that container. Disposing the form disposes the container and, through it, the timer.
 */
using System.Windows.Forms;

namespace DBInstaller
{
    // Hinweisfenster für eine fehlgeschlagene Installation; Timer1 überwacht den laufenden Schritt.
    public class Fehlschlag : Form
    {
        private System.ComponentModel.IContainer components;
        internal Timer Timer1;

        public Fehlschlag()
        {
            components = new System.ComponentModel.Container();
            Timer1 = new Timer(components);
            Text = "Fehlschlag";
        }

        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose passes true. During finalization the managed container is
            // not touched.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
