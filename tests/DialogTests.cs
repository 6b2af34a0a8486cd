/*
 * Drives the main window's dialogs and address book menu from tests that run on the one shared
 * window thread. Each test registers a Helpers.When handler before the step that opens a modal
 * dialog, because that step blocks until the handler clicks OK or Cancel. Controls and handlers
 * are reached by reflection on their private names. The tests then check the config or address
 * book file and the main window's fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SMTPMailSender.Tests
{
	/// <summary>The dialogs and menus that the main window opens</summary>
	public class DialogTests
	{
		[Fact]
		public void SettingsOkSavesEveryFieldAndCancelSavesNothing()
		{
			Helpers.Ui(() => {
				string config = Helpers.Config(Helpers.Dir(), 2525);
				MainForm form = new MainForm(new[] { "-c", config });
				string shown = null;
				Helpers.When<ServerSettings>(d => {
					// Recorded before any edit, to show that the dialog opens with the values
					// loaded from the config.
					shown = Helpers.Get<TextBox>(d, "tServer").Text + ":" + Helpers.Get<NumericUpDown>(d, "nPort").Value;
					Helpers.Get<TextBox>(d, "tServer").Text = "mail.example.com";
					Helpers.Get<NumericUpDown>(d, "nPort").Value = 587;
					Helpers.Get<CheckBox>(d, "chRequireSSL").Checked = true;
					Helpers.Get<CheckBox>(d, "chRequireAuthentication").Checked = true;
					Helpers.Get<TextBox>(d, "tUsername").Text = "alice";
					Helpers.Get<TextBox>(d, "tPassword").Text = "s3cret";
					Helpers.Get<CheckBox>(d, "chLogToFile").Checked = true;
					Helpers.Get<CheckBox>(d, "chAdvertiseHS").Checked = true;
					Helpers.Get<Button>(d, "bOK").PerformClick();
				});
				// The language is left as it was, so no restart is asked for
				Helpers.Call(form, "bServerSettings_Click", null, EventArgs.Empty);
				
				Assert.Equal("127.0.0.1:2525", shown);
				string[] lines = File.ReadAllLines(config);
				foreach (string line in new[] { "server=mail.example.com", "port=587", "sslrequired=1", "authrequired=1",
					"username=" + Helpers.B64("alice"), "password=" + Helpers.B64("s3cret"), "logtofile=1", "adverths=1" })
					Assert.Contains(line, lines);
				// The font is left alone, so this only checks that the stored line ends with a
				// size of 8.25.
				Assert.Contains(lines, l => l.StartsWith("compfont=") && l.EndsWith("|8.25"));
				
				// Snapshot of the whole file: the Cancel pass below must leave it byte for byte
				// the same, even with the server field edited.
				string saved = File.ReadAllText(config);
				Helpers.When<ServerSettings>(d => {
					Helpers.Get<TextBox>(d, "tServer").Text = "other.example.com";
					Helpers.Get<Button>(d, "bCancel").PerformClick();
				});
				Helpers.Call(form, "bServerSettings_Click", null, EventArgs.Empty);
				Assert.Equal(saved, File.ReadAllText(config));
				form.Dispose();
			});
		}
		
		[Fact]
		public void FirstStartWithoutAConfigOpensTheSettings()
		{
			Helpers.Ui(() => {
				string config = Path.Combine(Helpers.Dir(), "new.conf");
				// Registered before the constructor, since the missing config makes the
				// constructor itself show the settings dialog modally.
				Helpers.When<ServerSettings>(d => {
					Helpers.Get<TextBox>(d, "tServer").Text = "first.example.com";
					Helpers.Get<Button>(d, "bOK").PerformClick();
				});
				MainForm form = new MainForm(new[] { "-c", config });
				// OK writes the new file at the path given with -c.
				Assert.Contains("server=first.example.com", File.ReadAllLines(config));
				form.Dispose();
			});
		}
		
		[Fact]
		public void AddressBookEditorSavesTheEntriesThatTheMenuThenAdds()
		{
			Helpers.Ui(() => {
				string dir = Helpers.Dir();
				string book = Path.Combine(dir, "book.conf");
				MainForm form = new MainForm(new[] { "-c", Helpers.Config(dir, 25), "-addbook", book });
				form.Show();
				Label lCC = Helpers.Get<Label>(form, "lCC");
				// Makes lCC the field that menu choices fill, as a click on that label would.
				Helpers.Menu(form, lCC);
				Helpers.When<AddEntry>(d => {
					foreach (string[] entry in new[] { new[] { "Alice Smith", "alice@example.com" }, new[] { "Bob Jones", "bob@example.com" } }) {
						Helpers.Get<TextBox>(d, "tName").Text = entry[0];
						Helpers.Get<TextBox>(d, "tAddress").Text = entry[1];
						Helpers.Get<Button>(d, "bAdd").PerformClick();
					}
					Helpers.Get<ListBox>(d, "lbAddresses").SelectedIndex = 0;
					Helpers.Get<Button>(d, "bRemove").PerformClick();
					Helpers.Get<Button>(d, "bOK").PerformClick();
				});
				// Item 0 opens the editor. Of the two added entries, index 0 (Alice) is removed,
				// so only Bob is saved.
				Helpers.Get<ContextMenu>(form, "addressBook").MenuItems[0].PerformClick();
				
				Assert.Equal(new[] { "Bob Jones <bob@example.com>" }, File.ReadAllLines(book));
				Assert.Contains("Bob Jones <bob@example.com>", Helpers.Get<TextBox>(form, "tTo").AutoCompleteCustomSource.Cast<string>());
				// The first book entry follows the menu's fixed items at index 3, and its text is
				// the name alone.
				MenuItem bob = Helpers.Get<ContextMenu>(form, "addressBook").MenuItems[3];
				Assert.Equal("Bob Jones", bob.Text);
				bob.PerformClick();
				// Choosing an entry puts the whole line into the field chosen by Helpers.Menu.
				Assert.Equal("Bob Jones <bob@example.com>", Helpers.Get<TextBox>(form, "tCC").Text);
				
				Helpers.When<AddEntry>(d => {
					Helpers.Get<ListBox>(d, "lbAddresses").SelectedIndex = 0;
					Helpers.Get<Button>(d, "bRemove").PerformClick();
					Helpers.Get<Button>(d, "bCancel").PerformClick();
				});
				Helpers.Get<ContextMenu>(form, "addressBook").MenuItems[0].PerformClick();
				// Removing an entry and then cancelling leaves the file as it was.
				Assert.Equal(new[] { "Bob Jones <bob@example.com>" }, File.ReadAllLines(book));
				form.Dispose();
			});
		}
		
		[Fact]
		public void SelectMultipleAddressesFillsTheClickedField()
		{
			Helpers.Ui(() => {
				string dir = Helpers.Dir();
				string book = Helpers.File(dir, "book.conf", "A One <a@example.com>\nB Two <b@example.com>\nC Three <c@example.com>\nd@example.com\n");
				MainForm form = new MainForm(new[] { "-c", Helpers.Config(dir, 25), "-addbook", book });
				form.Show();
				// An entry without a name shows its address
				Assert.Equal("d@example.com", Helpers.Get<ContextMenu>(form, "addressBook").MenuItems[6].Text);
				TextBox tCC = Helpers.Get<TextBox>(form, "tCC");
				Helpers.Menu(form, Helpers.Get<Label>(form, "lCC"));
				foreach (DialogResult answer in new[] { DialogResult.OK, DialogResult.Cancel }) {
					Helpers.When<AddMultipleAddresses>(d => {
						CheckedListBox list = Helpers.Get<CheckedListBox>(d, "clbAddresses");
						list.SetItemChecked(answer == DialogResult.OK ? 0 : 1, true);
						list.SetItemChecked(2, true);
						Helpers.Get<Button>(d, answer == DialogResult.OK ? "bOK" : "bCancel").PerformClick();
					});
					Helpers.Get<ContextMenu>(form, "addressBook").MenuItems[1].PerformClick();
					Assert.Equal("A One <a@example.com>, C Three <c@example.com>", tCC.Text);
				}
				form.Dispose();
			});
		}
		
		/// <summary>
		/// Unix libc calls used to point file descriptor 1 at a file and back.
		/// </summary>
		[DllImport("libc")] private static extern int dup(int fd);
		[DllImport("libc")] private static extern int dup2(int from, int to);
		
		[Fact]
		public void LocateFileRunsTheExplorerStandInWithThePath()
		{
			string stubs = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(stubs, "stubs"))) stubs = Path.GetDirectoryName(stubs);
			Environment.SetEnvironmentVariable("PATH", Path.Combine(stubs, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
			string dir = Helpers.Dir();
			string said = Path.Combine(dir, "said.txt");
			Helpers.Ui(() => {
				// The folder name holds a space, and the assertion expects it whole in the output.
				MainForm form = new MainForm(new[] { "-c", Helpers.Config(dir, 25), "-a", Helpers.File(dir, "in folder/report.txt", "x") });
				form.Show();
				Helpers.Get<ListView>(form, "lvAttachments").Items[0].Selected = true;
				// The stand-in writes to the standard output that it inherits: point it at a file meanwhile
				int stdout = dup(1);
				using (FileStream f = new FileStream(said, FileMode.Create)) {
					dup2((int)f.SafeFileHandle.DangerousGetHandle(), 1);
					Helpers.Get<MenuItem>(form, "mnuOpenParent").PerformClick();
					// The program runs as a separate process; the second of waiting gives it time
					// to write before descriptor 1 is restored.
					Thread.Sleep(1000);
					dup2(stdout, 1);
				}
				form.Dispose();
			});
			// Checked after Ui returns, outside the window thread, once the file is closed.
			Assert.Equal("explorer.exe: would open folder " + Path.Combine(dir, "in folder") + " and select report.txt there", File.ReadAllText(said).Trim());
		}
	}
}
