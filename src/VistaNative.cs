/*
 * Wraps the Windows GetStringScripts call, which lists the script codes found in a string, such as
 * the Hebr and Arab codes FinishCarib looks for.
 */
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;

namespace customcldr
{
	internal class VistaNative
	{
		[DllImport("kernel32.dll", EntryPoint = "GetStringScripts", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern
			bool GetStringScripts(uint dwFlags, string lpString, int cchString, StringBuilder lpScripts, int cchScripts);

		public static string GetStringScripts(string TestString)
		{
			StringBuilder sb = new StringBuilder(200);
			// Passes flags 0 and a 200-character buffer; whatever the call wrote into the buffer
			// is returned.
			GetStringScripts(0, TestString, TestString.Length, sb, sb.Capacity);

			return sb.ToString();
		}
	}
}
