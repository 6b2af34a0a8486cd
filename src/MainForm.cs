/*
 * Composes and sends one email over SMTP from a Windows Forms window, filling its fields from a
 * key=value config file, the command line or a mailto: URI. The constructor reads the arguments
 * once to find the config file, loads that file, then reads the arguments again so command-line
 * values override it, and then loads the address book and language texts. Sending builds a
 * MailMessage from the text boxes and the attachment list and starts an asynchronous SmtpClient
 * send. smtp_SendCompleted later disposes the attachments, logs the result, and either exits with
 * a code or re-enables the form. configSettings is the shared in-memory config, which the settings
 * dialog and the closing handler write back to disk.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Web;


namespace SMTPMailSender
{
	/// <summary>
	/// Main window of the SMTP Mail Sender application
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// In-memory config keyed by setting name, with values kept as strings such as "1" or "25".
		/// The settings dialog edits it, and SaveConfig writes it out in insertion order.
		/// </summary>
		private NameValueCollection configSettings;
		private string configFilename;
		private string languageFilename;
		/// <summary>
		/// When true, SendMessage and smtp_SendCompleted append timestamped lines to logfilepath.
		/// It can be set by -g/-log even when the config says logtofile=0.
		/// </summary>
		private bool logtofile;
		private string logfilepath;
		private int exitCode;
		
		/// <summary>
		/// Path of the address book file. It stays null unless -addbook supplies it, and
		/// LoadAddressBook then falls back to addbook.conf beside the executable.
		/// </summary>
		private string addressBookFile;
		/// <summary>
		/// Context menu rebuilt by LoadAddressBook. It holds two fixed commands and a separator,
		/// followed by one item per address book line.
		/// </summary>
		private ContextMenu addressBook;
		private List<string> addresses;
		/// <summary>
		/// Label last clicked to open the address book. Its Tag holds the TextBox that picked
		/// addresses are written into.
		/// </summary>
		private Label field;
		/// <summary>
		/// Credentials from -username/-password. When both are non-empty they force authentication
		/// even if the config has authrequired=0.
		/// </summary>
		private string authuser = "";
		private string authpass = "";
		/// <summary>
		/// SMTP timeout in seconds. SendMessage multiplies it by 1000, so the default of 100
		/// becomes 100000 ms.
		/// </summary>
		private int smtptimeout = 100;
		/// <summary>
		/// Title prefix shown by tTo_TextChanged. A language-file line whose key is "Send a
		/// message" replaces it.
		/// </summary>
		private string sendamessageto = "Send a message to ";
		/// <summary>
		/// Paths already appended to the body by LoadTextFile. It is created lazily on first use.
		/// </summary>
		private List<string> already_loaded;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label lFrom;
		private System.Windows.Forms.Label lTo;
		private System.Windows.Forms.Label lSubject;
		private System.Windows.Forms.Label lAttachments;
		private System.Windows.Forms.Label lBody;
		private System.Windows.Forms.TextBox tFrom;
		private System.Windows.Forms.TextBox tTo;
		private System.Windows.Forms.TextBox tSubject;
		private System.Windows.Forms.ListView lvAttachments;
		private System.Windows.Forms.TextBox tBody;
		private System.Windows.Forms.Panel panAttachments;
		private System.Windows.Forms.Button bAddAttachment;
		private System.Windows.Forms.Button bSend;
		private System.Windows.Forms.Button bServerSettings;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pStatus;
		private System.Windows.Forms.ProgressBar pbStatus;
		private System.Windows.Forms.Panel MainPanel;
		private System.Windows.Forms.Label lStatus;
		private System.Windows.Forms.Panel panSend;
		private System.Windows.Forms.CheckBox chKeepOpen;
		private System.Windows.Forms.ContextMenu fileRCmenu;
		private System.Windows.Forms.MenuItem mnuOpenFile;
		private System.Windows.Forms.MenuItem mnuOpenParent;
		private System.Windows.Forms.MenuItem mnuRemoveFile;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.Panel panFileLoadButtons;
		private System.Windows.Forms.Button bOpenFile;
		private System.Windows.Forms.Button bInsert;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lCC;
		private System.Windows.Forms.TextBox tCC;
		private System.Windows.Forms.TextBox tBCC;
		private System.Windows.Forms.Label lBCC;
		
		/// <summary>
		/// Handles command line arguments, application initialization
		/// </summary>
		/// <param name="args"></param>
		public MainForm(string[] args)
		{
			// The controls must exist before ParseArguments and LoadConfig write into tTo, tFrom,
			// tBody and the other fields.
			this.InitializeComponent();
			logfilepath = Path.Combine(Application.StartupPath, "smtpsend.log");
			// The default config file, replaced by -c or -config in the first pass below
			this.configFilename = Path.Combine(Application.StartupPath, "config.conf");
			// Parse command line arguments for config file so we can read it
			bool silentRun = this.ParseArguments(args);
			// Set up configSettings collection with default values
			this.configSettings = new NameValueCollection();
			
			// If the file is missing, LoadConfig creates it and opens the settings dialog before
			// the window is shown.
			this.LoadConfig(this.configFilename);
			// A missing "lang" key yields null, which also passes this test. LoadLanguage then
			// finds no such file and returns without changes.
			if (configSettings["lang"] != string.Empty) languageFilename = configSettings["lang"];
			// Actually handle the command line arguments
			this.ParseArguments(args);
			// Runs after the second argument pass so that an -addbook path is already known.
			LoadAddressBook();
			LoadLanguage(languageFilename, this);
			
			// Only the first pass's result is used for -send. A -compose invocation returns false
			// from both passes, so it never sends silently.
			if(silentRun)this.SendMessage();
			
			// These Tags let lTo_MouseUp place the address book under the matching box and let the
			// menu handlers know which box to fill.
			lTo.Tag = tTo;
			lCC.Tag = tCC;
			lBCC.Tag = tBCC;
			// Runs after the language texts are applied. Matching is by control Name, so
			// translated Text has no effect on it.
			HideControls(this);
		}
		
		#region Methods
		/// <summary>
		/// Hides controls specified in hide.txt on app load
		/// </summary>
		/// <param name="p"></param>
		private void HideControls(Control p){
			// hide.txt lives beside the executable. Each non-empty line not starting with '#'
			// names a control whose Visible is set to false, at any depth under p.
			string hidefile = Path.Combine(Application.StartupPath, "hide.txt");
			
			if(File.Exists(hidefile)){
				string line;
				List<string> find_list = new List<string>();
				StreamReader sr = new StreamReader(hidefile);
				while((line = sr.ReadLine())!=null){
					if(!line.StartsWith("#") && line.Length>0)find_list.Add(line);
				}
				sr.Close();
				sr.Dispose();
				
				// The recursion descends into every child, so controls inside panels and the table
				// layout are reached as well.
				foreach(Control c in p.Controls){
					if(find_list.Contains(c.Name))c.Visible = false;
					HideControls(c);
				}
			}
		}
		
		/// <summary>
		/// Loads a language file and substitutes its texts in the controls
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="toplevel"></param>
		private void LoadLanguage(string filename, Control toplevel){
			// A missing or null filename leaves every control text unchanged.
			if(!File.Exists(filename))return;
			
			StreamReader srLanguage = new StreamReader(filename, Encoding.UTF8);
			string line = "";
			string find = "";
			string replace = "";
			
			// Lines are applied in file order. A later line may therefore match text that an
			// earlier line has just produced.
			while(srLanguage.Peek()>=0){
				line = srLanguage.ReadLine();
				// Lines without '=', blank ones among them, are skipped like comments.
				if(!line.StartsWith("#") && !line.StartsWith("//") && line.Contains("=")){
					// Everything after the first '=' is the replacement, so it may itself hold '='.
					find = line.Substring(0, line.IndexOf('='));
					// For example, the line "Send=Envoyer" gives find "Send" and replace
					// "Envoyer", which renames bSend.
					replace = line.Substring(line.IndexOf('=') + 1);
					if(find.Equals("Send a message"))sendamessageto = replace;
					UpdateControlLanguage(find, replace, toplevel);
				}
			}
			srLanguage.Close();
			srLanguage.Dispose();
		}
		
		/// <summary>
		/// Overload to load default language file
		/// </summary>
		/// <param name="toplevel"></param>
		private void LoadLanguage(Control toplevel){
			// This is a relative path, so it resolves against the current working directory rather
			// than the configured language file.
			string filename = "lang.txt";
			LoadLanguage(filename, toplevel);
		}
		
		/// <summary>
		/// Recursively subsitutes replace text for text in controls
		/// </summary>
		/// <param name="find"></param>
		/// <param name="replace"></param>
		/// <param name="ctrl"></param>
		private void UpdateControlLanguage(string find, string replace, Control ctrl){
			// Children are handled before the control itself. Any control whose whole Text equals
			// find is changed; partial matches are left alone.
			if(ctrl.HasChildren){
				foreach(Control child in ctrl.Controls){
					UpdateControlLanguage(find, replace, child);
				}
			}
			if(ctrl.Text.Equals(find))ctrl.Text = replace;
		}
		
		/// <summary>
		/// Parses command line arguments and sets appropriate flags
		/// </summary>
		/// <param name="args"></param>
		private bool ParseArguments(string[] args)
		{
			string lastArg = "";
			bool silentRun = false;
			
			// uri handling
			if(args.Length>0 && args[0]=="-compose"){
				// -compose expects the mailto URI as the next argument and ignores everything
				// else, including -send.
				ParseQueryString(args[1]);
				return false;
			}
			// end uri handling
			
			foreach(string arg in args)
			{
				// The constructor runs this loop twice. The config path from the first pass
				// decides which file LoadConfig reads.
				if (lastArg == "-c" || lastArg == "-config")
					this.configFilename = arg;
				if (lastArg == "-t" || lastArg == "-to")
					this.tTo.Text = arg;
				if (lastArg == "-cc")
					this.tCC.Text = arg;
				if (lastArg == "-bcc")
					this.tBCC.Text = arg;
				if (lastArg == "-f" || lastArg == "-from")
					this.tFrom.Text = arg;
				// -g/-log takes a following token like the other flags: logging turns on only when
				// some argument comes after it, and that token is otherwise ignored.
				if (lastArg == "-g" || lastArg == "-log")
					this.logtofile = true;
				if (lastArg == "-logfile")
					this.logfilepath = arg;
				if (lastArg == "-s" || lastArg == "-subject")
					this.tSubject.Text = arg;
				// In the second pass the same path is given again, and AddAttachment's duplicate
				// check keeps it from being listed twice.
				if (lastArg == "-a" || lastArg == "-attachment")
					this.AddAttachment(arg);
				// If the value names an existing file, its contents are appended to the body.
				// Otherwise the value itself becomes the body text. LoadTextFile's already_loaded
				// list keeps the second pass from appending the file again.
				if (lastArg == "-b" || lastArg == "-body" || lastArg == "-message" || lastArg == "-msg"){
					// special loading for file support
					if (System.IO.File.Exists(arg))LoadTextFile(arg);
					else tBody.Text = arg;
				}
				if (lastArg == "-l" || lastArg == "-language")
					languageFilename = arg;
				if (lastArg == "-username") {
					authuser = arg;
				}
				if (lastArg == "-password") {
					authpass = arg;
				}
				if (lastArg == "-timeout") {
					// Any text that is not an integer resets the timeout to 100 seconds.
					if(!int.TryParse(arg, out smtptimeout))smtptimeout = 100;
				}
				if (lastArg == "-addbook") {
					addressBookFile = arg;
				}
				
				// -send is a standalone switch and consumes no value.
				if (arg == "-send")
					silentRun = true;
			
				lastArg = arg;
			}
			return silentRun;
		}
		
		/// <summary>
		/// Parse a query string (mailto:)
		/// </summary>
		private void ParseQueryString(string uri){
			
			string emailaddress = uri.Substring(uri.IndexOf(':')+1);
			tTo.Text = emailaddress;
			
			if(emailaddress.Contains("?")){
				emailaddress = emailaddress.Substring(0, emailaddress.IndexOf('?'));
				tTo.Text = emailaddress;

				// HttpUtility.ParseQueryString URL-decodes the values, so "subject=Hello%20there"
				// sets the subject to "Hello there". Keys other than the four below are ignored.
				NameValueCollection nvc = HttpUtility.ParseQueryString(uri.Substring(uri.IndexOf('?')+1));
				
				foreach(string key in nvc){
					if(key == "body") tBody.Text = nvc[key];
					if(key == "subject") tSubject.Text = nvc[key];
					if(key == "cc") tCC.Text = nvc[key];
					if(key == "bcc") tBCC.Text = nvc[key];
				}
			}
		}
		
		/// <summary>
		/// Load a config file into memory
		/// </summary>
		/// <param name="configFile"></param>
		private void LoadConfig(string configFile)
		{
			// Records whether the file was just created, so the settings dialog can be shown after
			// loading.
			bool newconfig = false;
			if (!File.Exists(configFile))
			{
				// File doesn't exist, generate default filename so we don't complain
				CreateConfigFile(configFile);
				
				newconfig = true;
			}
			
			// Load config file entries into the configSettings collection
			using (StreamReader srConfig = new StreamReader(configFile))
			{
				while (srConfig.Peek() >= 0)
				{
					string configEntry = srConfig.ReadLine();
					// Blank lines and lines starting with '#' are skipped.
					if (configEntry.Trim().Length > 0 && !configEntry.StartsWith("#"))
					{
						// The key is the text before the first '=' and the value is everything
						// after it. "compfont=Courier New|10" gives the key compfont and the value
						// "Courier New|10".
						string strKey = configEntry.Substring(0,configEntry.IndexOf('='));
						string strVal = configEntry.Substring(configEntry.IndexOf('=') + 1);
						this.configSettings.Add(strKey, strVal);
						
						if(strKey == "from")
							tFrom.Text = strVal;
						if(strKey == "compfont"){
							try{
								// compfont is "family|size". "Courier New|10" gives Courier New at
								// 10 points. The size is parsed with the current culture, matching
								// how CreateConfigFile writes it.
								this.tBody.Font = new Font(strVal.Substring(0, strVal.IndexOf('|')), float.Parse(strVal.Substring(strVal.IndexOf('|')+1)));
							} catch (Exception e){
								// A missing '|' or an unparsable size falls back to Courier New at
								// 9.75 points.
								tBody.Font = new Font("Courier New", 9.75f);
							}
						}
						if(strKey == "cc")
							tCC.Text = strVal;
						if(strKey == "bcc")
							tBCC.Text = strVal;
						if(strKey == "location" && strVal.Contains(",")){
							string[] point = strVal.Split(new char[]{','});
							try{
								// Both coordinates must parse as integers. Otherwise the exception
								// leaves the window where it was.
								this.Location = new Point(int.Parse(point[0]), int.Parse(point[1]));
								this.configSettings.Add("location", strVal);
							}catch(Exception ex){
								// Ignore garbage
							}
						}
						if(strKey == "size" && strVal.Contains(",")){
							string[] size = strVal.Split(new char[]{','});
							try{
								this.Size = new Size(int.Parse(size[0]), int.Parse(size[1]));
								this.configSettings.Add("size", strVal);
							}catch(Exception ex){
								// Ignore garbage
							}
						}
					}
				}
				
				srConfig.Close();
			}
			
			// Check to see if config file has all lines we need
			foreach (string configLine in (new string [] {"from=", "server=", "port=25", "sslrequired=0", "authrequired=0", "username=", "password=", "compfont=Courier New|10", "adverths=0", "logtofile=0"}))
			{
				string[] keyvalue = configLine.Split(new char[]{'='});
				// NameValueContains compares keys with string.Equals, so case matters here.
				if (!NameValueContains(this.configSettings, keyvalue[0]))
				{
					this.configSettings.Add(keyvalue[0], keyvalue[1]);
				}
			}
			
			// Ugly, but partially eliminates problem of matching key to value for added config lines
			if (!NameValueContains(this.configSettings, "sslrequired"))
				this.configSettings.Add("sslrequired", "0");
			if (!NameValueContains(this.configSettings, "adverths"))
				this.configSettings.Add("adverths", "0");
			if (!NameValueContains(this.configSettings, "logtofile"))
				this.configSettings.Add("logtofile", "0");
			
			// int.Parse requires the value to be an integer string. int2bool treats only 1 as
			// true.
			this.logtofile = int2bool(int.Parse(configSettings["logtofile"]));
			
			// Shown after loading so the dialog receives the defaults just written.
			if (newconfig) ShowServerSettings();
		}
		
		/// <summary>
		/// Determines if key exists in a NameValueCollection
		/// </summary>
		/// <param name="nvc"></param>
		/// <param name="key"></param>
		private bool NameValueContains(NameValueCollection nvc, string key)
		{
			// Linear scan over the keys by index. Returns true on the first exact match.
			for (int i = 0; i < nvc.Count; i++)
			{
				if (nvc.Keys[i].Equals(key)){
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Loads the address book file and allows usage of it
		/// </summary>
		private void LoadAddressBook()
		{
			// Load address book
			if(addressBookFile == null || addressBookFile == string.Empty){
				// Defaults to addbook.conf beside the executable when -addbook gave nothing.
				addressBookFile = Path.Combine(Application.StartupPath, "addbook.conf");
			}
			
			if (!File.Exists(addressBookFile))
			{
				// File doesn't exist, generate default filename so we don't complain
				CreateAddressBookFiles();
			}

			// Wipe out existing entries if there are any and reload
			if(addressBook != null)
			{
				// Clears the old menu and list before both are replaced, which happens when the
				// editor saves changes.
				addressBook.MenuItems.Clear();
				addresses.Clear();
			}
			addressBook = new ContextMenu();
			addresses = new List<string>();
			
			// The first three menu entries are fixed commands and a separator. Address entries
			// follow them.
			MenuItem addItem = new MenuItem("Edit Address Book");
			addItem.Click += this.addItem_Click;
			addressBook.MenuItems.Add(addItem);
			
			MenuItem multiItem = new MenuItem("Select Multiple Addresses");
			multiItem.Click += this.AddMultiple_Click;
			addressBook.MenuItems.Add(multiItem);
			
			addressBook.MenuItems.Add("-");
			
			// Load address book entries into memory
			StreamReader srAddressBook = new StreamReader(addressBookFile);
			string line = "";
			MenuItem mi;
			int itemcnt = 0;
			
			while (srAddressBook.Peek() >= 0)
			{
				line = srAddressBook.ReadLine();
				mi = new MenuItem();
				// The Tag keeps the whole line, which is what gets inserted into the address box.
				mi.Tag = line;
				// An entry without a name before '<' shows the whole line.
				mi.Text = line.IndexOf('<') > 0 ? line.Substring(0, line.IndexOf('<')-1) : line;
				mi.Click += this.addressBookItem_Click;
				
				// Create new columns to fit frequently used emails, 30 seems a nice amount
				if(itemcnt%30==0 && itemcnt!=0)mi.BarBreak = true;
				
				addressBook.MenuItems.Add(mi);
				addresses.Add(line);
				itemcnt++;
			}
			
			srAddressBook.Close();
			srAddressBook.Dispose();
			
			tTo.AutoCompleteCustomSource.Clear();
			tBCC.AutoCompleteCustomSource.Clear();
			tCC.AutoCompleteCustomSource.Clear();
			
			// The three recipient boxes all get the same full lines for suggest-and-append
			// completion.
			tTo.AutoCompleteCustomSource.AddRange(addresses.ToArray());
			tBCC.AutoCompleteCustomSource.AddRange(addresses.ToArray());
			tCC.AutoCompleteCustomSource.AddRange(addresses.ToArray());
		}
		
		/// <summary>
		/// Show dialog to select multiple addresses at the same time
		/// </summary>
		private void AddMultiple_Click(object sender, System.EventArgs e)
		{
			AddMultipleAddresses form = new AddMultipleAddresses();
			// The dialog receives the shared list, not a copy made here.
			form.Addresses = addresses;
			
			if(form.ShowDialog(this)==DialogResult.OK){
				// The chosen box's text is replaced by the selections joined with ", ", rather
				// than appended to.
				TextBox t = (TextBox)field.Tag;
				if(t == null)t = tTo;
				t.Text = String.Join(", ", form.SelectedItems.ToArray());
			}
		}
		
		/// <summary>
		/// Create empty address book file
		/// </summary>
		private void CreateAddressBookFiles()
		{
			// Creates an empty address book configuration file
			using(StreamWriter swAddressBook = new StreamWriter(addressBookFile))
			{
				// Opening the writer creates or truncates the file. Closing it at once leaves an
				// empty address book.
				swAddressBook.Close();
				swAddressBook.Dispose();
			}
		}
		
		/// <summary>
		/// Raise edit dialog
		/// </summary>
		private void addItem_Click(object sender, System.EventArgs e)
		{
			AddEntry aeForm = new AddEntry();
			// Uses the default lang.txt, not languageFilename.
			LoadLanguage(aeForm);
			aeForm.AddressList = addresses;
			
			if(aeForm.ShowDialog(this) == DialogResult.OK){
				// Writes the edited list to disk first, so the reload reads the new entries and
				// rebuilds the menu and autocomplete lists.
				this.SaveAddressBook(aeForm.AddressList);
				this.LoadAddressBook();
			}
		}
		
		/// <summary>
		/// Save address book to config file
		/// </summary>
		/// <param name="addbook"></param>
		private void SaveAddressBook(List<string> addbook){
			// Overwrites the whole file, one entry per line, in list order.
			StreamWriter sw = new StreamWriter(addressBookFile);
			foreach(string line in addbook){
				sw.WriteLine(line);
			}
			sw.Close();
			sw.Dispose();
		}
		
		/// <summary>
		/// Adds address to To textbox when someone clicks an item in the address book
		/// </summary>
		private void addressBookItem_Click(object sender, System.EventArgs e)
		{
			// field is set by lTo_MouseUp before the menu opens. A Label without a Tag falls back
			// to tTo.
			TextBox tb = (TextBox)field.Tag;
			if(tb == null)tb = tTo;
			
			if (sender is MenuItem)
			{
				MenuItem tmp = sender as MenuItem;
				// A substring test, so an entry already present anywhere in the box is not added
				// again. New entries are separated by ", ".
				if (!tb.Text.Contains(tmp.Tag.ToString()))
				{
					if (tb.Text.Length > 0)
						tb.Text += ", ";
					tb.Text += tmp.Tag.ToString();
				}
			}
		}
		
		/// <summary>
		/// Clean up and save configuration settings to config file
		/// </summary>
		/// <param name="configFile"></param>
		private void SaveConfig(string configFile)
		{
			// Rewrites the whole file as key=value lines in collection order. Keys added at
			// runtime, such as lang, location and size, are included.
			StreamWriter swConfig = new StreamWriter(configFile);
			for (int i = 0; i < this.configSettings.Count; i++)
			{
				swConfig.WriteLine(this.configSettings.GetKey(i) + "=" + this.configSettings.Get(i));
			}
			swConfig.Close();
			swConfig.Dispose();
		}
		
		/// <summary>
		/// Generate configuration file
		/// </summary>
		/// <param name="configFile"></param>
		private void CreateConfigFile(string configFile)
		{
			FileStream fs = File.Create(configFile);
			
			StreamWriter swConfig = new StreamWriter(fs);
			
			swConfig.WriteLine("from=");
			swConfig.WriteLine("server=");
			swConfig.WriteLine("port=25");
			swConfig.WriteLine("sslrequired=0");
			swConfig.WriteLine("authrequired=0");
			swConfig.WriteLine("username=");
			swConfig.WriteLine("password=");
			// The decimal is formatted with the current culture, for example "9,75" where the
			// comma is the decimal mark. LoadConfig's float.Parse reads it back with the same
			// culture.
			swConfig.WriteLine("compfont=Courier New|{0}", 9.75m);
			swConfig.WriteLine("adverths=0");
			swConfig.WriteLine("logtofile=0");
			// location and size are written only here. They are not among the defaults LoadConfig
			// fills in.
			swConfig.WriteLine("location=0,0");
			swConfig.WriteLine("size=480,320");
			
			swConfig.Close();
			swConfig.Dispose();
			fs.Close();
			fs.Dispose();
		}
		
		/// <summary>
		/// Shows the configuration page when user requests it, or when config is first created
		/// </summary>
		private void bServerSettings_Click(object sender, System.EventArgs e)
		{
			ShowServerSettings();
		}
		
		/// <summary>
		/// Shows the configuration page when user requests it, or when config is first created
		/// </summary>
		private void ShowServerSettings()
		{
			ServerSettings Settings = new ServerSettings();
			// The dialog's texts are translated with the configured language file before it is
			// filled.
			LoadLanguage(languageFilename, Settings);
			Settings.Server = this.configSettings["server"];
			// An empty or missing port is replaced with "25" before int.Parse, which would
			// otherwise fail.
			if(this.configSettings["port"] == string.Empty || this.configSettings["port"] == null)
				this.configSettings["port"] = "25";
			Settings.Port = int.Parse(this.configSettings["port"]);
			// Credentials are stored through Base64.Encode and read back through Base64.Decode.
			Settings.Username = Base64.Decode(configSettings["username"]);
			Settings.Password = Base64.Decode(configSettings["password"]);
			Settings.RequireAuthentication = int2bool(int.Parse(configSettings["authrequired"]));
			Settings.RequireSSL = int2bool(int.Parse(configSettings["sslrequired"]));
			Settings.CompositionFont = tBody.Font;
			Settings.LogToFile = logtofile;
			Settings.AdvertiseHS = int2bool(int.Parse(configSettings["adverths"]));
			Settings.LanguageFile = configSettings["lang"];

			if (Settings.ShowDialog(this) == DialogResult.OK)
			{
				this.configSettings["server"] = Settings.Server;
				this.configSettings["port"] = Settings.Port.ToString();
				this.configSettings["sslrequired"] = bool2int(Settings.RequireSSL).ToString();
				this.configSettings["username"] = Base64.Encode(Settings.Username);
				this.configSettings["password"] = Base64.Encode(Settings.Password);
				this.configSettings["authrequired"] = bool2int(Settings.RequireAuthentication).ToString();
				// The sender saved is whatever tFrom currently holds, not a dialog field.
				this.configSettings["from"] = this.tFrom.Text;
				// Stored as "family|size" so LoadConfig can split it at '|'.
				this.configSettings["compfont"] = Settings.CompositionFont.Name + "|" + Settings.CompositionFont.Size;
				this.configSettings["logtofile"] = bool2int(Settings.LogToFile).ToString();
				logtofile = Settings.LogToFile;
				this.configSettings["adverths"] = bool2int(Settings.AdvertiseHS).ToString();
				
				// Restart the application to load nicer into the new language
				string oldlang = configSettings["lang"];
				configSettings["lang"] = Settings.LanguageFile;
				// A restart happens only when the language file changed and the user answers Yes.
				// Otherwise the new value is merely saved.
				if(oldlang != configSettings["lang"] && MessageBox.Show("You need to restart the application to change the language. Would you like to do this now?", "Restart required", MessageBoxButtons.YesNo, MessageBoxIcon.Question)==System.Windows.Forms.DialogResult.Yes){
					Application.Restart();
				};
				
				this.tBody.Font = Settings.CompositionFont;
				
				// Save config settings
				this.SaveConfig(this.configFilename);
			}
		}
		
		/// <summary>
		/// Sends the message and shows some spinning thrashiness when done
		/// </summary>
		private void SendMessage()
		{
			// Initialize log settings
			bool log = int2bool(int.Parse(configSettings["logtofile"]));
			// Logging is on if either the config or the -g/-log flag asks for it.
			if(!log)log = logtofile;
			FileStream fs = null;
			StreamWriter log_sw = null;
			
			if(log){
				// Append mode keeps earlier runs' lines.
				fs = new FileStream(this.logfilepath, FileMode.Append, FileAccess.Write);
				log_sw = new StreamWriter(fs);
			}
			
			// The steps are one for the envelope, one per attachment, one for credentials and one
			// for sending. With two attachments Maximum is 5: 1 + 2 + 1 + 1 with authentication,
			// or 4 without.
			pbStatus.Maximum = lvAttachments.Items.Count + 3;
			pbStatus.Increment(1);
			this.lStatus.Text = "Setting up envelope...";
			this.lStatus.Refresh();
			MailMessage message = new MailMessage();
			try{
				// Message envelope
				message.From = new MailAddress(tFrom.Text);
				message.To.Add(tTo.Text);
				if (tBCC.Text != string.Empty)
					message.Bcc.Add(tBCC.Text);
				if (tCC.Text != string.Empty)
					message.CC.Add(tCC.Text);
				message.Subject = tSubject.Text;
				message.Body = tBody.Text;
				
				// Free ads if selected
				if(int2bool(int.Parse(configSettings["adverths"]))){
					message.Body += "\n\n---\nFree SMTP Client from LantaVia Software\nhttp://www.lantavia-software.example";
				}
				
				// Attachments
				foreach(ListViewItem i in lvAttachments.Items)
				{
					pbStatus.Increment(1);
					lStatus.Text = "Attaching " + i.Text + "...";
					lStatus.Refresh();
					// Each attachment opens its file for reading. smtp_SendCompleted disposes the
					// attachments after the send finishes.
					Attachment attachment = new Attachment(new FileStream(i.Tag.ToString(), FileMode.Open, FileAccess.Read), Path.GetFileName(i.Tag.ToString()));
					message.Attachments.Add(attachment);
					// Pauses 250 ms per attachment while updating the status text.
					Thread.Sleep(250);
				}
				
				// Sending message
				SmtpClient smtp = new SmtpClient(configSettings["server"]);
				
				// Converts seconds to milliseconds, so the default of 100 gives 100000.
				smtp.Timeout = smtptimeout * 1000;
				
				if(int2bool(int.Parse(configSettings["sslrequired"]))){
					smtp.EnableSsl = true;
					if(log){
						log_sw.WriteLine(DateTime.Now.ToString() + "\tEnabling SSL connection");
					}
				}

				smtp.SendCompleted += new SendCompletedEventHandler(this.smtp_SendCompleted);
				smtp.Port = int.Parse(configSettings["port"]);
				
				if(log){
					log_sw.WriteLine(DateTime.Now.ToString() + "\tConnecting to " + configSettings["server"] + ":" + configSettings["port"]);
				}
				// && binds tighter than ||. Authentication is used when the config requires it, or
				// when both a command-line user and password were given.
				if (int2bool(int.Parse(configSettings["authrequired"])) || authuser != string.Empty && authpass != string.Empty)
				{
					// Without a command-line user, the config's username and password are used
					// instead.
					if (authuser == string.Empty) {
						// Use defaults
						authuser = Base64.Decode(configSettings["username"]);
						authpass = Base64.Decode(configSettings["password"]);
						smtp.Credentials = new NetworkCredential(authuser, authpass);
					}
					else {	
						smtp.Credentials = new NetworkCredential(this.authuser,this.authpass);
					}
					lStatus.Text = "Setting up credentials...";
					if(log){
						log_sw.WriteLine(DateTime.Now.ToString() + "\tSending credentials - " + authuser + ":********");
					}
					lStatus.Refresh();
					pbStatus.Increment(1);
				}
				lStatus.Text = "Sending...";
				pbStatus.Increment(1);
				// Marquee mode keeps the bar moving while the asynchronous send has no measurable
				// progress.
				pbStatus.Style = ProgressBarStyle.Marquee;
				
				if(log){
					log_sw.WriteLine(DateTime.Now.ToString() + "\tSending message to " + tTo.Text);
				}
				// Returns at once. The message is also passed as the user token so
				// smtp_SendCompleted can reach its attachments.
				smtp.SendAsync(message, message);
			
			} catch(FormatException fe){
				// Bad email address specified
				if(log){
					log_sw.WriteLine(DateTime.Now.ToString() + "\t" + fe.Message);
				}
				Console.Write(fe);
				MessageBox.Show("The specified email address is invalid. Please check the address and try again.", "Invalid email address", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
				ResetForm();
			} catch(ArgumentException ae){
				// Bad from email address
				if(log){
					log_sw.WriteLine(DateTime.Now.ToString() + "\t" + ae.Message);
				}
				Console.Write(ae);
				MessageBox.Show("The to and from addresses cannot be blank. Please check the addresses and try again.", "Blank email address error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
				ResetForm();
			}
			catch(Exception ex){
				// The file name comes from the current time with '/' and ':' replaced, and the
				// relative path places it in the current working directory.
				StreamWriter sw = new StreamWriter(DateTime.Now.ToString().Replace('/', '-').Replace(':', '_') + ".log");
				sw.Write(ex);
				sw.Close();
				sw.Dispose();
				MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + "The error that has occurred is less than optimally handled. A log file has been generated in " + Application.StartupPath + " for further debugging if necessary.", "An error has occured.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
				ResetForm();
			}
			finally{
				// Finally close the log file we've been caching to
				if(log_sw!=null){
					log_sw.Close();
					log_sw.Dispose();
					fs.Close();
					fs.Dispose();
				}
			}
		}
		
		/// <summary>
		/// Things that need to happen when the control panel receives notification that the message got sent
		/// </summary>
		private void smtp_SendCompleted(object sender, AsyncCompletedEventArgs e)
		{
			// The message came as the user token; disposing its attachments closes their files.
			((MailMessage)e.UserState).Attachments.Dispose();
			
			// Initialize log settings
			bool log = int2bool(int.Parse(configSettings["logtofile"]));
			// The same rule as in SendMessage: either the config or the command-line flag turns
			// logging on.
			if(!log)log = logtofile;
			FileStream fs = null;
			StreamWriter log_sw = null;
			// Any send error makes the exit code 1. Otherwise it keeps the 0 the field starts
			// with.
			if (e.Error != null) exitCode = 1;
			
			if(log){
				fs = new FileStream(this.logfilepath, FileMode.Append, FileAccess.Write);
				log_sw = new StreamWriter(fs);
				if (e.Error != null){
					log_sw.WriteLine(DateTime.Now.ToString() + "\t" + e.Error.Message);
				}
				else{
					log_sw.WriteLine(DateTime.Now.ToString() + "\tMessage sent successfully");
				}
			}
			
			if(!chKeepOpen.Checked){
				// Without "Keep open", control leaves through Program.ExitApplication with the
				// exit code, which lets a silent -send run report failure.
				Program.ExitApplication(exitCode);
			}else{
				// With "Keep open", the form is re-enabled and the composed fields are kept for
				// another send.
				this.ResetForm();
			}
			
			if(log_sw!=null){
				log_sw.Close();
				log_sw.Dispose();
				fs.Close();
				fs.Dispose();
			}
		}
		
		/// <summary>
		/// Re-enables the composition window and hides the status panel
		/// </summary>
		private void ResetForm()
		{
			// Undoes what bSend_Click and SendMessage changed: the disabled panel, the visible
			// overlay and the marquee bar.
			MainPanel.Enabled = true;
			pStatus.Visible = false;
			pbStatus.Style = ProgressBarStyle.Blocks;
		}
		
		/// <summary>
		/// converts a bool to an int
		/// </summary>
		private int bool2int(bool input)
		{
			if (input)
			{
				return 1;
			}
			return 0;
		}
		
		/// <summary>
		/// converts an int to a bool
		/// </summary>
		private bool int2bool(int input)
		{
			// Only 1 counts as true. A config value of "2" reads as false.
			if (input == 1)
				return true;
			return false;
		}
		
		/// <summary>
		/// Browses for a file to add to the attachments list
		/// </summary>
		private void bAddAttachment_Click(object sender, System.EventArgs e)
		{
		    OpenFileDialog ofd = new OpenFileDialog();
		    // Several files can be picked at once, and each goes through AddAttachment's duplicate
		    // check.
		    ofd.Multiselect=true;
		    ofd.Filter="All Files (*.*)|*.*";
			if(ofd.ShowDialog(this) == DialogResult.OK){
				foreach(String file in ofd.FileNames){
					AddAttachment(file);
				}
			}
		}
		
		/// <summary>
		/// Sizes up a value of bytes
		/// </summary>
		/// <returns></returns>
		private string BytesToOther(long bytes){
			// Each unit is 1024 of the previous one, rounded to one decimal. 1536 gives "1.5KB"
			// and 5000000 gives "4.8MB".
			double bytes_double = bytes;
			
			if(bytes_double<1024){
				return Math.Round(bytes_double, 1) + "B";
			}
			else if(bytes_double<1024*1024){
				return Math.Round(bytes_double/1024, 1) + "KB";
			}
			else if(bytes_double<1024*1024*1024){
				return Math.Round(bytes_double/1024/1024, 1) + "MB";
			}
			else if(bytes_double<1024L*1024*1024*1024){
				return Math.Round(bytes_double/1024/1024/1024, 1) + "GB";
			}else{
				return bytes.ToString();
			}
		}

		/// <summary>
		/// Adds a file to the attachments list
		/// </summary>
		private void AddAttachment(string filename)
		{
			// Do not add the same file more than once.
			if(!ListViewContainsFileAlready(filename, lvAttachments)){
				// FileInfo.Length needs the file to exist when it is listed.
				FileInfo fi = new FileInfo(filename);
				
				ListViewItem lvi = new ListViewItem();
				// The Tag keeps the full path, which SendMessage, the duplicate check and the
				// context menu all read.
				lvi.Tag = filename;
				// Shows the file name and its size, for example "report.pdf (1.5KB)".
				lvi.Text = String.Format("{0} ({1})", Path.GetFileName(filename), BytesToOther(fi.Length));
				lvi.ImageIndex = 0;
				lvi.ToolTipText = lvi.Tag.ToString();
				lvAttachments.Items.Add(lvi);
			}
		}
		
		/// <summary>
		/// Determine if file has already been loaded
		/// </summary>
		private bool ListViewContainsFileAlready(string filename, ListView lv){
			foreach(object o in lv.Items){
				// Exact string comparison, so the same file reached by a differently spelled path
				// counts as new.
				if(((ListViewItem)o).Tag.ToString() == filename) return true;
			}
			return false;
		}
		
		/// <summary>
		/// Handle pressing of delete key inside the attachment listview
		/// </summary>
		private void lvAttachments_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode.Equals(Keys.Delete)){
				DeleteAttachments();
			}
		}
		
		
		/// <summary>
		/// Delete selected items in the attachment listview
		/// </summary>
		private void DeleteAttachments(){
			if(lvAttachments.SelectedItems.Count>0){
				// Removes every selected item. Reached from the Delete key and the context menu.
				foreach(object o in lvAttachments.SelectedItems){
					((ListViewItem)o).Remove();
				}
			}
		}
		
		/// <summary>
		/// Send the message
		/// </summary>
		private void bSend_Click(object sender, System.EventArgs e)
		{
			// The status overlay is brought in front of MainPanel and the panel is disabled.
			// ResetForm reverses both on failure or when the form stays open.
			pStatus.BringToFront();
			pStatus.Visible = true;
			pStatus.Invalidate();
			this.MainPanel.Enabled = false;
			SendMessage();
		}
		
		/// <summary>
		/// Redraw the messages panel
		/// </summary>
		private void pStatus_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			using(Pen pen = new Pen(Brushes.Black, 2)){
				// Draws a 2-pixel black border inset by 2 pixels from each edge.
				e.Graphics.DrawRectangle(pen, 2, 2, pStatus.ClientRectangle.Width-4, pStatus.ClientRectangle.Height-4);
			}
		}
		
		#region Drag-and-drop
		/// <summary>
		/// Sets drag effect on attachments listview
		/// </summary>
		private void lvAttachments_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only file drops are accepted. Any other data shows the no-drop cursor.
			if(e.Data.GetDataPresent(DataFormats.FileDrop)){
				e.Effect = DragDropEffects.All;
			}else e.Effect = DragDropEffects.None;
		}
		
		/// <summary>
		/// Adds files from input to listview
		/// </summary>
		private void lvAttachments_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string[] path_list = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			// Dropped folders are expanded into all the files beneath them. Plain paths are added
			// directly.
			foreach(string p in path_list){
				// Yay recursion
				if(Directory.Exists(p)) AddDirectory(p);
				else AddAttachment(p);
			}
		}
		
		/// <summary>
		/// Walks a directory tree and adds all files found
		/// </summary>
		/// <param name="parent"></param>
		private void AddDirectory(string parent){
			// Subdirectories are walked before the folder's own files, so deeper files are listed
			// first.
			foreach(string dir in Directory.GetDirectories(parent)){
				AddDirectory(dir); // Recursion! Woo!
			}
			
			foreach(string file in Directory.GetFiles(parent)){
				AddAttachment(file);
			}
		}
		#endregion
		
		#region attachments context menu
		/// <summary>
		/// Show options for selected file according to whether or not one or more items is selected in the explorer
		/// </summary>
		private void lvAttachments_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			// With one item selected every menu command works. With several, only removal stays
			// enabled. With none, there is no context menu.
			switch(lvAttachments.SelectedItems.Count){
				case 0:
					lvAttachments.ContextMenu = null;
					break;
				case 1:
					lvAttachments.ContextMenu = fileRCmenu;
					mnuOpenFile.Enabled = true;
					mnuOpenParent.Enabled = true;
					break;
				default:
					lvAttachments.ContextMenu = fileRCmenu;
					mnuOpenFile.Enabled = false;
					mnuOpenParent.Enabled = false;
					break;
			}
		}
		
		/// <summary>
		/// Open selected file
		/// </summary>
		private void mnuOpenFile_Click(object sender, System.EventArgs e)
		{
			// Process.Start with a file path opens it with its associated program.
			Process.Start(lvAttachments.SelectedItems[0].Tag.ToString());
		}
		
		/// <summary>
		/// Open explorer with selected item
		/// </summary>
		private void mnuOpenParent_Click(object sender, System.EventArgs e)
		{
			string arg = lvAttachments.SelectedItems[0].Tag.ToString();
			// explorer's /select switch opens the containing folder with the file highlighted. The
			// path is quoted so spaces survive.
			Process.Start(new ProcessStartInfo(){
				FileName="explorer.exe",
				Arguments="/select,\"" + arg + "\""
			});
		}
		
		/// <summary>
		/// Remove file from attachments
		/// </summary>
		private void mnuRemoveFile_Click(object sender, System.EventArgs e)
		{
			DeleteAttachments();
		}
		#endregion
		
		/// <summary>
		/// Shared by tFrom, tTo, tSubject and tBody. Ctrl+A selects all text in whichever box
		/// raised it.
		/// </summary>
		private void tBody_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Handle select all in textbox
			if(e.KeyCode.Equals(Keys.A) && e.Control){
				// Suppressing the key stops the default handling of Ctrl+A.
				e.SuppressKeyPress = true;
				((TextBox)sender).SelectAll();
			}
		}
		
		private void lvAttachments_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Handle select all in list view
			if(e.KeyCode.Equals(Keys.A) && e.Control){
				e.SuppressKeyPress = true;
				// Ctrl+A selects every attachment, which then drives the selection-changed menu
				// logic.
				foreach(object o in lvAttachments.Items){
					((ListViewItem)o).Selected = true;
				}
			}
		}


		/// <summary>
		/// Change title and enable send button
		/// </summary>
		private void tTo_TextChanged(object sender, System.EventArgs e)
		{
			// Also wired to tFrom's TextChanged, so editing either box refreshes the title and the
			// Send button.
			this.Text = sendamessageto + " " + tTo.Text;
			
			// Any comma in To switches the title to a generic multiple-recipient text.
			if(tTo.Text.Contains(","))this.Text = sendamessageto + " multiple recipients";
			
			EnableSendButton(tTo.Text.Length, tFrom.Text.Length);
		}
		
		/// <summary>
		/// Enables and disables the send button depending if specific criteria has been met.
		/// </summary>
		/// <param name="check1">length of string we care about</param>
		/// <param name="check2">length of string we also care about</param>
		private void EnableSendButton(int check1, int check2)
		{
			// Send is enabled only while both To and From are non-empty. Their contents are not
			// checked here.
			if(check1>0 && check2>0)
				bSend.Enabled = true;
			else
				bSend.Enabled = false;
		}
		#endregion
		
		/// <summary>
		/// Pop up address book and set tag to text box so we can figure out where to place text
		/// </summary>
		private void lTo_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try{
				// Shared by lTo, lCC, lBCC and pictureBox1. A click on the picture is treated as a
				// click on lTo, so it targets tTo.
				if(sender is Label) field = (Label)sender;
				else field = lTo;
				
				// The menu opens just beyond the top-left corner of the text box the label's Tag
				// points to.
				addressBook.Show((Control)field.Tag, new Point(-1, -1));
			}catch(Exception ex){
				// There really shouldn't be an exception here, but there is, so I want to know about it.
				MessageBox.Show(ex.ToString(), "A really bad error has happened.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
			}
		}
		
		/// <summary>
		/// Loads a file of ASCII text to be appended to the body of the message
		/// </summary>
		/// <param name="filename">Text file to be loaded up</param>
		private void LoadTextFile(string filename){
			// Appends a whole file plus a newline to the end of the body. Each path is appended
			// once per session, so a repeated pick or the second argument pass does nothing.
			if(already_loaded==null)already_loaded = new List<string>();
			
			if(!already_loaded.Contains(filename)){
				using(StreamReader sr = new StreamReader(filename)){
					tBody.Text += sr.ReadToEnd();
					tBody.Text += Environment.NewLine;
					sr.Close();
				}
				already_loaded.Add(filename);
			}
		}
		
		/// <summary>
		/// If user wants to open a text file for the body, open it
		/// </summary>
		private void bOpenFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
		    if(ofd.ShowDialog(this)==DialogResult.OK){
		    	LoadTextFile(ofd.FileName);
		    }
		}
		
		/// <summary>
		/// Favorite functionality! Insert text file into body at caret
		/// </summary>
		private void bInsert_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
		    if(ofd.ShowDialog(this)==DialogResult.OK){
		    	StreamReader sr = new StreamReader(ofd.FileName);
		    	// SelectedText replaces the current selection, or inserts at the caret when
		    	// nothing is selected. This path is not recorded in already_loaded, so the same
		    	// file can be inserted repeatedly.
		    	tBody.SelectedText = sr.ReadToEnd();
		    	sr.Close();
		    	sr.Dispose();
		    }
		}

		private void lvAttachments_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
		
		private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			try{
				// Stores the window position and size as "x,y" and "w,h", the formats LoadConfig
				// parses on the next start.
				string coords = string.Format("{0},{1}", Left, Top);
				if(configSettings["location"]!=null)configSettings["location"] = coords;
				else configSettings.Add("location", coords);
				
				coords = string.Format("{0},{1}", Width, Height);
				if(configSettings["size"]!=null)configSettings["size"]=coords;
				else configSettings.Add("size", coords);
			}catch(Exception ex){
				// Fail silently
			}
			
			// Saved on every close, so runtime changes to configSettings persist even when the
			// settings dialog was never opened.
			SaveConfig(configFilename);
		}
		
		/// <summary>
		/// Caps the width of the label column so the message fields stay legible-ish.
		/// </summary>
		private void MainForm_Resize(object sender, System.EventArgs e)
		{
			// Limits the label column to 300 pixels so the input column keeps the remaining width.
			if(tableLayoutPanel1.ColumnStyles[0].Width>300){
				tableLayoutPanel1.ColumnStyles[0].Width = 300;
			}
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds designer-created items such as the image list. Disposing it
				// releases them with the form.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lFrom = new System.Windows.Forms.Label();
			this.lTo = new System.Windows.Forms.Label();
			this.lBody = new System.Windows.Forms.Label();
			this.tFrom = new System.Windows.Forms.TextBox();
			this.tTo = new System.Windows.Forms.TextBox();
			this.lvAttachments = new System.Windows.Forms.ListView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tBody = new System.Windows.Forms.TextBox();
			this.bServerSettings = new System.Windows.Forms.Button();
			this.panAttachments = new System.Windows.Forms.Panel();
			this.lAttachments = new System.Windows.Forms.Label();
			this.bAddAttachment = new System.Windows.Forms.Button();
			this.panSend = new System.Windows.Forms.Panel();
			this.chKeepOpen = new System.Windows.Forms.CheckBox();
			this.bSend = new System.Windows.Forms.Button();
			this.panFileLoadButtons = new System.Windows.Forms.Panel();
			this.bInsert = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.bOpenFile = new System.Windows.Forms.Button();
			this.lCC = new System.Windows.Forms.Label();
			this.tCC = new System.Windows.Forms.TextBox();
			this.lSubject = new System.Windows.Forms.Label();
			this.tSubject = new System.Windows.Forms.TextBox();
			this.tBCC = new System.Windows.Forms.TextBox();
			this.lBCC = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pStatus = new System.Windows.Forms.Panel();
			this.lStatus = new System.Windows.Forms.Label();
			this.pbStatus = new System.Windows.Forms.ProgressBar();
			this.MainPanel = new System.Windows.Forms.Panel();
			this.fileRCmenu = new System.Windows.Forms.ContextMenu();
			this.mnuOpenFile = new System.Windows.Forms.MenuItem();
			this.mnuOpenParent = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuRemoveFile = new System.Windows.Forms.MenuItem();
			this.tableLayoutPanel1.SuspendLayout();
			this.panAttachments.SuspendLayout();
			this.panSend.SuspendLayout();
			this.panFileLoadButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.pStatus.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.lFrom, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lTo, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lBody, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.tFrom, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.tTo, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lvAttachments, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.tBody, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.bServerSettings, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.panAttachments, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.panSend, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.panFileLoadButtons, 1, 6);
			this.tableLayoutPanel1.Controls.Add(this.lCC, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.tCC, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.lSubject, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.tSubject, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.tBCC, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.lBCC, 0, 3);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 9;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(487, 316);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// lFrom
			// 
			this.lFrom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lFrom.Location = new System.Drawing.Point(1, 0);
			this.lFrom.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.lFrom.Name = "lFrom";
			this.lFrom.Size = new System.Drawing.Size(88, 22);
			this.lFrom.TabIndex = 99;
			this.lFrom.Text = "From:";
			this.lFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lTo
			// 
			this.lTo.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lTo.Location = new System.Drawing.Point(1, 22);
			this.lTo.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.lTo.Name = "lTo";
			this.lTo.Size = new System.Drawing.Size(88, 22);
			this.lTo.TabIndex = 99;
			this.lTo.Text = "To:";
			this.lTo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lTo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lTo_MouseUp);
			// 
			// lBody
			// 
			this.lBody.AutoSize = true;
			this.lBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lBody.Location = new System.Drawing.Point(1, 149);
			this.lBody.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.lBody.Name = "lBody";
			this.lBody.Size = new System.Drawing.Size(88, 21);
			this.lBody.TabIndex = 99;
			this.lBody.Text = "Message Body:";
			this.lBody.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tFrom
			// 
			this.tFrom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tFrom.Location = new System.Drawing.Point(91, 1);
			this.tFrom.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.tFrom.Name = "tFrom";
			this.tFrom.Size = new System.Drawing.Size(395, 20);
			this.tFrom.TabIndex = 0;
			this.tFrom.TextChanged += new System.EventHandler(this.tTo_TextChanged);
			this.tFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tBody_KeyDown);
			// 
			// tTo
			// 
			this.tTo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.tTo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.tTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tTo.Location = new System.Drawing.Point(91, 23);
			this.tTo.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.tTo.Name = "tTo";
			this.tTo.Size = new System.Drawing.Size(395, 20);
			this.tTo.TabIndex = 1;
			this.tTo.TextChanged += new System.EventHandler(this.tTo_TextChanged);
			this.tTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tBody_KeyDown);
			// 
			// lvAttachments
			// 
			this.lvAttachments.AllowDrop = true;
			this.lvAttachments.Cursor = System.Windows.Forms.Cursors.Default;
			this.lvAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvAttachments.HideSelection = false;
			this.lvAttachments.Location = new System.Drawing.Point(91, 111);
			this.lvAttachments.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.lvAttachments.Name = "lvAttachments";
			this.lvAttachments.ShowItemToolTips = true;
			this.lvAttachments.Size = new System.Drawing.Size(395, 37);
			this.lvAttachments.SmallImageList = this.imageList1;
			this.lvAttachments.TabIndex = 7;
			this.lvAttachments.UseCompatibleStateImageBehavior = false;
			this.lvAttachments.View = System.Windows.Forms.View.List;
			this.lvAttachments.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvAttachments_ItemSelectionChanged);
			this.lvAttachments.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvAttachments_DragDrop);
			this.lvAttachments.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvAttachments_DragEnter);
			this.lvAttachments.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvAttachments_KeyDown);
			this.lvAttachments.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvAttachments_KeyUp);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "smallfile.png");
			// 
			// tBody
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.tBody, 2);
			this.tBody.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tBody.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tBody.Location = new System.Drawing.Point(1, 171);
			this.tBody.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.tBody.Multiline = true;
			this.tBody.Name = "tBody";
			this.tBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tBody.Size = new System.Drawing.Size(485, 123);
			this.tBody.TabIndex = 5;
			this.tBody.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tBody_KeyDown);
			// 
			// bServerSettings
			// 
			this.bServerSettings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bServerSettings.Location = new System.Drawing.Point(1, 296);
			this.bServerSettings.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.bServerSettings.Name = "bServerSettings";
			this.bServerSettings.Size = new System.Drawing.Size(88, 19);
			this.bServerSettings.TabIndex = 7;
			this.bServerSettings.Text = "Settings";
			this.bServerSettings.UseVisualStyleBackColor = true;
			this.bServerSettings.Click += new System.EventHandler(this.bServerSettings_Click);
			// 
			// panAttachments
			// 
			this.panAttachments.Controls.Add(this.lAttachments);
			this.panAttachments.Controls.Add(this.bAddAttachment);
			this.panAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panAttachments.Location = new System.Drawing.Point(1, 111);
			this.panAttachments.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.panAttachments.Name = "panAttachments";
			this.panAttachments.Size = new System.Drawing.Size(88, 37);
			this.panAttachments.TabIndex = 10;
			// 
			// lAttachments
			// 
			this.lAttachments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lAttachments.Location = new System.Drawing.Point(0, 0);
			this.lAttachments.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.lAttachments.Name = "lAttachments";
			this.lAttachments.Size = new System.Drawing.Size(88, 14);
			this.lAttachments.TabIndex = 99;
			this.lAttachments.Text = "Attachment(s):";
			this.lAttachments.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bAddAttachment
			// 
			this.bAddAttachment.AutoSize = true;
			this.bAddAttachment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.bAddAttachment.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bAddAttachment.Location = new System.Drawing.Point(0, 14);
			this.bAddAttachment.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.bAddAttachment.Name = "bAddAttachment";
			this.bAddAttachment.Size = new System.Drawing.Size(88, 23);
			this.bAddAttachment.TabIndex = 6;
			this.bAddAttachment.Text = "Add...";
			this.bAddAttachment.UseVisualStyleBackColor = true;
			this.bAddAttachment.Click += new System.EventHandler(this.bAddAttachment_Click);
			// 
			// panSend
			// 
			this.panSend.Controls.Add(this.chKeepOpen);
			this.panSend.Controls.Add(this.bSend);
			this.panSend.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panSend.Location = new System.Drawing.Point(91, 296);
			this.panSend.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.panSend.Name = "panSend";
			this.panSend.Size = new System.Drawing.Size(395, 19);
			this.panSend.TabIndex = 13;
			// 
			// chKeepOpen
			// 
			this.chKeepOpen.AutoSize = true;
			this.chKeepOpen.Dock = System.Windows.Forms.DockStyle.Right;
			this.chKeepOpen.Location = new System.Drawing.Point(211, 0);
			this.chKeepOpen.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.chKeepOpen.Name = "chKeepOpen";
			this.chKeepOpen.Size = new System.Drawing.Size(142, 19);
			this.chKeepOpen.TabIndex = 8;
			this.chKeepOpen.Text = "Keep open after sending";
			this.chKeepOpen.UseVisualStyleBackColor = true;
			// 
			// bSend
			// 
			this.bSend.AutoSize = true;
			this.bSend.Dock = System.Windows.Forms.DockStyle.Right;
			this.bSend.Enabled = false;
			this.bSend.Location = new System.Drawing.Point(353, 0);
			this.bSend.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.bSend.Name = "bSend";
			this.bSend.Size = new System.Drawing.Size(42, 19);
			this.bSend.TabIndex = 10;
			this.bSend.Text = "Send";
			this.bSend.UseVisualStyleBackColor = true;
			this.bSend.Click += new System.EventHandler(this.bSend_Click);
			// 
			// panFileLoadButtons
			// 
			this.panFileLoadButtons.Controls.Add(this.bInsert);
			this.panFileLoadButtons.Controls.Add(this.label2);
			this.panFileLoadButtons.Controls.Add(this.bOpenFile);
			this.panFileLoadButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panFileLoadButtons.Location = new System.Drawing.Point(91, 149);
			this.panFileLoadButtons.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.panFileLoadButtons.Name = "panFileLoadButtons";
			this.panFileLoadButtons.Size = new System.Drawing.Size(395, 21);
			this.panFileLoadButtons.TabIndex = 14;
			// 
			// bInsert
			// 
			this.bInsert.AutoSize = true;
			this.bInsert.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.bInsert.Dock = System.Windows.Forms.DockStyle.Left;
			this.bInsert.Location = new System.Drawing.Point(87, 0);
			this.bInsert.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.bInsert.Name = "bInsert";
			this.bInsert.Size = new System.Drawing.Size(86, 21);
			this.bInsert.TabIndex = 9;
			this.bInsert.Text = "Insert Text File";
			this.bInsert.UseVisualStyleBackColor = true;
			this.bInsert.Click += new System.EventHandler(this.bInsert_Click);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Left;
			this.label2.Location = new System.Drawing.Point(86, 0);
			this.label2.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(1, 21);
			this.label2.TabIndex = 2;
			// 
			// bOpenFile
			// 
			this.bOpenFile.AutoSize = true;
			this.bOpenFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.bOpenFile.Dock = System.Windows.Forms.DockStyle.Left;
			this.bOpenFile.Location = new System.Drawing.Point(0, 0);
			this.bOpenFile.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.bOpenFile.Name = "bOpenFile";
			this.bOpenFile.Size = new System.Drawing.Size(86, 21);
			this.bOpenFile.TabIndex = 8;
			this.bOpenFile.Text = "Open Text File";
			this.bOpenFile.UseVisualStyleBackColor = true;
			this.bOpenFile.Click += new System.EventHandler(this.bOpenFile_Click);
			// 
			// lCC
			// 
			this.lCC.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lCC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lCC.Location = new System.Drawing.Point(1, 44);
			this.lCC.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.lCC.Name = "lCC";
			this.lCC.Size = new System.Drawing.Size(88, 22);
			this.lCC.TabIndex = 100;
			this.lCC.Text = "CC:";
			this.lCC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lCC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lTo_MouseUp);
			// 
			// tCC
			// 
			this.tCC.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.tCC.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.tCC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tCC.Location = new System.Drawing.Point(91, 45);
			this.tCC.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.tCC.Name = "tCC";
			this.tCC.Size = new System.Drawing.Size(395, 20);
			this.tCC.TabIndex = 2;
			// 
			// lSubject
			// 
			this.lSubject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lSubject.Location = new System.Drawing.Point(1, 88);
			this.lSubject.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.lSubject.Name = "lSubject";
			this.lSubject.Size = new System.Drawing.Size(88, 22);
			this.lSubject.TabIndex = 99;
			this.lSubject.Text = "Subject:";
			this.lSubject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tSubject
			// 
			this.tSubject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tSubject.Location = new System.Drawing.Point(91, 89);
			this.tSubject.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.tSubject.Name = "tSubject";
			this.tSubject.Size = new System.Drawing.Size(395, 20);
			this.tSubject.TabIndex = 4;
			this.tSubject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tBody_KeyDown);
			// 
			// tBCC
			// 
			this.tBCC.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.tBCC.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.tBCC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tBCC.Location = new System.Drawing.Point(91, 67);
			this.tBCC.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.tBCC.Name = "tBCC";
			this.tBCC.Size = new System.Drawing.Size(395, 20);
			this.tBCC.TabIndex = 3;
			// 
			// lBCC
			// 
			this.lBCC.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lBCC.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lBCC.Location = new System.Drawing.Point(1, 66);
			this.lBCC.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.lBCC.Name = "lBCC";
			this.lBCC.Size = new System.Drawing.Size(88, 22);
			this.lBCC.TabIndex = 104;
			this.lBCC.Text = "BCC:";
			this.lBCC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.lBCC.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lTo_MouseUp);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = global::SMTPMailSender.Properties.Resources.emailmsg;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox1.Location = new System.Drawing.Point(3, 5);
			this.pictureBox1.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(50, 53);
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lTo_MouseUp);
			// 
			// pStatus
			// 
			this.pStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.pStatus.BackColor = System.Drawing.Color.Gainsboro;
			this.pStatus.Controls.Add(this.lStatus);
			this.pStatus.Controls.Add(this.pbStatus);
			this.pStatus.Location = new System.Drawing.Point(190, 128);
			this.pStatus.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.pStatus.Name = "pStatus";
			this.pStatus.Size = new System.Drawing.Size(108, 58);
			this.pStatus.TabIndex = 2;
			this.pStatus.Visible = false;
			this.pStatus.Paint += new System.Windows.Forms.PaintEventHandler(this.pStatus_Paint);
			// 
			// lStatus
			// 
			this.lStatus.Location = new System.Drawing.Point(5, 3);
			this.lStatus.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
			this.lStatus.Name = "lStatus";
			this.lStatus.Size = new System.Drawing.Size(97, 37);
			this.lStatus.TabIndex = 1;
			this.lStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pbStatus
			// 
			this.pbStatus.ForeColor = System.Drawing.Color.Green;
			this.pbStatus.Location = new System.Drawing.Point(6, 44);
			this.pbStatus.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.pbStatus.Name = "pbStatus";
			this.pbStatus.Size = new System.Drawing.Size(96, 9);
			this.pbStatus.TabIndex = 0;
			// 
			// MainPanel
			// 
			this.MainPanel.Controls.Add(this.pictureBox1);
			this.MainPanel.Controls.Add(this.tableLayoutPanel1);
			this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainPanel.Location = new System.Drawing.Point(0, 0);
			this.MainPanel.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.MainPanel.Name = "MainPanel";
			this.MainPanel.Size = new System.Drawing.Size(487, 316);
			this.MainPanel.TabIndex = 3;
			// 
			// fileRCmenu
			// 
			this.fileRCmenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
									this.mnuOpenFile,
									this.mnuOpenParent,
									this.menuItem1,
									this.mnuRemoveFile});
			// 
			// mnuOpenFile
			// 
			this.mnuOpenFile.Index = 0;
			this.mnuOpenFile.Text = "Open File";
			this.mnuOpenFile.Click += new System.EventHandler(this.mnuOpenFile_Click);
			// 
			// mnuOpenParent
			// 
			this.mnuOpenParent.Index = 1;
			this.mnuOpenParent.Text = "Locate File";
			this.mnuOpenParent.Click += new System.EventHandler(this.mnuOpenParent_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// mnuRemoveFile
			// 
			this.mnuRemoveFile.Index = 3;
			this.mnuRemoveFile.Text = "Remove File(s)";
			this.mnuRemoveFile.Click += new System.EventHandler(this.mnuRemoveFile_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(487, 316);
			this.Controls.Add(this.MainPanel);
			this.Controls.Add(this.pStatus);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(1, 1, 1, 1);
			this.MinimumSize = new System.Drawing.Size(306, 241);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Send a message";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Resize += new System.EventHandler(this.MainForm_Resize);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panAttachments.ResumeLayout(false);
			this.panAttachments.PerformLayout();
			this.panSend.ResumeLayout(false);
			this.panSend.PerformLayout();
			this.panFileLoadButtons.ResumeLayout(false);
			this.panFileLoadButtons.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.pStatus.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
