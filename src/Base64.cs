using System;
using System.Text;

namespace SMTPMailSender
{
	/// <summary>
	/// Base64 form of the username and password kept in the config file
	/// </summary>
	public static class Base64
	{
		/// <summary>
		/// Encodes the UTF-8 bytes of a string as Base64
		/// </summary>
		/// <param name="input"></param>
		public static string Encode(string input)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(input));
		}
		
		/// <summary>
		/// Decodes a Base64 string to text; an empty value decodes to an empty string
		/// </summary>
		/// <param name="input"></param>
		public static string Decode(string input)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(input));
		}
	}
}
