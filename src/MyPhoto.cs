using System;
using System.Drawing;

namespace SysaNix
{
	/// <summary>
	/// One imported picture: its file, its bitmap and its caption (null until one is given).
	/// </summary>
	public class MyPhoto
	{
		public string fileName;
		public Bitmap bitmap;
		public string text;
	}
}
