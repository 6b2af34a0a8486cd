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
			T.Ui(() => {
				string dir = T.Dir();
				string config = T.Config(dir, 25, "location=40,30\nsize=500,350\n");
				MainForm form = new MainForm(new[] { "-c", config, "-a", T.File(dir, "report.txt", "attached text") });
				form.Show();
				
				Assert.NotNull(form.Icon);
				Assert.NotNull(T.Get<PictureBox>(form, "pictureBox1").BackgroundImage);
				ListView list = T.Get<ListView>(form, "lvAttachments");
				Assert.Equal(1, list.SmallImageList.Images.Count);
				Assert.Equal("report.txt (13B)", list.Items[0].Text);
				Assert.Equal(new Point(40, 30), form.Location);
				
				form.Location = new Point(60, 70);
				form.Close();
				Assert.Contains("location=60,70", File.ReadAllLines(config));
			});
		}
		
		[Fact]
		public void SendFromTheWindowStaysOpenWhenAsked()
		{
			using (SmtpTestServer smtp = new SmtpTestServer()) {
				T.Ui(() => {
					MainForm form = new MainForm(new[] { "-c", T.Config(T.Dir(), smtp.Port) });
					form.Show();
					T.Get<TextBox>(form, "tTo").Text = "to@example.com";
					T.Get<TextBox>(form, "tCC").Text = "cc@example.com";
					T.Get<TextBox>(form, "tBCC").Text = "bcc@example.com";
					T.Get<TextBox>(form, "tSubject").Text = "From the window";
					T.Get<CheckBox>(form, "chKeepOpen").Checked = true;
					Panel panel = T.Get<Panel>(form, "MainPanel");
					
					T.Get<Button>(form, "bSend").PerformClick();
					
					Assert.False(panel.Enabled);
					Assert.True(T.Pump(() => panel.Enabled), "the window was not enabled again");
					Assert.True(form.Visible);
					form.Dispose();
				});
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
				T.Ui(() => {
					string dir = T.Dir();
					MainForm form = new MainForm(new[] { "-c", T.Config(dir, smtp.Port), "-a", T.File(dir, "gone.txt", "gone") });
					form.Show();
					File.Delete(Path.Combine(dir, "gone.txt"));
					foreach (string[] c in new[] {
						new[] { "me@example.com", "not an address", "Invalid email address" },
						new[] { "", "to@example.com", "Blank email address error" },
						new[] { "me@example.com", "to@example.com", "An error has occured." } }) {
						T.Get<TextBox>(form, "tFrom").Text = c[0];
						T.Get<TextBox>(form, "tTo").Text = c[1];
						string shown = null;
						T.When<Form>(box => { shown = box.Text; box.Close(); }, box => box != form);
						
						T.Call(form, "bSend_Click", null, EventArgs.Empty);
						
						Assert.Equal(c[2], shown);
						Assert.True(T.Get<Panel>(form, "MainPanel").Enabled);
					}
					form.Dispose();
				});
				Assert.Empty(smtp.Messages);
			}
		}
		
		[Fact]
		public void MailtoLinkFillsTheForm()
		{
			T.Ui(() => {
				// -compose takes no other option, so the default config beside the program is read
				string config = Path.Combine(Application.StartupPath, "config.conf");
				File.WriteAllText(config, "from=me@example.com\n");
				try {
					MainForm form = new MainForm(new[] { "-compose", "mailto:to@example.com?subject=Hello%20there&body=Line%20one&cc=cc@example.com&bcc=bcc@example.com" });
					Assert.Equal("to@example.com", T.Get<TextBox>(form, "tTo").Text);
					Assert.Equal("Hello there", T.Get<TextBox>(form, "tSubject").Text);
					Assert.Equal("Line one", T.Get<TextBox>(form, "tBody").Text);
					Assert.Equal("cc@example.com", T.Get<TextBox>(form, "tCC").Text);
					Assert.Equal("bcc@example.com", T.Get<TextBox>(form, "tBCC").Text);
					form.Dispose();
				} finally {
					File.Delete(config);
				}
			});
		}
		
		[Fact]
		public void LanguageFileTranslatesTextsInOrderAndTheTitle()
		{
			T.Ui(() => {
				string dir = T.Dir();
				string lang = T.File(dir, "de.txt", "# comment\nFrom:=Absender:\n\nTo:=Empfänger + Kopie:\nSettings=Optionen\nOptionen=Einstellungen\nSend a message=Nachricht an\n");
				MainForm form = new MainForm(new[] { "-c", T.Config(dir, 25, "lang=" + lang + "\n") });
				
				Assert.Equal("Absender:", T.Get<Label>(form, "lFrom").Text);
				Assert.Equal("Empfänger + Kopie:", T.Get<Label>(form, "lTo").Text);
				Assert.Equal("Einstellungen", T.Get<Button>(form, "bServerSettings").Text);
				T.Get<TextBox>(form, "tTo").Text = "a@example.com";
				Assert.Equal("Nachricht an a@example.com", form.Text);
				T.Get<TextBox>(form, "tTo").Text = "a@example.com, b@example.com";
				Assert.Equal("Nachricht an multiple recipients", form.Text);
				form.Dispose();
			});
		}
		
		[Fact]
		public void HideTxtHidesTheNamedControls()
		{
			T.Ui(() => {
				string hide = Path.Combine(Application.StartupPath, "hide.txt");
				File.WriteAllText(hide, "# not a name\n\nbInsert\nlBCC\n");
				try {
					MainForm form = new MainForm(new[] { "-c", T.Config(T.Dir(), 25) });
					form.Show();
					Assert.False(T.Get<Button>(form, "bInsert").Visible);
					Assert.False(T.Get<Label>(form, "lBCC").Visible);
					Assert.True(T.Get<Button>(form, "bOpenFile").Visible);
					form.Dispose();
				} finally {
					File.Delete(hide);
				}
			});
		}
		
		[Fact]
		public void BodyFileIsAppendedOnceThoughTheArgumentsAreReadTwice()
		{
			T.Ui(() => {
				string dir = T.Dir();
				MainForm form = new MainForm(new[] { "-c", T.Config(dir, 25), "-b", T.File(dir, "body.txt", "From a file") });
				Assert.Equal("From a file" + Environment.NewLine, T.Get<TextBox>(form, "tBody").Text);
				form.Dispose();
			});
		}
		
		[Fact]
		public void AttachmentsAreAddedOnceFromFoldersSelectedAllAndDeleted()
		{
			T.Ui(() => {
				string dir = T.Dir();
				string a = T.File(dir, "a.txt", "a");
				T.File(dir, "folder/sub/b.txt", "b");
				MainForm form = new MainForm(new[] { "-c", T.Config(dir, 25), "-a", a, "-a", a });
				form.Show();
				ListView list = T.Get<ListView>(form, "lvAttachments");
				Assert.Equal(1, list.Items.Count);
				
				IDataObject drop = new DataObject(DataFormats.FileDrop, new[] { Path.Combine(dir, "folder"), a });
				T.Call(form, "lvAttachments_DragDrop", list, new DragEventArgs(drop, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
				Assert.Equal(new[] { "a.txt (1B)", "b.txt (1B)" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
				
				T.Call(form, "lvAttachments_KeyDown", list, new KeyEventArgs(Keys.A | Keys.Control));
				Assert.Equal(2, list.SelectedItems.Count);
				Assert.False(T.Get<MenuItem>(form, "mnuOpenParent").Enabled);
				T.Call(form, "lvAttachments_KeyUp", list, new KeyEventArgs(Keys.Delete));
				Assert.Equal(0, list.Items.Count);
				form.Dispose();
			});
		}
	}
}
