namespace DBInstaller
{
    partial class Laden : global::System.Windows.Forms.Form
    {

        // Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Wird vom Windows Form-Designer benötigt.
        private global::System.ComponentModel.IContainer components;

        // Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
        // Das Bearbeiten ist mit dem Windows Form-Designer möglich.  
        // Das Bearbeiten mit dem Code-Editor ist nicht möglich.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Label1 = new global::System.Windows.Forms.Label();
            Button1 = new global::System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            Label1.Location = new global::System.Drawing.Point(29, 31);
            Label1.Name = "Label1";
            Label1.Size = new global::System.Drawing.Size(271, 16);
            Label1.TabIndex = 0;
            Label1.Text = "Die Installation wurde Abgeschlossen.";
            // 
            // Button1
            // 
            Button1.Location = new global::System.Drawing.Point(113, 62);
            Button1.Name = "Button1";
            Button1.Size = new global::System.Drawing.Size(93, 48);
            Button1.TabIndex = 1;
            Button1.Text = "OK";
            Button1.UseVisualStyleBackColor = true;
            Button1.Click += Button1_Click;
            // 
            // Laden
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new global::System.Drawing.Size(322, 129);
            Controls.Add(Button1);
            Controls.Add(Label1);
            Name = "Laden";
            StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Abgeschlossen";
            ResumeLayout(false);
            PerformLayout();
        }

        internal global::System.Windows.Forms.Label Label1;
        internal global::System.Windows.Forms.Button Button1;
    }
}
