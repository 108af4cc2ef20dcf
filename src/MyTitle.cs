using System;
using System.Drawing;

namespace SysaNix
{
	/// <summary>
	/// The strip's title or subtitle. Text, font and stringformat stay null until the user sets them.
	/// </summary>
	public class MyTitle
	{
		public string text;
		public Font font;
		public Color color = Color.Black;
		public int spacingAfter;
		public StringFormat stringformat;
	}
}
