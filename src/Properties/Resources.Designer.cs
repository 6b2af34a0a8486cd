namespace SMTPMailSender.Properties
{
	/// <summary>
	/// Strongly typed access to the resources in Properties/Resources.resx
	/// </summary>
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;
		
		/// <summary>
		/// The ResourceManager that reads SMTPMailSender.Properties.Resources
		/// </summary>
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new global::System.Resources.ResourceManager("SMTPMailSender.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}
		
		/// <summary>
		/// The picture of the address book button at the top left of the main window
		/// </summary>
		internal static global::System.Drawing.Bitmap emailmsg
		{
			get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("emailmsg"); }
		}
	}
}
