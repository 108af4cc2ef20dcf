/*
 * Tests Form1's picture handling by calling its handlers by name and answering the dialogs they
 * open in advance. Most tests drop three 10x10 pictures, select one and then check two things
 * against each other: the order of the photoList entries and the thumbnail items, which must match
 * index for index. Other tests cover the rejection of unreadable or non-picture files, the
 * shortened caption drawn on a thumbnail, the caption dialog, and the confirmation asked before
 * clearing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NUnit.Framework;

namespace SysaNix.Tests
{
	/// <summary>Import, drop, thumbnails, captions, reordering, removal and clearing.</summary>
	[TestFixture]
	public class PictureTests : FormTest
	{
		/// <summary>
		/// Paths of the three pictures made by DropThree, in the order they were dropped.
		/// </summary>
		private string a, b, c;

		private void DropThree()
		{
			a = Picture("a.png", 10, 10, Color.Red);
			b = Picture("b.png", 10, 10, Color.Green);
			c = Picture("c.png", 10, 10, Color.Blue);
			Drop(a);
			Drop(b);
			Drop(c);
		}

		/// <summary>Checks photoList's order, and that the thumbnails stand index for index with it.</summary>
		private void AssertOrder(params string[] files)
		{
			// The thumbnail items and the photoList entries must have the same count and match
			// file for file; a move that updates only one of them fails here.
			ListView lv = Get<ListView>("lvThumbnail");
			Assert.AreEqual(files.Length, Photos.Count);
			Assert.AreEqual(files.Length, lv.Items.Count);
			for (int i = 0; i < files.Length; i++)
			{
				Assert.AreEqual(files[i], ((MyPhoto)Photos[i]).fileName);
				Assert.AreEqual(files[i], lv.Items[i].Text);
			}
		}

		private int Selected
		{
			// Index of the first selected thumbnail; this throws if nothing is selected.
			get { return Get<ListView>("lvThumbnail").SelectedIndices[0]; }
		}

		[Test]
		public void ImportTakesSeveralPicturesFromTheOpenDialog()
		{
			string first = Picture("a.png", 10, 10, Color.Red);
			string second = Picture("b.png", 12, 10, Color.Blue);
			string broken = Broken("c.png");
			// The names are quoted and space-separated as in the dialog's name box. The broken
			// file is skipped, and the two readable pictures end up as second, first, the reverse
			// of the order typed in.
			Answer(FileDialog("\"" + first + "\" \"" + broken + "\" \"" + second + "\"", 0), Close(DialogResult.OK));
			Call("toolStripButton1_Click");
			AssertOrder(second, first);
			// The status text ends with a trailing space.
			Assert.AreEqual("Pictures Loaded: 2 ", Get<ToolStripStatusLabel>("slNumPhotos").Text);
		}

		[Test]
		public void DropTakesPicturesSkipsOtherFilesAndRefusesOtherData()
		{
			DragEventArgs files = DragArgs(new DataObject(DataFormats.FileDrop, new string[] {"x.png"}));
			Call("lvThumbnail_DragEnter", null, files);
			Assert.AreEqual(DragDropEffects.Copy, files.Effect);

			string message = null;
			// Catches the message box's text and closes it, so the refused drag can be checked.
			Answer(delegate(Form f)
			{
				message = (string)Get(f, "msgbox_text");
				f.DialogResult = DialogResult.OK;
			});
			DragEventArgs text = DragArgs(new DataObject(DataFormats.Text, "words"));
			Call("lvThumbnail_DragEnter", null, text);
			Assert.AreEqual(DragDropEffects.None, text.Effect);
			Assert.AreEqual("Unsupported format", message);

			string one = Picture("a.JPG", 10, 10, Color.Red);
			string two = Picture("b.png", 10, 10, Color.Red);
			Answer(Close(DialogResult.OK));
			// The .txt file is skipped even though it holds image data, and the broken .png is
			// skipped too. The upper-case .JPG is accepted, and the order comes out reversed, as
			// with import.
			Drop(one, Picture("notes.txt", 10, 10, Color.Red), Broken("c.png"), two);
			AssertOrder(two, one);
		}

		[Test]
		public void ThumbnailIsDrawnWithItsCaptionShortened()
		{
			Drop(Picture("a.png", 200, 100, Color.Red));
			((MyPhoto)Photos[0]).text = "Holiday at the sea";
			ListView lv = Get<ListView>("lvThumbnail");
			Bitmap tile = new Bitmap(120, 120);
			Graphics g = Graphics.FromImage(tile);
			g.Clear(Color.Black);
			Call("lvThumbnail_DrawItem", lv, new DrawListViewItemEventArgs(g, lv.Items[0], new Rectangle(0, 0, 120, 120), 0, ListViewItemStates.Default));
			g.Dispose();

			// 200x100 is drawn at 96x48, from (12, 26).
			AssertPixel(Color.Red, tile, 12, 26);
			// Bottom-right corner of the drawn picture: 12+96-1 = 107 and 26+48-1 = 73.
			AssertPixel(Color.Red, tile, 107, 73);
			// One pixel left of the picture and one row below it, to show that it was not
			// stretched further.
			Assert.AreNotEqual(Color.Red.ToArgb(), tile.GetPixel(11, 50).ToArgb());
			Assert.AreNotEqual(Color.Red.ToArgb(), tile.GetPixel(60, 74).ToArgb());

			// The caption, white under the picture, is "Holiday..." and narrower than the whole text.
			int leftmost = 120, rightmost = -1;
			// Rows 95 to 119 hold the caption; any near-white pixel there counts toward the text's
			// horizontal span.
			for (int x = 0; x < 120; x++)
			{
				for (int y = 95; y < 120; y++)
				{
					Color p = tile.GetPixel(x, y);
					if (p.R > 200 && p.G > 200 && p.B > 200)
					{
						leftmost = Math.Min(leftmost, x);
						rightmost = Math.Max(rightmost, x);
					}
				}
			}
			Graphics m = Graphics.FromImage(tile);
			Font font = new Font("Arial", 9);
			float shortWidth = m.MeasureString("Holiday...", font).Width;
			float longWidth = m.MeasureString("Holiday at the sea", font).Width;
			m.Dispose();
			Assert.Greater(rightmost, leftmost);
			// The span must be narrower than the midpoint of the short and the full widths, so
			// only the shortened "Holiday..." can pass.
			Assert.Less(rightmost - leftmost, (shortWidth + longWidth) / 2);
		}

		[Test]
		public void CaptionIsSetFromTheTextDialog()
		{
			DropThree();
			Select(1);
			// Starts true so that the assertion proves the caption dialog hid the font button.
			bool fontShown = true;
			Answer(delegate(Form f)
			{
				TextInput dlg = (TextInput)f;
				fontShown = dlg.btnFont.Visible;
				dlg.tbText.Text = "Beach";
				f.DialogResult = DialogResult.OK;
			});
			Call("addTextToolStripMenuItem_Click");
			Assert.AreEqual("Beach", ((MyPhoto)Photos[1]).text);
			Assert.IsFalse(fontShown);

			string shown = null;
			Answer(delegate(Form f)
			{
				shown = ((TextInput)f).tbText.Text;
				((TextInput)f).tbText.Text = "Sea";
				f.DialogResult = DialogResult.Cancel;
			});
			// A double-click opens the same dialog already holding the caption; Cancel must leave
			// "Beach" in place even though the box was changed to "Sea".
			Call("lvThumbnail_DoubleClick");
			Assert.AreEqual("Beach", shown);
			Assert.AreEqual("Beach", ((MyPhoto)Photos[1]).text);
		}

		[Test]
		public void MoveForwardTwiceFromTheLastBringsItFirst()
		{
			DropThree();
			Select(2);
			// Each step swaps the picture with the previous one and the selection follows it:
			// index 2 goes to 1, then to 0.
			Call("moveForwardToolStripMenuItem_Click");
			AssertOrder(a, c, b);
			Assert.AreEqual(1, Selected);
			Call("moveForwardToolStripMenuItem_Click");
			AssertOrder(c, a, b);
			Assert.AreEqual(0, Selected);
		}

		[Test]
		public void MoveBackwardSwapsWithTheNext()
		{
			DropThree();
			Select(0);
			Call("moverBackwardToolStripMenuItem_Click");
			AssertOrder(b, a, c);
		}

		[Test]
		public void MoveToFrontPutsItFirst()
		{
			DropThree();
			Select(2);
			Call("moveToFrontToolStripMenuItem_Click");
			AssertOrder(c, a, b);
		}

		[Test]
		public void MoveToEndPutsItLast()
		{
			DropThree();
			Select(0);
			Call("moveToEndToolStripMenuItem_Click");
			AssertOrder(b, c, a);
		}

		[Test]
		public void RemoveAndTheDeleteKeyTakeTheSelectedPicture()
		{
			DropThree();
			Select(1);
			// The selection stays at index 1, which now holds c, so the Delete key that follows
			// removes c.
			Call("deleteToolStripMenuItem_Click");
			AssertOrder(a, c);
			Assert.AreEqual(1, Selected);

			ListView lv = Get<ListView>("lvThumbnail");
			lv.Focus();
			Press(lv, Keys.Delete);
			AssertOrder(a);
			Assert.AreEqual("Pictures Loaded: 1 ", Get<ToolStripStatusLabel>("slNumPhotos").Text);
		}

		[Test]
		public void ClearDropsAllWorkAfterTheConfirmation()
		{
			DropThree();
			// A strip is built first, so the test can check that the confirmed clear discards it.
			Call("tsbtnCreate_Click");
			// Cancelling the confirmation must keep all three pictures.
			Answer(Close(DialogResult.Cancel));
			Call("tsbtnClear_Click");
			Assert.AreEqual(3, Photos.Count);

			Answer(Close(DialogResult.OK));
			Call("tsbtnClear_Click");
			AssertOrder();
			Assert.IsNull(Strip);
		}
	}
}
