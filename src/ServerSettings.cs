/*
 * Shows and edits the mail program's settings in a modal dialog. Most properties read and write a
 * control directly, so a caller sets them before ShowDialog and reads them after OK. The body font
 * and the language file also keep their values in fields. The font button and the browse button
 * change only the dialog's own state; nothing is saved here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SMTPMailSender
{
	/// <summary>
	/// Dialog to edit the SMTP server, credentials, body font, logging and language settings
	/// </summary>
	public class ServerSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// The chosen body font; tFont only shows its name and size and is read-only.
		/// </summary>
		private Font compositionFont;
		/// <summary>
		/// The language file as last set from outside, compared with the text box to tell whether
		/// the user changed it.
		/// </summary>
		private string languageFile;
		
		private System.Windows.Forms.Label lServer;
		private System.Windows.Forms.TextBox tServer;
		private System.Windows.Forms.Label lPort;
		private System.Windows.Forms.NumericUpDown nPort;
		private System.Windows.Forms.CheckBox chRequireSSL;
		private System.Windows.Forms.CheckBox chRequireAuthentication;
		private System.Windows.Forms.Label lUsername;
		private System.Windows.Forms.TextBox tUsername;
		private System.Windows.Forms.Label lPassword;
		private System.Windows.Forms.TextBox tPassword;
		private System.Windows.Forms.Label lFont;
		private System.Windows.Forms.TextBox tFont;
		private System.Windows.Forms.Button bFont;
		private System.Windows.Forms.CheckBox chLogToFile;
		private System.Windows.Forms.CheckBox chAdvertiseHS;
		private System.Windows.Forms.Label lLanguageFile;
		private System.Windows.Forms.TextBox tLanguageFile;
		private System.Windows.Forms.Button bLanguageFile;
		private System.Windows.Forms.Button bOK;
		private System.Windows.Forms.Button bCancel;
		
		public ServerSettings()
		{
			this.InitializeComponent();
		}
		
		#region Properties
		public string Server
		{
			get { return tServer.Text; }
			set { tServer.Text = value; }
		}
		
		public int Port
		{
			get { return (int)nPort.Value; }
			// NumericUpDown rejects values outside 0 to 65535 with an ArgumentOutOfRangeException;
			// the getter truncates the decimal to int.
			set { nPort.Value = value; }
		}
		
		public string Username
		{
			get { return tUsername.Text; }
			set { tUsername.Text = value; }
		}
		
		public string Password
		{
			get { return tPassword.Text; }
			set { tPassword.Text = value; }
		}
		
		public bool RequireAuthentication
		{
			get { return chRequireAuthentication.Checked; }
			set { chRequireAuthentication.Checked = value; }
		}
		
		public bool RequireSSL
		{
			get { return chRequireSSL.Checked; }
			set { chRequireSSL.Checked = value; }
		}
		
		public bool LogToFile
		{
			get { return chLogToFile.Checked; }
			set { chLogToFile.Checked = value; }
		}
		
		public bool AdvertiseHS
		{
			get { return chAdvertiseHS.Checked; }
			set { chAdvertiseHS.Checked = value; }
		}
		
		public Font CompositionFont
		{
			get { return compositionFont; }
			set
			{
				compositionFont = value;
				// A null font throws here; Microsoft Sans Serif at 8.25 points shows as "Microsoft
				// Sans Serif, 8.25pt".
				tFont.Text = value.Name + ", " + value.SizeInPoints + "pt";
			}
		}
		
		/// <summary>
		/// The language file; an untouched field gives back the value it was set to, null included
		/// </summary>
		public string LanguageFile
		{
			get
			{
				// A null value shows as an empty box, and while the box stays empty the getter
				// returns null again, so a caller comparing old and new sees no change. Any edit
				// or browsed file returns the text instead.
				if (tLanguageFile.Text == (languageFile ?? string.Empty)) return languageFile;
				return tLanguageFile.Text;
			}
			set
			{
				languageFile = value;
				tLanguageFile.Text = value;
			}
		}
		#endregion
		
		/// <summary>
		/// Chooses the font of the message body
		/// </summary>
		private void bFont_Click(object sender, System.EventArgs e)
		{
			FontDialog fd = new FontDialog();
			// The dialog opens on the current font, and cancelling it leaves that font untouched.
			fd.Font = CompositionFont;
			if (fd.ShowDialog(this) == DialogResult.OK) CompositionFont = fd.Font;
		}
		
		/// <summary>
		/// Browses for a language file
		/// </summary>
		private void bLanguageFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			// Only the text box changes, not languageFile, so LanguageFile then reports the new
			// path.
			if (ofd.ShowDialog(this) == DialogResult.OK) tLanguageFile.Text = ofd.FileName;
		}
		
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lServer = new System.Windows.Forms.Label();
			this.tServer = new System.Windows.Forms.TextBox();
			this.lPort = new System.Windows.Forms.Label();
			this.nPort = new System.Windows.Forms.NumericUpDown();
			this.chRequireSSL = new System.Windows.Forms.CheckBox();
			this.chRequireAuthentication = new System.Windows.Forms.CheckBox();
			this.lUsername = new System.Windows.Forms.Label();
			this.tUsername = new System.Windows.Forms.TextBox();
			this.lPassword = new System.Windows.Forms.Label();
			this.tPassword = new System.Windows.Forms.TextBox();
			this.lFont = new System.Windows.Forms.Label();
			this.tFont = new System.Windows.Forms.TextBox();
			this.bFont = new System.Windows.Forms.Button();
			this.chLogToFile = new System.Windows.Forms.CheckBox();
			this.chAdvertiseHS = new System.Windows.Forms.CheckBox();
			this.lLanguageFile = new System.Windows.Forms.Label();
			this.tLanguageFile = new System.Windows.Forms.TextBox();
			this.bLanguageFile = new System.Windows.Forms.Button();
			this.bOK = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.nPort)).BeginInit();
			this.SuspendLayout();
			// 
			// lServer
			// 
			this.lServer.Location = new System.Drawing.Point(8, 12);
			this.lServer.Name = "lServer";
			this.lServer.Size = new System.Drawing.Size(90, 20);
			this.lServer.Text = "Server:";
			this.lServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tServer
			// 
			this.tServer.Location = new System.Drawing.Point(104, 12);
			this.tServer.Name = "tServer";
			this.tServer.Size = new System.Drawing.Size(220, 20);
			this.tServer.TabIndex = 0;
			// 
			// lPort
			// 
			this.lPort.Location = new System.Drawing.Point(8, 38);
			this.lPort.Name = "lPort";
			this.lPort.Size = new System.Drawing.Size(90, 20);
			this.lPort.Text = "Port:";
			this.lPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nPort
			// 
			this.nPort.Location = new System.Drawing.Point(104, 38);
			this.nPort.Maximum = new decimal(new int[] {65535, 0, 0, 0});
			this.nPort.Name = "nPort";
			this.nPort.Size = new System.Drawing.Size(80, 20);
			this.nPort.TabIndex = 1;
			// 
			// chRequireSSL
			// 
			this.chRequireSSL.Location = new System.Drawing.Point(104, 64);
			this.chRequireSSL.Name = "chRequireSSL";
			this.chRequireSSL.Size = new System.Drawing.Size(220, 20);
			this.chRequireSSL.TabIndex = 2;
			this.chRequireSSL.Text = "Server requires SSL";
			// 
			// chRequireAuthentication
			// 
			this.chRequireAuthentication.Location = new System.Drawing.Point(104, 88);
			this.chRequireAuthentication.Name = "chRequireAuthentication";
			this.chRequireAuthentication.Size = new System.Drawing.Size(220, 20);
			this.chRequireAuthentication.TabIndex = 3;
			this.chRequireAuthentication.Text = "Server requires authentication";
			// 
			// lUsername
			// 
			this.lUsername.Location = new System.Drawing.Point(8, 114);
			this.lUsername.Name = "lUsername";
			this.lUsername.Size = new System.Drawing.Size(90, 20);
			this.lUsername.Text = "Username:";
			this.lUsername.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tUsername
			// 
			this.tUsername.Location = new System.Drawing.Point(104, 114);
			this.tUsername.Name = "tUsername";
			this.tUsername.Size = new System.Drawing.Size(220, 20);
			this.tUsername.TabIndex = 4;
			// 
			// lPassword
			// 
			this.lPassword.Location = new System.Drawing.Point(8, 140);
			this.lPassword.Name = "lPassword";
			this.lPassword.Size = new System.Drawing.Size(90, 20);
			this.lPassword.Text = "Password:";
			this.lPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tPassword
			// 
			this.tPassword.Location = new System.Drawing.Point(104, 140);
			this.tPassword.Name = "tPassword";
			this.tPassword.PasswordChar = '*';
			this.tPassword.Size = new System.Drawing.Size(220, 20);
			this.tPassword.TabIndex = 5;
			// 
			// lFont
			// 
			this.lFont.Location = new System.Drawing.Point(8, 166);
			this.lFont.Name = "lFont";
			this.lFont.Size = new System.Drawing.Size(90, 20);
			this.lFont.Text = "Body font:";
			this.lFont.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tFont
			// 
			this.tFont.Location = new System.Drawing.Point(104, 166);
			this.tFont.Name = "tFont";
			this.tFont.ReadOnly = true;
			this.tFont.Size = new System.Drawing.Size(186, 20);
			this.tFont.TabStop = false;
			// 
			// bFont
			// 
			this.bFont.Location = new System.Drawing.Point(294, 165);
			this.bFont.Name = "bFont";
			this.bFont.Size = new System.Drawing.Size(30, 22);
			this.bFont.TabIndex = 6;
			this.bFont.Text = "...";
			this.bFont.Click += new System.EventHandler(this.bFont_Click);
			// 
			// chLogToFile
			// 
			this.chLogToFile.Location = new System.Drawing.Point(104, 192);
			this.chLogToFile.Name = "chLogToFile";
			this.chLogToFile.Size = new System.Drawing.Size(220, 20);
			this.chLogToFile.TabIndex = 7;
			this.chLogToFile.Text = "Log to smtpsend.log";
			// 
			// chAdvertiseHS
			// 
			this.chAdvertiseHS.Location = new System.Drawing.Point(104, 216);
			this.chAdvertiseHS.Name = "chAdvertiseHS";
			this.chAdvertiseHS.Size = new System.Drawing.Size(220, 20);
			this.chAdvertiseHS.TabIndex = 8;
			this.chAdvertiseHS.Text = "Add advertising footer";
			// 
			// lLanguageFile
			// 
			this.lLanguageFile.Location = new System.Drawing.Point(8, 242);
			this.lLanguageFile.Name = "lLanguageFile";
			this.lLanguageFile.Size = new System.Drawing.Size(90, 20);
			this.lLanguageFile.Text = "Language file:";
			this.lLanguageFile.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tLanguageFile
			// 
			this.tLanguageFile.Location = new System.Drawing.Point(104, 242);
			this.tLanguageFile.Name = "tLanguageFile";
			this.tLanguageFile.Size = new System.Drawing.Size(186, 20);
			this.tLanguageFile.TabIndex = 9;
			// 
			// bLanguageFile
			// 
			this.bLanguageFile.Location = new System.Drawing.Point(294, 241);
			this.bLanguageFile.Name = "bLanguageFile";
			this.bLanguageFile.Size = new System.Drawing.Size(30, 22);
			this.bLanguageFile.TabIndex = 10;
			this.bLanguageFile.Text = "...";
			this.bLanguageFile.Click += new System.EventHandler(this.bLanguageFile_Click);
			// 
			// bOK
			// 
			this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.bOK.Location = new System.Drawing.Point(168, 276);
			this.bOK.Name = "bOK";
			this.bOK.Size = new System.Drawing.Size(75, 23);
			this.bOK.TabIndex = 11;
			this.bOK.Text = "OK";
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(249, 276);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 12;
			this.bCancel.Text = "Cancel";
			// 
			// ServerSettings
			// 
			this.AcceptButton = this.bOK;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(336, 310);
			this.Controls.Add(this.lServer);
			this.Controls.Add(this.tServer);
			this.Controls.Add(this.lPort);
			this.Controls.Add(this.nPort);
			this.Controls.Add(this.chRequireSSL);
			this.Controls.Add(this.chRequireAuthentication);
			this.Controls.Add(this.lUsername);
			this.Controls.Add(this.tUsername);
			this.Controls.Add(this.lPassword);
			this.Controls.Add(this.tPassword);
			this.Controls.Add(this.lFont);
			this.Controls.Add(this.tFont);
			this.Controls.Add(this.bFont);
			this.Controls.Add(this.chLogToFile);
			this.Controls.Add(this.chAdvertiseHS);
			this.Controls.Add(this.lLanguageFile);
			this.Controls.Add(this.tLanguageFile);
			this.Controls.Add(this.bLanguageFile);
			this.Controls.Add(this.bOK);
			this.Controls.Add(this.bCancel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ServerSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			((System.ComponentModel.ISupportInitialize)(this.nPort)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
