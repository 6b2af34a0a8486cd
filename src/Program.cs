using System;
using System.Windows.Forms;

namespace SMTPMailSender
{
	/// <summary>
	/// Entry point of the SMTP Mail Sender application
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Creates the main window with the command line arguments and runs it
		/// </summary>
		/// <param name="args"></param>
		[STAThread]
		public static void Main(string[] args)
		{
			Application.Run(new MainForm(args));
		}
		
		/// <summary>
		/// Ends the message loop; the process exits with exitCode once Main returns
		/// </summary>
		/// <param name="exitCode"></param>
		public static void ExitApplication(int exitCode)
		{
			Environment.ExitCode = exitCode;
			Application.Exit();
		}
	}
}
