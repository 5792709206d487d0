using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using DBInstaller.My;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DBInstaller
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
public partial class DB_Installer : System.Windows.Forms.Form
	{

		//Das Formular überschreibt den Löschvorgang, um die Komponentenliste zu bereinigen.
		[System.Diagnostics.DebuggerNonUserCode()]
	protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			}
			finally {
				base.Dispose(disposing);
			}
		}

		//Wird vom Windows Form-Designer benötigt.
		private System.ComponentModel.IContainer components;

		//HINWEIS: Das folgende Verfahren ist für den Windows Form-Designer erforderlich.
		//Es kann mit dem Windows Form-Designer bearbeitet werden.  
		//Verwenden Sie nicht den Code-Editor zur Bearbeitung.
		[System.Diagnostics.DebuggerStepThrough()]
	private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_Installer));
			this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
			this.Installation = new System.Windows.Forms.Button();
			this.MSSQL = new System.Windows.Forms.RadioButton();
			this.MYSQL = new System.Windows.Forms.RadioButton();
			this.MARIADB = new System.Windows.Forms.RadioButton();
			this.Voll = new System.Windows.Forms.RadioButton();
			this.Update = new System.Windows.Forms.RadioButton();
			this.Version = new System.Windows.Forms.GroupBox();
			this.FunktionsFenster = new System.Windows.Forms.GroupBox();
			this.Fertig = new System.Windows.Forms.Button();
			this.Zurück = new System.Windows.Forms.Button();
			this.Server = new System.Windows.Forms.RadioButton();
			this.Client = new System.Windows.Forms.RadioButton();
			this.Weiter = new System.Windows.Forms.Button();
			this.Installations_typ = new System.Windows.Forms.GroupBox();
			this.Datenbank = new System.Windows.Forms.GroupBox();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.GroupBoxText = new System.Windows.Forms.GroupBox();
			this.Überschrift = new System.Windows.Forms.Label();
			this.Installations_Text = new System.Windows.Forms.Label();
			this.Weiter_2 = new System.Windows.Forms.Button();
			this.Label2 = new System.Windows.Forms.Label();
			this.Versions_Text = new System.Windows.Forms.GroupBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.Datenbank_Text = new System.Windows.Forms.GroupBox();
			this.Label8 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.PictureBox3 = new System.Windows.Forms.PictureBox();
			this.Button_Lizens = new System.Windows.Forms.Button();
			this.Version.SuspendLayout();
			this.Installations_typ.SuspendLayout();
			this.Datenbank.SuspendLayout();
			this.GroupBoxText.SuspendLayout();
			this.Versions_Text.SuspendLayout();
			this.Datenbank_Text.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox3)).BeginInit();
			this.SuspendLayout();
			//
			//ProgressBar1
			//
			this.ProgressBar1.Location = new System.Drawing.Point(12, 359);
			this.ProgressBar1.Name = "ProgressBar1";
			this.ProgressBar1.Size = new System.Drawing.Size(729, 39);
			this.ProgressBar1.TabIndex = 0;
			//
			//Installation
			//
			this.Installation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Installation.Location = new System.Drawing.Point(12, 254);
			this.Installation.Name = "Installation";
			this.Installation.Size = new System.Drawing.Size(93, 40);
			this.Installation.TabIndex = 2;
			this.Installation.Text = "Installation Starten";
			this.Installation.UseVisualStyleBackColor = true;
			//
			//MSSQL
			//
			this.MSSQL.AutoSize = true;
			this.MSSQL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.MSSQL.Location = new System.Drawing.Point(15, 23);
			this.MSSQL.Name = "MSSQL";
			this.MSSQL.Size = new System.Drawing.Size(102, 20);
			this.MSSQL.TabIndex = 3;
			this.MSSQL.TabStop = true;
			this.MSSQL.Text = "MSSQL DB";
			this.MSSQL.UseVisualStyleBackColor = true;
			//
			//MYSQL
			//
			this.MYSQL.AutoSize = true;
			this.MYSQL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.MYSQL.Location = new System.Drawing.Point(15, 47);
			this.MYSQL.Name = "MYSQL";
			this.MYSQL.Size = new System.Drawing.Size(102, 20);
			this.MYSQL.TabIndex = 4;
			this.MYSQL.TabStop = true;
			this.MYSQL.Text = "MYSQL DB";
			this.MYSQL.UseVisualStyleBackColor = true;
			//
			//MARIADB
			//
			this.MARIADB.AutoSize = true;
			this.MARIADB.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.MARIADB.Location = new System.Drawing.Point(15, 69);
			this.MARIADB.Name = "MARIADB";
			this.MARIADB.Size = new System.Drawing.Size(98, 20);
			this.MARIADB.TabIndex = 5;
			this.MARIADB.TabStop = true;
			this.MARIADB.Text = "MARIA DB";
			this.MARIADB.UseVisualStyleBackColor = true;
			//
			//Voll
			//
			this.Voll.AutoSize = true;
			this.Voll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Voll.Location = new System.Drawing.Point(6, 15);
			this.Voll.Name = "Voll";
			this.Voll.Size = new System.Drawing.Size(187, 20);
			this.Voll.TabIndex = 6;
			this.Voll.Text = "Vollversionsinstallation";
			this.Voll.UseVisualStyleBackColor = true;
			//
			//Update
			//
			this.Update.AutoSize = true;
			this.Update.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Update.Location = new System.Drawing.Point(6, 38);
			this.Update.Name = "Update";
			this.Update.Size = new System.Drawing.Size(152, 20);
			this.Update.TabIndex = 7;
			this.Update.Text = "Updateinstallation";
			this.Update.UseVisualStyleBackColor = true;
			//
			//Version
			//
			this.Version.Controls.Add(this.Voll);
			this.Version.Controls.Add(this.Update);
			this.Version.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Version.Location = new System.Drawing.Point(119, 243);
			this.Version.Name = "Version";
			this.Version.Size = new System.Drawing.Size(468, 110);
			this.Version.TabIndex = 8;
			this.Version.TabStop = false;
			this.Version.Text = "Version";
			//
			//FunktionsFenster
			//
			this.FunktionsFenster.BackColor = System.Drawing.Color.Snow;
			this.FunktionsFenster.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.FunktionsFenster.Location = new System.Drawing.Point(12, 36);
			this.FunktionsFenster.Name = "FunktionsFenster";
			this.FunktionsFenster.Size = new System.Drawing.Size(361, 207);
			this.FunktionsFenster.TabIndex = 9;
			this.FunktionsFenster.TabStop = false;
			this.FunktionsFenster.Text = "Installation beginnt, dies kann einige Minuten in Anspruch nehmen...";
			//
			//Fertig
			//
			this.Fertig.Location = new System.Drawing.Point(12, 254);
			this.Fertig.Name = "Fertig";
			this.Fertig.Size = new System.Drawing.Size(93, 40);
			this.Fertig.TabIndex = 14;
			this.Fertig.Text = "Fertig";
			this.Fertig.UseVisualStyleBackColor = true;
			//
			//Zurück
			//
			this.Zurück.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Zurück.Location = new System.Drawing.Point(12, 300);
			this.Zurück.Name = "Zurück";
			this.Zurück.Size = new System.Drawing.Size(93, 40);
			this.Zurück.TabIndex = 10;
			this.Zurück.Text = "Zurück";
			this.Zurück.UseVisualStyleBackColor = true;
			//
			//Server
			//
			this.Server.AutoSize = true;
			this.Server.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Server.Location = new System.Drawing.Point(6, 17);
			this.Server.Name = "Server";
			this.Server.Size = new System.Drawing.Size(348, 20);
			this.Server.TabIndex = 11;
			this.Server.TabStop = true;
			this.Server.Text = "Serversystem (Server) / Einzeplatz mit SQL-DB";
			this.Server.UseVisualStyleBackColor = true;
			//
			//Client
			//
			this.Client.AutoSize = true;
			this.Client.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Client.Location = new System.Drawing.Point(6, 40);
			this.Client.Name = "Client";
			this.Client.Size = new System.Drawing.Size(223, 20);
			this.Client.TabIndex = 12;
			this.Client.TabStop = true;
			this.Client.Text = "Netzwerkarbeitsplatz (Client)" + "\r" + "\n" + "";
			this.Client.UseVisualStyleBackColor = true;
			//
			//Weiter
			//
			this.Weiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Weiter.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Weiter.Location = new System.Drawing.Point(12, 254);
			this.Weiter.Name = "Weiter";
			this.Weiter.Size = new System.Drawing.Size(93, 40);
			this.Weiter.TabIndex = 13;
			this.Weiter.Text = "Weiter";
			this.Weiter.UseMnemonic = false;
			this.Weiter.UseVisualStyleBackColor = true;
			//
			//Installations_typ
			//
			this.Installations_typ.Controls.Add(this.Client);
			this.Installations_typ.Controls.Add(this.Server);
			this.Installations_typ.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Installations_typ.Location = new System.Drawing.Point(119, 243);
			this.Installations_typ.Name = "Installations_typ";
			this.Installations_typ.Size = new System.Drawing.Size(468, 110);
			this.Installations_typ.TabIndex = 15;
			this.Installations_typ.TabStop = false;
			this.Installations_typ.Text = "Installation";
			//
			//Datenbank
			//
			this.Datenbank.Controls.Add(this.Label6);
			this.Datenbank.Controls.Add(this.Label5);
			this.Datenbank.Controls.Add(this.Label1);
			this.Datenbank.Controls.Add(this.MSSQL);
			this.Datenbank.Controls.Add(this.MYSQL);
			this.Datenbank.Controls.Add(this.MARIADB);
			this.Datenbank.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Datenbank.Location = new System.Drawing.Point(119, 243);
			this.Datenbank.Name = "Datenbank";
			this.Datenbank.Size = new System.Drawing.Size(468, 110);
			this.Datenbank.TabIndex = 16;
			this.Datenbank.TabStop = false;
			this.Datenbank.Text = "Datenbank";
			//
			//Label6
			//
			this.Label6.AutoSize = true;
			this.Label6.Location = new System.Drawing.Point(123, 71);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(332, 16);
			this.Label6.TabIndex = 8;
			this.Label6.Text = "(nur installieren wenn kein MySQL schon vorhanden ist)";
			//
			//Label5
			//
			this.Label5.AutoSize = true;
			this.Label5.Location = new System.Drawing.Point(123, 47);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(221, 16);
			this.Label5.TabIndex = 7;
			this.Label5.Text = "(läuft auf allen gängigen Computern)";
			//
			//Label1
			//
			this.Label1.AutoSize = true;
			this.Label1.Location = new System.Drawing.Point(123, 27);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(321, 16);
			this.Label1.TabIndex = 6;
			this.Label1.Text = "(setzt einen Computer mit hoher Performance voraus)" + "\r" + "\n" + "";
			//
			//GroupBoxText
			//
			this.GroupBoxText.Controls.Add(this.Überschrift);
			this.GroupBoxText.Controls.Add(this.Installations_Text);
			this.GroupBoxText.Location = new System.Drawing.Point(379, 11);
			this.GroupBoxText.Name = "GroupBoxText";
			this.GroupBoxText.Size = new System.Drawing.Size(362, 232);
			this.GroupBoxText.TabIndex = 20;
			this.GroupBoxText.TabStop = false;
			this.GroupBoxText.Text = "Installationstyp";
			//
			//Überschrift
			//
			this.Überschrift.AutoSize = true;
			this.Überschrift.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Überschrift.Location = new System.Drawing.Point(6, 25);
			this.Überschrift.Name = "Überschrift";
			this.Überschrift.Size = new System.Drawing.Size(289, 16);
			this.Überschrift.TabIndex = 0;
			this.Überschrift.Text = "Bitte wählen Sie den Installationstyp aus:";
			//
			//Installations_Text
			//
			this.Installations_Text.AutoSize = true;
			this.Installations_Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Installations_Text.Location = new System.Drawing.Point(6, 48);
			this.Installations_Text.Name = "Installations_Text";
			this.Installations_Text.Size = new System.Drawing.Size(322, 180);
			this.Installations_Text.TabIndex = 1;
			this.Installations_Text.Text = resources.GetString("Installations_Text.Text");
			//
			//Weiter_2
			//
			this.Weiter_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Weiter_2.Location = new System.Drawing.Point(12, 254);
			this.Weiter_2.Name = "Weiter_2";
			this.Weiter_2.Size = new System.Drawing.Size(93, 40);
			this.Weiter_2.TabIndex = 18;
			this.Weiter_2.Text = "Weiter";
			this.Weiter_2.UseVisualStyleBackColor = true;
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Label2.Location = new System.Drawing.Point(12, 9);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(120, 24);
			this.Label2.TabIndex = 20;
			this.Label2.Text = "DB_Installer";
			//
			//Versions_Text
			//
			this.Versions_Text.Controls.Add(this.Label3);
			this.Versions_Text.Controls.Add(this.Label4);
			this.Versions_Text.Location = new System.Drawing.Point(379, 11);
			this.Versions_Text.Name = "Versions_Text";
			this.Versions_Text.Size = new System.Drawing.Size(362, 232);
			this.Versions_Text.TabIndex = 20;
			this.Versions_Text.TabStop = false;
			this.Versions_Text.Text = "Update oder Vollversion";
			//
			//Label3
			//
			this.Label3.AutoSize = true;
			this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Label3.Location = new System.Drawing.Point(6, 49);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(336, 150);
			this.Label3.TabIndex = 1;
			this.Label3.Text = resources.GetString("Label3.Text");
			//
			//Label4
			//
			this.Label4.AutoSize = true;
			this.Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Label4.Location = new System.Drawing.Point(6, 25);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(303, 16);
			this.Label4.TabIndex = 0;
			this.Label4.Text = "Wählen Sie zwischen Update / Vollversion:";
			//
			//Datenbank_Text
			//
			this.Datenbank_Text.Controls.Add(this.Label8);
			this.Datenbank_Text.Controls.Add(this.Label7);
			this.Datenbank_Text.Location = new System.Drawing.Point(379, 11);
			this.Datenbank_Text.Name = "Datenbank_Text";
			this.Datenbank_Text.Size = new System.Drawing.Size(362, 232);
			this.Datenbank_Text.TabIndex = 20;
			this.Datenbank_Text.TabStop = false;
			this.Datenbank_Text.Text = "DB_Auswahl";
			//
			//Label8
			//
			this.Label8.AutoSize = true;
			this.Label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Label8.Location = new System.Drawing.Point(6, 25);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(255, 16);
			this.Label8.TabIndex = 0;
			this.Label8.Text = "Installationsassistent DorleVio." + "\r" + "\n" + "";
			//
			//Label7
			//
			this.Label7.AutoSize = true;
			this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Label7.Location = new System.Drawing.Point(6, 43);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(353, 195);
			this.Label7.TabIndex = 1;
			this.Label7.Text = resources.GetString("Label7.Text");
			//
			//PictureBox1
			//
			this.PictureBox1.BackgroundImage = DBInstaller.My.Resources.Resources.database_gear;
			this.PictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.PictureBox1.Location = new System.Drawing.Point(593, 258);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(139, 86);
			this.PictureBox1.TabIndex = 19;
			this.PictureBox1.TabStop = false;
			//
			//PictureBox3
			//
			this.PictureBox3.BackgroundImage = DBInstaller.My.Resources.Resources.Desktop_PC_Configuration;
			this.PictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.PictureBox3.Location = new System.Drawing.Point(16, 36);
			this.PictureBox3.Name = "PictureBox3";
			this.PictureBox3.Size = new System.Drawing.Size(328, 192);
			this.PictureBox3.TabIndex = 22;
			this.PictureBox3.TabStop = false;
			//
			//Button_Lizens
			//
			this.Button_Lizens.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Conversions.ToByte(0));
			this.Button_Lizens.Location = new System.Drawing.Point(12, 254);
			this.Button_Lizens.Name = "Button_Lizens";
			this.Button_Lizens.Size = new System.Drawing.Size(93, 40);
			this.Button_Lizens.TabIndex = 23;
			this.Button_Lizens.Text = "Lizenz Bedingungen";
			this.Button_Lizens.UseVisualStyleBackColor = true;
			//
			//DB_Installer
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Snow;
			this.ClientSize = new System.Drawing.Size(755, 410);
			this.Controls.Add(this.Button_Lizens);
			this.Controls.Add(this.Installations_typ);
			this.Controls.Add(this.GroupBoxText);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.Version);
			this.Controls.Add(this.PictureBox1);
			this.Controls.Add(this.Weiter);
			this.Controls.Add(this.Weiter_2);
			this.Controls.Add(this.Installation);
			this.Controls.Add(this.Fertig);
			this.Controls.Add(this.Zurück);
			this.Controls.Add(this.ProgressBar1);
			this.Controls.Add(this.FunktionsFenster);
			this.Controls.Add(this.Versions_Text);
			this.Controls.Add(this.Datenbank_Text);
			this.Controls.Add(this.PictureBox3);
			this.Controls.Add(this.Datenbank);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DB_Installer";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DBInstaller";
			this.Version.ResumeLayout(false);
			this.Version.PerformLayout();
			this.Installations_typ.ResumeLayout(false);
			this.Installations_typ.PerformLayout();
			this.Datenbank.ResumeLayout(false);
			this.Datenbank.PerformLayout();
			this.GroupBoxText.ResumeLayout(false);
			this.GroupBoxText.PerformLayout();
			this.Versions_Text.ResumeLayout(false);
			this.Versions_Text.PerformLayout();
			this.Datenbank_Text.ResumeLayout(false);
			this.Datenbank_Text.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PictureBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		internal virtual ProgressBar ProgressBar1
		{
			get { return _ProgressBar1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = ProgressBar1_Click;
				if (_ProgressBar1 != null) {
					_ProgressBar1.Click -= eventHandler;
				}
				_ProgressBar1 = value;
				if (_ProgressBar1 != null) {
					_ProgressBar1.Click += eventHandler;
				}
			}
		}

		internal virtual Button Installation
		{
			get { return _Installation; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = Button2_Click;
				if (_Installation != null) {
					_Installation.Click -= eventHandler;
				}
				_Installation = value;
				if (_Installation != null) {
					_Installation.Click += eventHandler;
				}
			}
		}

		internal virtual RadioButton MSSQL
		{
			get { return _MSSQL; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_MSSQL = value;
			}
		}

		internal virtual RadioButton MYSQL
		{
			get { return _MYSQL; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_MYSQL = value;
			}
		}

		internal virtual RadioButton MARIADB
		{
			get { return _MARIADB; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_MARIADB = value;
			}
		}

		internal virtual RadioButton Voll
		{
			get { return _Voll; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = Voll_CheckedChanged;
				if (_Voll != null) {
					_Voll.CheckedChanged -= eventHandler;
				}
				_Voll = value;
				if (_Voll != null) {
					_Voll.CheckedChanged += eventHandler;
				}
			}
		}

		internal virtual RadioButton Update
		{
			get { return _Update; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = Update_CheckedChanged;
				if (_Update != null) {
					_Update.CheckedChanged -= eventHandler;
				}
				_Update = value;
				if (_Update != null) {
					_Update.CheckedChanged += eventHandler;
				}
			}
		}

		internal virtual GroupBox Version
		{
			get { return _Version; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Version = value;
			}
		}

		internal virtual GroupBox FunktionsFenster
		{
			get { return _FunktionsFenster; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_FunktionsFenster = value;
			}
		}

		internal virtual Button Zurück
		{
			get { return _Zurück; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = Button1_Click;
				if (_Zurück != null) {
					_Zurück.Click -= eventHandler;
				}
				_Zurück = value;
				if (_Zurück != null) {
					_Zurück.Click += eventHandler;
				}
			}
		}

		internal virtual RadioButton Server
		{
			get { return _Server; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Server = value;
			}
		}

		internal virtual RadioButton Client
		{
			get { return _Client; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Client = value;
			}
		}

		internal virtual Button Fertig
		{
			get { return _Fertig; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = Fertig_Click;
				if (_Fertig != null) {
					_Fertig.Click -= eventHandler;
				}
				_Fertig = value;
				if (_Fertig != null) {
					_Fertig.Click += eventHandler;
				}
			}
		}

		internal virtual GroupBox Installations_typ
		{
			get { return _Installations_typ; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = Installations_typ_Enter;
				if (_Installations_typ != null) {
					_Installations_typ.Enter -= eventHandler;
				}
				_Installations_typ = value;
				if (_Installations_typ != null) {
					_Installations_typ.Enter += eventHandler;
				}
			}
		}

		internal virtual GroupBox Datenbank
		{
			get { return _Datenbank; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Datenbank = value;
			}
		}

		internal virtual GroupBox GroupBoxText
		{
			get { return _GroupBoxText; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_GroupBoxText = value;
			}
		}

		internal virtual Label Installations_Text
		{
			get { return _Installations_Text; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Installations_Text = value;
			}
		}

		internal virtual Label Überschrift
		{
			get { return _Überschrift; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Überschrift = value;
			}
		}

		internal virtual Button Weiter_2
		{
			get { return _Weiter_2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = Weiter_2_Click;
				if (_Weiter_2 != null) {
					_Weiter_2.Click -= eventHandler;
				}
				_Weiter_2 = value;
				if (_Weiter_2 != null) {
					_Weiter_2.Click += eventHandler;
				}
			}
		}

		internal virtual PictureBox PictureBox1
		{
			get { return _PictureBox1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_PictureBox1 = value;
			}
		}

		internal virtual Label Label2
		{
			get { return _Label2; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label2 = value;
			}
		}

		internal virtual GroupBox Versions_Text
		{
			get { return _Versions_Text; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Versions_Text = value;
			}
		}

		internal virtual Label Label3
		{
			get { return _Label3; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label3 = value;
			}
		}

		internal virtual Label Label4
		{
			get { return _Label4; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label4 = value;
			}
		}

		internal virtual GroupBox Datenbank_Text
		{
			get { return _Datenbank_Text; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Datenbank_Text = value;
			}
		}

		internal virtual Label Label7
		{
			get { return _Label7; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label7 = value;
			}
		}

		internal virtual Label Label8
		{
			get { return _Label8; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label8 = value;
			}
		}

		internal virtual PictureBox PictureBox3
		{
			get { return _PictureBox3; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_PictureBox3 = value;
			}
		}

		private Button Weiter
		{
			get { return _Weiter; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = Button2_Click_1;
				if (_Weiter != null) {
					_Weiter.Click -= eventHandler;
				}
				_Weiter = value;
				if (_Weiter != null) {
					_Weiter.Click += eventHandler;
				}
			}
		}

		internal virtual Label Label6
		{
			get { return _Label6; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label6 = value;
			}
		}

		internal virtual Label Label5
		{
			get { return _Label5; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label5 = value;
			}
		}

		internal virtual Label Label1
		{
			get { return _Label1; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				_Label1 = value;
			}
		}

		internal virtual Button Button_Lizens
		{
			get { return _Button_Lizens; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			set {
				EventHandler eventHandler = Button_Lizens_Click;
				if (_Button_Lizens != null) {
					_Button_Lizens.Click -= eventHandler;
				}
				_Button_Lizens = value;
				if (_Button_Lizens != null) {
					_Button_Lizens.Click += eventHandler;
				}
			}
		}
	}

}
