/*
 * Builds photo strips through Form1's handlers and checks their pixels against layouts worked out
 * by hand. The pictures are stacked top to bottom between top and bottom margins, with left and
 * right margins, a gap between pictures, and alignment against the widest picture. A caption goes
 * under its picture and a title above the first picture; both add their measured text height to
 * the strip. Other tests cover borders, size limiting, live preview, colour and font dialogs, and
 * saving as PNG or JPEG.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace SysaNix.Tests
{
	/// <summary>The strip: create, preview, save, title, colours and fonts.</summary>
	[TestFixture]
	public class StripTests : FormTest
	{
		/// <summary>Two pictures, red 60x20 over blue 30x40, with small margins and spacing.</summary>
		private void TwoPictures()
		{
			// Red is 60x20 and blue is 30x40. With margins of 10 and 5 and a gap of 7, the strip
			// is 60+2*5 = 70 wide and 10+20+7+40+10 = 87 high.
			Drop(Picture("red.png", 60, 20, Color.Red));
			Drop(Picture("blue.png", 30, 40, Color.Blue));
			SetValue("tbTopBottom", 10);
			SetValue("tbLeftRight", 5);
			SetValue("tbOffsetY", 7);
		}

		/// <summary>The height of text wrapped in width, measured as the strip draws it.</summary>
		private static int TextHeight(string text, Font font, int width)
		{
			// A 1x1 bitmap is used only to get a Graphics for measuring text.
			Bitmap b = new Bitmap(1, 1);
			Graphics g = Graphics.FromImage(b);
			g.TextRenderingHint = TextRenderingHint.AntiAlias;
			// Measured with antialiasing and wrapped at width, then rounded up, so it matches the
			// height the strip reserves for the text.
			int height = (int)Math.Ceiling(g.MeasureString(text, font, width, new StringFormat()).Height);
			g.Dispose();
			b.Dispose();
			return height;
		}

		/// <summary>Whether a pixel of the colour stands in the rows from top to bottom.</summary>
		private bool Shows(Color color, int top, int bottom)
		{
			// Scans rows top up to bottom-1 across the strip's full width and matches colours by
			// exact ARGB.
			for (int y = top; y < bottom; y++)
			{
				for (int x = 0; x < Strip.Width; x++)
				{
					if (Strip.GetPixel(x, y).ToArgb() == color.ToArgb())
					{
						return true;
					}
				}
			}
			return false;
		}

		[Test]
		public void CreateLaysOutPicturesWithMarginsSpacingAndAlignment()
		{
			TwoPictures();
			Get<RadioButton>("rbPictureAlignRight").Checked = true;
			Call("tsbtnCreate_Click");

			Assert.AreEqual(new Size(70, 87), Strip.Size);
			Assert.AreEqual("Size: 70x87", Get<ToolStripStatusLabel>("slStripSize").Text);
			Color white = Color.White;
			AssertPixel(white, Strip, 4, 10);
			// The red picture spans (5,10) to (64,29); (4,10) is the left margin.
			AssertPixel(Color.Red, Strip, 5, 10);
			AssertPixel(Color.Red, Strip, 64, 29);
			// Row 33 falls in the 7-pixel gap between red, which ends at row 29, and blue, which
			// starts at row 37.
			AssertPixel(white, Strip, 40, 33);
			AssertPixel(white, Strip, 34, 40);
			// Right alignment puts blue at x = 5+60-30 = 35; (34,40) just before it stays
			// background.
			AssertPixel(Color.Blue, Strip, 35, 37);
			AssertPixel(Color.Blue, Strip, 64, 76);
			// Blue's last row is 37+40-1 = 76; row 77 starts the bottom margin.
			AssertPixel(white, Strip, 64, 77);
		}

		[Test]
		public void CaptionMakesTheStripTallerInTheTextColour()
		{
			TwoPictures();
			Get<Button>("btnBackgroundColor").BackColor = Color.Black;
			Get<Button>("btnTextColor").BackColor = Color.Magenta;
			Select(0);
			Answer(delegate(Form f)
			{
				((TextInput)f).tbText.Text = "Beach";
				f.DialogResult = DialogResult.OK;
			});
			Call("lvThumbnail_DoubleClick");
			Call("tsbtnCreate_Click");

			// Measured at 60, the width of the widest picture.
			int caption = TextHeight("Beach", Get<Font>("textFont"), 60);
			// The caption starts 10 rows below red's last row, at row 40, so the strip grows by 10
			// plus the caption height.
			Assert.AreEqual(87 + 10 + caption, Strip.Height);
			Assert.IsTrue(Shows(Color.Magenta, 40, 40 + caption));
			// Blue moves down to 40 + caption + 7 = 47 + caption.
			AssertPixel(Color.Blue, Strip, 35, 47 + caption);
		}

		[Test]
		public void TitleFromTheDialogHeadsTheStrip()
		{
			TwoPictures();
			Get<Button>("btnBackgroundColor").BackColor = Color.Black;
			Answer(delegate(Form f)
			{
				TextInput dlg = (TextInput)f;
				dlg.tbText.Text = "Summer";
				dlg.rbAlignCenter.Checked = true;
				dlg.tbSpacingAfter.Value = 12;
				dlg.btnTextColor.BackColor = Color.Lime;
				f.DialogResult = DialogResult.OK;
			});
			Call("btnTitle_Click");
			MyTitle title = Get<MyTitle>("title");
			Assert.AreEqual("Summer", title.text);
			Assert.AreEqual(StringAlignment.Center, title.stringformat.Alignment);
			Assert.AreEqual(12, title.spacingAfter);

			Call("tsbtnCreate_Click");
			int height = TextHeight("Summer", Get<Font>("textFont"), 60);
			// The title adds its own height plus the 12 rows of spacing asked for in the dialog.
			Assert.AreEqual(87 + height + 12, Strip.Height);
			Assert.IsTrue(Shows(Color.Lime, 10, 10 + height));
			// The first picture now starts below the title and its spacing, instead of at row 10.
			AssertPixel(Color.Red, Strip, 5, 10 + height + 12);
		}

		[Test]
		public void BorderFramesEachPictureAtItsOffset()
		{
			Drop(Picture("red.png", 20, 20, Color.Red));
			SetValue("tbTopBottom", 10);
			SetValue("tbLeftRight", 10);
			Check("cbFrame", true);
			Get<Button>("btnBorderColor").BackColor = Color.Lime;
			SetValue("tbBorderWidth", 3);
			SetValue("tbBorderOffset", 2);
			Call("tsbtnCreate_Click");

			// The picture starts at x = 10. The 2-pixel offset leaves columns 8 and 9 as
			// background, and the 3-pixel border covers columns 5 to 7.
			AssertPixel(Color.Lime, Strip, 5, 20);
			AssertPixel(Color.Lime, Strip, 7, 20);
			AssertPixel(Color.White, Strip, 8, 20);
			AssertPixel(Color.Red, Strip, 10, 20);
			// The picture's last row is 29, the gap is rows 30 and 31, and the border covers rows
			// 32 to 34.
			AssertPixel(Color.Lime, Strip, 20, 34);
		}

		[Test]
		public void LimitSizeShrinksTheWidestPicture()
		{
			Drop(Picture("wide.png", 200, 100, Color.Red));
			Drop(Picture("small.png", 50, 50, Color.Blue));
			Check("cbLimitSize", true);
			SetValue("tbMaxSize", 100);
			Call("tsbtnCreate_Click");
			// 200x100 is scaled down to 100x50. The expected size reflects the form's starting
			// margins of 50 and gap of 40: 100+2*50 wide, and 50+50+40+50+50 high.
			Assert.AreEqual(new Size(100 + 2 * 50, 50 + 50 + 40 + 50 + 50), Strip.Size);
			// Only the strip is scaled; the loaded picture keeps its width of 200.
			Assert.AreEqual(200, ((MyPhoto)Photos[0]).bitmap.Width);
		}

		[Test]
		public void CreateWithoutPicturesBuildsNothing()
		{
			Call("tsbtnCreate_Click");
			Assert.IsNull(Strip);
			Assert.AreEqual("Size: 0x0", Get<ToolStripStatusLabel>("slStripSize").Text);
		}

		[Test]
		public void PreviewRebuildsTheStripWhenAMarginChanges()
		{
			TwoPictures();
			Assert.IsNull(Strip);
			Check("cbShowChanges", true);
			// Checking the box builds the strip at once, and each margin change rebuilds it: 10
			// more rows at the top and the bottom give 107.
			Assert.AreEqual(87, Strip.Height);
			SetValue("tbTopBottom", 20);
			Assert.AreEqual(107, Strip.Height);
		}

		[Test]
		public void ColourAndFontDialogsSetTheStripsColoursAndFont()
		{
			Answer(delegate(Form f)
			{
				((ColorDialog)Owner(f)).Color = Color.Yellow;
				f.DialogResult = DialogResult.OK;
			});
			Call("btnBackgroundColor_Click");
			Assert.AreEqual(Color.Yellow.ToArgb(), Get<Button>("btnBackgroundColor").BackColor.ToArgb());

			Answer(delegate(Form f)
			{
				((FontDialog)Owner(f)).Font = new Font("Arial", 20);
				f.DialogResult = DialogResult.OK;
			});
			Call("btnFont_Click");
			Assert.AreEqual(20, Get<Font>("textFont").Size);

			TwoPictures();
			Call("tsbtnCreate_Click");
			// The corner pixel is in the margin, so it shows the background colour chosen through
			// the dialog.
			AssertPixel(Color.Yellow, Strip, 0, 0);
		}

		[Test]
		public void SaveWritesTheStripAsPngAndJpegOrAsksForOne()
		{
			string message = null;
			Answer(delegate(Form f)
			{
				message = (string)Get(f, "msgbox_text");
				f.DialogResult = DialogResult.OK;
			});
			Call("tsbtnSave_Click");
			// With no strip built, saving only shows a message.
			StringAssert.StartsWith("Create a photo strip first", message);

			TwoPictures();
			Call("tsbtnCreate_Click");
			string png = Path.Combine(dir, "strip.png");
			ToolStripStatusLabel status = Get<ToolStripStatusLabel>("tsMessage");
			int statusThread = 0;
			status.TextChanged += delegate { statusThread = System.Threading.Thread.CurrentThread.ManagedThreadId; };
			// Filter index 2 with a .png name; the status must be set on the test's own thread.
			Answer(FileDialog(png, 2));
			Call("tsbtnSave_Click");
			Assert.AreEqual("Saved into strip.png", status.Text);
			Assert.AreEqual(System.Threading.Thread.CurrentThread.ManagedThreadId, statusThread);
			Image saved = Image.FromFile(png);
			Assert.AreEqual(Strip.Size, saved.Size);
			AssertPixel(Color.Red, (Bitmap)saved, 5, 10);

			string jpg = Path.Combine(dir, "strip.jpg");
			// Filter index 1 with a .jpg name; a second form that appears after the file dialog is
			// answered with OK.
			Answer(FileDialog(jpg, 1), Close(DialogResult.OK));
			Call("tsbtnSave_Click");
			saved = Image.FromFile(jpg);
			Assert.AreEqual(Strip.Size, saved.Size);
			Assert.AreEqual(ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
		}
	}
}
