using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SMTPMailSender.Tests
{
	/// <summary>A message as the test SMTP server received it</summary>
	public class Received
	{
		public string From, Data, User, Password;
		public List<string> To = new List<string>();
	}
	
	/// <summary>A small SMTP server on 127.0.0.1 that keeps what it receives; AUTH LOGIN when asked</summary>
	public sealed class SmtpTestServer : IDisposable
	{
		private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		private readonly bool offerAuth;
		public readonly List<Received> Messages = new List<Received>();
		
		public SmtpTestServer(bool offerAuth = false)
		{
			this.offerAuth = offerAuth;
			listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}
		
		public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }
		
		public void Dispose() { listener.Stop(); }
		
		private void Accept()
		{
			try {
				while (true) {
					TcpClient client = listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			} catch (Exception) { }
		}
		
		private static string Decode(string b64) { return Encoding.UTF8.GetString(Convert.FromBase64String(b64)); }
		
		private void Serve(TcpClient client)
		{
			using (client) {
				NetworkStream s = client.GetStream();
				StreamReader r = new StreamReader(s, Encoding.ASCII);
				StreamWriter w = new StreamWriter(s, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
				Received m = new Received();
				w.WriteLine("220 test");
				string line;
				while ((line = r.ReadLine()) != null) {
					string cmd = line.ToUpperInvariant();
					if (cmd.StartsWith("EHLO")) w.WriteLine(offerAuth ? "250-test\r\n250 AUTH LOGIN" : "250 test");
					else if (cmd.StartsWith("AUTH LOGIN")) {
						w.WriteLine("334 VXNlcm5hbWU6");
						m.User = Decode(r.ReadLine());
						w.WriteLine("334 UGFzc3dvcmQ6");
						m.Password = Decode(r.ReadLine());
						w.WriteLine("235 ok");
					}
					else if (cmd.StartsWith("MAIL FROM:")) { m.From = line.Substring(10); w.WriteLine("250 ok"); }
					else if (cmd.StartsWith("RCPT TO:")) { m.To.Add(line.Substring(8)); w.WriteLine("250 ok"); }
					else if (cmd == "DATA") {
						w.WriteLine("354 go on");
						StringBuilder data = new StringBuilder();
						while ((line = r.ReadLine()) != null && line != ".") data.AppendLine(line);
						m.Data = data.ToString();
						lock (Messages) Messages.Add(m);
						m = new Received();
						w.WriteLine("250 ok");
					}
					else if (cmd == "QUIT") { w.WriteLine("221 bye"); break; }
					else w.WriteLine("250 ok");
				}
			}
		}
	}
	
	/// <summary>Files, the program's process, and the window's thread and dialogs for the tests</summary>
	public static class Helpers
	{
		// The build folder, not the shadow copy that the test host loads MainForm from
		public static string Exe { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SMTPMailSender.exe"); } }
		
		public static string Dir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "smtpsend-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
		
		public static string File(string dir, string name, string text)
		{
			string path = Path.Combine(dir, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			System.IO.File.WriteAllText(path, text);
			return path;
		}
		
		/// <summary>A config file pointing at 127.0.0.1:port; LoadConfig adds the keys it lacks</summary>
		public static string Config(string dir, int port, string extra = "")
		{
			return File(dir, "test.conf", "from=config@example.com\nserver=127.0.0.1\nport=" + port + "\n" + extra);
		}
		
		public static string B64(string text) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)); }
		
		/// <summary>Runs the built program under Mono as a user would and returns its exit code</summary>
		public static int RunProgram(params string[] args)
		{
			ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Exe + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
			psi.UseShellExecute = false;
			using (Process p = Process.Start(psi)) {
				bool exited = p.WaitForExit(60000);
				if (!exited) p.Kill();
				Assert.True(exited, "the program did not exit");
				return p.ExitCode;
			}
		}
		
		private static readonly BlockingCollection<Action> uiWork = new BlockingCollection<Action>();
		private static Thread uiThread;
		
		/// <summary>Runs body on the one window thread that all these tests share, as the program has one,
		/// and rethrows what it threw (Mono's WinForms hands async completions to the first such thread)</summary>
		public static void Ui(Action body)
		{
			lock (uiWork) {
				if (uiThread == null) {
					uiThread = new Thread(() => { foreach (Action a in uiWork.GetConsumingEnumerable()) a(); });
					uiThread.SetApartmentState(ApartmentState.STA);
					uiThread.IsBackground = true;
					uiThread.Start();
				}
			}
			Exception error = null;
			ManualResetEvent done = new ManualResetEvent(false);
			uiWork.Add(() => { try { body(); } catch (Exception e) { error = e; } done.Set(); });
			if (!done.WaitOne(60000)) throw new TimeoutException("the window's thread did not finish");
			if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
		}
		
		/// <summary>Once a form of type F that matches is shown (a modal dialog), act on it</summary>
		public static void When<F>(Action<F> act, Func<F, bool> match = null) where F : Form
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) => {
				F f = Application.OpenForms.OfType<F>().FirstOrDefault(x => x.Visible && (match == null || match(x)));
				if (f == null) return;
				timer.Stop();
				timer.Dispose();
				act(f);
			};
			timer.Start();
		}
		
		/// <summary>Sets what a click on the label sets in lTo_MouseUp, which then shows the address
		/// book menu, modally under Mono; the tests click its items themselves</summary>
		public static void Menu(MainForm form, Label label)
		{
			typeof(MainForm).GetField("field", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, label);
		}
		
		/// <summary>Processes window messages until done() or ten seconds pass</summary>
		public static bool Pump(Func<bool> done)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!done() && sw.ElapsedMilliseconds < 10000) { Application.DoEvents(); Thread.Sleep(20); }
			return done();
		}
		
		public static C Get<C>(object o, string field)
		{
			return (C)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}
		
		public static void Call(object o, string method, params object[] args)
		{
			o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
				.First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);
		}
	}
}
