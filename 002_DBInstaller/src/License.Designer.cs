namespace DBInstaller
{
    partial class License : global::System.Windows.Forms.Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(License));
            Lizens_Check = new global::System.Windows.Forms.CheckBox();
            Label1 = new global::System.Windows.Forms.Label();
            RichTextBox1 = new global::System.Windows.Forms.RichTextBox();
            Button_weiter = new global::System.Windows.Forms.Button();
            Button2_Abbruch = new global::System.Windows.Forms.Button();
            Label2 = new global::System.Windows.Forms.Label();
            Label3 = new global::System.Windows.Forms.Label();
            Lizens_Check2 = new global::System.Windows.Forms.CheckBox();
            SuspendLayout();
            // 
            // Lizens_Check
            // 
            Lizens_Check.AutoSize = true;
            Lizens_Check.CheckAlign = global::System.Drawing.ContentAlignment.TopLeft;
            Lizens_Check.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.0f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            Lizens_Check.Location = new global::System.Drawing.Point(12, 382);
            Lizens_Check.Name = "Lizens_Check";
            Lizens_Check.Size = new global::System.Drawing.Size(682, 49);
            Lizens_Check.TabIndex = 0;
            Lizens_Check.Text = resources.GetString("Lizens_Check.Text");
            Lizens_Check.UseVisualStyleBackColor = true;
            Lizens_Check.CheckedChanged += CheckBox1_CheckedChanged;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 20.25f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            Label1.Location = new global::System.Drawing.Point(217, 9);
            Label1.Name = "Label1";
            Label1.Size = new global::System.Drawing.Size(266, 31);
            Label1.TabIndex = 1;
            Label1.Text = "Lizenzbedingungen";
            // 
            // RichTextBox1
            // 
            RichTextBox1.AcceptsTab = true;
            RichTextBox1.AutoWordSelection = true;
            RichTextBox1.BackColor = global::System.Drawing.SystemColors.ButtonHighlight;
            RichTextBox1.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            RichTextBox1.Location = new global::System.Drawing.Point(12, 54);
            RichTextBox1.Name = "RichTextBox1";
            RichTextBox1.ReadOnly = true;
            RichTextBox1.Size = new global::System.Drawing.Size(684, 281);
            RichTextBox1.TabIndex = 3;
            RichTextBox1.Text = "";
            RichTextBox1.LinkClicked += RichTextBox1_LinkClicked;
            // 
            // Button_weiter
            // 
            Button_weiter.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            Button_weiter.Location = new global::System.Drawing.Point(495, 400);
            Button_weiter.Name = "Button_weiter";
            Button_weiter.Size = new global::System.Drawing.Size(99, 31);
            Button_weiter.TabIndex = 4;
            Button_weiter.Text = "Bestätigen";
            Button_weiter.UseVisualStyleBackColor = true;
            Button_weiter.Click += Button1_Click;
            // 
            // Button2_Abbruch
            // 
            Button2_Abbruch.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, 0);
            Button2_Abbruch.Location = new global::System.Drawing.Point(600, 400);
            Button2_Abbruch.Name = "Button2_Abbruch";
            Button2_Abbruch.Size = new global::System.Drawing.Size(89, 31);
            Button2_Abbruch.TabIndex = 5;
            Button2_Abbruch.Text = "Abbruch";
            Button2_Abbruch.UseVisualStyleBackColor = true;
            Button2_Abbruch.Click += Button2_Abbruch_Click;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            Label2.Location = new global::System.Drawing.Point(28, 294);
            Label2.Name = "Label2";
            Label2.Size = new global::System.Drawing.Size(0, 16);
            Label2.TabIndex = 7;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            Label3.Location = new global::System.Drawing.Point(28, 310);
            Label3.Name = "Label3";
            Label3.Size = new global::System.Drawing.Size(0, 16);
            Label3.TabIndex = 8;
            // 
            // Lizens_Check2
            // 
            Lizens_Check2.AutoSize = true;
            Lizens_Check2.Font = new global::System.Drawing.Font("Microsoft Sans Serif", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 0);
            Lizens_Check2.Location = new global::System.Drawing.Point(12, 341);
            Lizens_Check2.Name = "Lizens_Check2";
            Lizens_Check2.Size = new global::System.Drawing.Size(620, 36);
            Lizens_Check2.TabIndex = 9;
            Lizens_Check2.Text = "Hiermit bestätige ich, dass ich die Lizenzbedingungen der o.g. Hersteller gelesen und \r\nverstanden habe.";
            Lizens_Check2.UseVisualStyleBackColor = true;
            Lizens_Check2.CheckedChanged += CheckBox1_CheckedChanged_1;
            // 
            // License
            // 
            AutoScaleDimensions = new global::System.Drawing.SizeF(96.0f, 96.0f);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
            AutoSize = true;
            AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            BackColor = global::System.Drawing.SystemColors.ButtonHighlight;
            CausesValidation = false;
            ClientSize = new global::System.Drawing.Size(697, 438);
            ControlBox = false;
            Controls.Add(Lizens_Check2);
            Controls.Add(Label3);
            Controls.Add(Label2);
            Controls.Add(Button2_Abbruch);
            Controls.Add(Button_weiter);
            Controls.Add(RichTextBox1);
            Controls.Add(Label1);
            Controls.Add(Lizens_Check);
            FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedSingle;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "License";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "License";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }

        internal global::System.Windows.Forms.CheckBox Lizens_Check;
        internal global::System.Windows.Forms.Label Label1;
        internal global::System.Windows.Forms.RichTextBox RichTextBox1;
        internal global::System.Windows.Forms.Button Button_weiter;
        internal global::System.Windows.Forms.Button Button2_Abbruch;
        internal global::System.Windows.Forms.Label Label2;
        internal global::System.Windows.Forms.Label Label3;
        internal global::System.Windows.Forms.CheckBox Lizens_Check2;
    }
}
