using System;
using System.Windows.Forms;

namespace SysaNix
{
	/// <summary>
	/// Program start, and the version and build shown in the main window's title and the About box.
	/// </summary>
	public class Module1
	{
		public static string Version = "0.94";
		public static string Build = "1";

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}
	}
}
