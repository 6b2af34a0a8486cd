/*
 * Builds MainForm from argument arrays shaped like the program's command line and runs each test
 * on the UI thread through Helpers.Ui. Controls are reached by name through Helpers.Get, and
 * private event handlers are called directly through Helpers.Call. Each test writes its own config
 * with Helpers.Config into a directory from Helpers.Dir, giving a port and optional extra lines.
 * Tests that send start an SmtpTestServer and read its Messages only after the UI work has
 * returned. config.conf and hide.txt are read from Application.StartupPath rather than a test
 * directory, so the tests that write them delete them in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SMTPMailSender.Tests
{
	/// <summary>The main window, created as Program.Main creates it</summary>
	public class MainFormTests
	{
		[Fact]
		public void WindowOpensWithItsResourcesAndKeepsItsPlace()
		{
			Helpers.Ui(() => {
				string dir = Helpers.Dir();
				// The extra lines set the window position and size; port 25 is only written into
				// the config, because this test sends nothing.
				string config = Helpers.Config(dir, 25, "location=40,30\nsize=500,350\n");
				MainForm form = new MainForm(new[] { "-c", config, "-a", Helpers.File(dir, "report.txt", "attached text") });
				form.Show();
				
				Assert.NotNull(form.Icon);
				Assert.NotNull(Helpers.Get<PictureBox>(form, "pictureBox1").BackgroundImage);
				ListView list = Helpers.Get<ListView>(form, "lvAttachments");
				Assert.Equal(1, list.SmallImageList.Images.Count);
				// "attached text" is 13 ASCII characters, so the item shows the file name followed
				// by its size in bytes: 13B.
				Assert.Equal("report.txt (13B)", list.Items[0].Text);
				Assert.Equal(new Point(40, 30), form.Location);
				
				// Moving the window after it has opened and then closing it must rewrite the
				// location line, which is why the config is read only after Close.
				form.Location = new Point(60, 70);
				form.Close();
				Assert.Contains("location=60,70", File.ReadAllLines(config));
			});
		}
		
		[Fact]
		public void SendFromTheWindowStaysOpenWhenAsked()
		{
			using (SmtpTestServer smtp = new SmtpTestServer()) {
				Helpers.Ui(() => {
					MainForm form = new MainForm(new[] { "-c", Helpers.Config(Helpers.Dir(), smtp.Port) });
					form.Show();
					Helpers.Get<TextBox>(form, "tTo").Text = "to@example.com";
					Helpers.Get<TextBox>(form, "tCC").Text = "cc@example.com";
					Helpers.Get<TextBox>(form, "tBCC").Text = "bcc@example.com";
					Helpers.Get<TextBox>(form, "tSubject").Text = "From the window";
					Helpers.Get<CheckBox>(form, "chKeepOpen").Checked = true;
					Panel panel = Helpers.Get<Panel>(form, "MainPanel");
					
					// The panel is disabled as soon as the send starts; Helpers.Pump returns true
					// once its condition holds, which here means the send has finished and the
					// panel is enabled again.
					Helpers.Get<Button>(form, "bSend").PerformClick();
					
					Assert.False(panel.Enabled);
					Assert.True(Helpers.Pump(() => panel.Enabled), "the window was not enabled again");
					Assert.True(form.Visible);
					form.Dispose();
				});
				// Messages is read after Helpers.Ui returns. All three addresses are envelope
				// recipients, sorted so their order does not matter, yet the BCC address must not
				// appear anywhere in the message data.
				Received m = smtp.Messages.Single();
				Assert.Equal(new[] { "<bcc@example.com>", "<cc@example.com>", "<to@example.com>" }, m.To.OrderBy(t => t));
				Assert.Contains("Subject: From the window", m.Data);
				Assert.DoesNotContain("bcc@example.com", m.Data);
			}
		}
		
		[Fact]
		public void BadAddressesAndAMissingAttachmentShowTheirMessagesAndNothingIsSent()
		{
			using (SmtpTestServer smtp = new SmtpTestServer()) {
				Helpers.Ui(() => {
					string dir = Helpers.Dir();
					MainForm form = new MainForm(new[] { "-c", Helpers.Config(dir, smtp.Port), "-a", Helpers.File(dir, "gone.txt", "gone") });
					form.Show();
					File.Delete(Path.Combine(dir, "gone.txt"));
					// Each case gives the From text, the To text and the expected dialog caption;
					// in the last case both addresses are valid, so only the deleted attachment is
					// left to fail.
					foreach (string[] c in new[] {
						new[] { "me@example.com", "not an address", "Invalid email address" },
						new[] { "", "to@example.com", "Blank email address error" },
						new[] { "me@example.com", "to@example.com", "An error has occured." } }) {
						Helpers.Get<TextBox>(form, "tFrom").Text = c[0];
						Helpers.Get<TextBox>(form, "tTo").Text = c[1];
						string shown = null;
						// Any form other than the main window has its caption recorded and is then
						// closed, so the handler call below can return.
						Helpers.When<Form>(box => { shown = box.Text; box.Close(); }, box => box != form);
						
						Helpers.Call(form, "bSend_Click", null, EventArgs.Empty);
						
						Assert.Equal(c[2], shown);
						// After each error the panel must be enabled again, or the next case could
						// not run.
						Assert.True(Helpers.Get<Panel>(form, "MainPanel").Enabled);
					}
					form.Dispose();
				});
				// Not one of the three attempts may reach the server.
				Assert.Empty(smtp.Messages);
			}
		}
		
		[Fact]
		public void MailtoLinkFillsTheForm()
		{
			Helpers.Ui(() => {
				// -compose takes no other option, so the default config beside the program is read
				string config = Path.Combine(Application.StartupPath, "config.conf");
				File.WriteAllText(config, "from=me@example.com\n");
				try {
					// %20 decodes to a space; the cc and bcc query parameters fill their own
					// fields, while the address before the question mark fills tTo.
					MainForm form = new MainForm(new[] { "-compose", "mailto:to@example.com?subject=Hello%20there&body=Line%20one&cc=cc@example.com&bcc=bcc@example.com" });
					Assert.Equal("to@example.com", Helpers.Get<TextBox>(form, "tTo").Text);
					Assert.Equal("Hello there", Helpers.Get<TextBox>(form, "tSubject").Text);
					Assert.Equal("Line one", Helpers.Get<TextBox>(form, "tBody").Text);
					Assert.Equal("cc@example.com", Helpers.Get<TextBox>(form, "tCC").Text);
					Assert.Equal("bcc@example.com", Helpers.Get<TextBox>(form, "tBCC").Text);
					form.Dispose();
				} finally {
					File.Delete(config);
				}
			});
		}
		
		[Fact]
		public void LanguageFileTranslatesTextsInOrderAndTheTitle()
		{
			Helpers.Ui(() => {
				string dir = Helpers.Dir();
				// Lines starting with # and blank lines are skipped, and keys may hold spaces and
				// a plus sign. Translations apply in file order: Settings becomes Optionen, and
				// the later Optionen line turns that into Einstellungen, which is what the button
				// shows.
				string lang = Helpers.File(dir, "de.txt", "# comment\nFrom:=Absender:\n\nTo:=Empfänger + Kopie:\nSettings=Optionen\nOptionen=Einstellungen\nSend a message=Nachricht an\n");
				MainForm form = new MainForm(new[] { "-c", Helpers.Config(dir, 25, "lang=" + lang + "\n") });
				
				Assert.Equal("Absender:", Helpers.Get<Label>(form, "lFrom").Text);
				Assert.Equal("Empfänger + Kopie:", Helpers.Get<Label>(form, "lTo").Text);
				Assert.Equal("Einstellungen", Helpers.Get<Button>(form, "bServerSettings").Text);
				Helpers.Get<TextBox>(form, "tTo").Text = "a@example.com";
				// The title is the translated prefix followed by the single recipient; for a
				// comma-separated list the expected suffix stays untranslated.
				Assert.Equal("Nachricht an a@example.com", form.Text);
				Helpers.Get<TextBox>(form, "tTo").Text = "a@example.com, b@example.com";
				Assert.Equal("Nachricht an multiple recipients", form.Text);
				form.Dispose();
			});
		}
		
		[Fact]
		public void HideTxtHidesTheNamedControls()
		{
			Helpers.Ui(() => {
				string hide = Path.Combine(Application.StartupPath, "hide.txt");
				// The comment line and the blank line name no control; bOpenFile, which is not
				// listed, is checked to stay visible.
				File.WriteAllText(hide, "# not a name\n\nbInsert\nlBCC\n");
				try {
					MainForm form = new MainForm(new[] { "-c", Helpers.Config(Helpers.Dir(), 25) });
					form.Show();
					Assert.False(Helpers.Get<Button>(form, "bInsert").Visible);
					Assert.False(Helpers.Get<Label>(form, "lBCC").Visible);
					Assert.True(Helpers.Get<Button>(form, "bOpenFile").Visible);
					form.Dispose();
				} finally {
					File.Delete(hide);
				}
			});
		}
		
		[Fact]
		public void BodyFileIsAppendedOnceThoughTheArgumentsAreReadTwice()
		{
			Helpers.Ui(() => {
				string dir = Helpers.Dir();
				MainForm form = new MainForm(new[] { "-c", Helpers.Config(dir, 25), "-b", Helpers.File(dir, "body.txt", "From a file") });
				// The expected text holds the file content once, followed by a line break, so a
				// second copy would fail the test.
				Assert.Equal("From a file" + Environment.NewLine, Helpers.Get<TextBox>(form, "tBody").Text);
				form.Dispose();
			});
		}
		
		[Fact]
		public void AttachmentsAreAddedOnceFromFoldersSelectedAllAndDeleted()
		{
			Helpers.Ui(() => {
				string dir = Helpers.Dir();
				string a = Helpers.File(dir, "a.txt", "a");
				Helpers.File(dir, "folder/sub/b.txt", "b");
				// The same file given twice yields a single item.
				MainForm form = new MainForm(new[] { "-c", Helpers.Config(dir, 25), "-a", a, "-a", a });
				form.Show();
				ListView list = Helpers.Get<ListView>(form, "lvAttachments");
				Assert.Equal(1, list.Items.Count);
				
				// Dropping a folder adds files from its subfolders, here b.txt from folder/sub,
				// while a.txt is already listed and is not added again.
				IDataObject drop = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(dir, "folder"), a });
				Helpers.Call(form, "lvAttachments_DragDrop", list, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
				Assert.Equal(new[] { "a.txt (1B)", "b.txt (1B)" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
				
				// Ctrl+A selects every item; with both selected, the test expects mnuOpenParent to
				// be disabled.
				Helpers.Call(form, "lvAttachments_KeyDown", list, new KeyEventArgs(Keys.A | Keys.Control));
				Assert.Equal(2, list.SelectedItems.Count);
				Assert.False(Helpers.Get<MenuItem>(form, "mnuOpenParent").Enabled);
				// Releasing Delete removes all selected items.
				Helpers.Call(form, "lvAttachments_KeyUp", list, new KeyEventArgs(Keys.Delete));
				Assert.Equal(0, list.Items.Count);
				form.Dispose();
			});
		}
	}
}
