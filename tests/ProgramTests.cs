/*
 * Runs the program with command-line arguments through Helpers.RunProgram in -send mode and checks
 * its exit code, what SmtpTestServer recorded, and the log file. Each test passes its own config
 * with -c, built by Helpers.Config with the server's port.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace SMTPMailSender.Tests
{
	/// <summary>The program run as a user runs it: mono SMTPMailSender.exe -send ...</summary>
	public class ProgramTests
	{
		[Fact]
		public void UnattendedSendGoesThroughTheConfigNamedByDashC()
		{
			using (SmtpTestServer smtp = new SmtpTestServer()) {
				string dir = Helpers.Dir();
				string attachment = Helpers.File(dir, "report.txt", "attached text");
				
				// -f sets the sender, -t the recipient, -s the subject, -b the body text and -a
				// the attachment.
				int code = Helpers.RunProgram("-send", "-c", Helpers.Config(dir, smtp.Port), "-f", "me@example.com", "-t", "you@example.com",
					"-s", "Unattended", "-b", "Hello body", "-a", attachment);
				
				Assert.Equal(0, code);
				Received m = smtp.Messages.Single();
				Assert.Equal("<me@example.com>", m.From);
				Assert.Equal("<you@example.com>", m.To.Single());
				Assert.Contains("Subject: Unattended", m.Data);
				Assert.Contains("Hello body", m.Data);
				Assert.Contains("filename=report.txt", m.Data);
				// The attachment content is matched in its Base64 form, as it appears in the
				// message data.
				Assert.Contains(Helpers.B64("attached text"), m.Data);
				// -c is read, so no default config is created beside the program
				Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(Helpers.Exe), "config.conf")));
			}
		}
		
		[Fact]
		public void StoredCredentialsAreSentWhenTheConfigRequiresAuthentication()
		{
			using (SmtpTestServer smtp = new SmtpTestServer(true)) {
				string dir = Helpers.Dir();
				// The username and password are stored Base64-encoded in the config; the server
				// must receive the decoded values, including the space.
				string config = Helpers.Config(dir, smtp.Port, "authrequired=1\nusername=" + Helpers.B64("alice") + "\npassword=" + Helpers.B64("s3cret pass") + "\n");
				
				Assert.Equal(0, Helpers.RunProgram("-send", "-c", config, "-t", "you@example.com"));
				
				Received m = smtp.Messages.Single();
				Assert.Equal("alice", m.User);
				Assert.Equal("s3cret pass", m.Password);
			}
		}
		
		[Fact]
		public void FailedSendExitsWithOneAndIsLoggedToTheLogFile()
		{
			// Port 0 lets the system pick a free port; stopping the listener at once leaves
			// nothing listening there, so the program's connection fails.
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			int port = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();
			string dir = Helpers.Dir();
			string log = Path.Combine(dir, "send.log");
			
			int code = Helpers.RunProgram("-send", "-c", Helpers.Config(dir, port), "-t", "you@example.com", "-log", "-logfile", log);
			
			Assert.Equal(1, code);
			string text = File.ReadAllText(log);
			// The connection attempt is logged before the failure, and no success line follows it.
			Assert.Contains("Connecting to 127.0.0.1:" + port, text);
			Assert.DoesNotContain("Message sent successfully", text);
			// Without logging the exit code tells the same
			Assert.Equal(1, Helpers.RunProgram("-send", "-c", Helpers.Config(dir, port), "-t", "you@example.com"));
		}
	}
}
