using System;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace SysaNix.Tests
{
	/// <summary>
	/// Shows a Form1 for each test, so that Form1_Load runs, and reaches its private handlers and
	/// fields through reflection. Modal dialogs are answered from a timer. The runner's config
	/// file, which Form1 saves its settings into when it closes, is put back after every test.
	/// </summary>
	public class FormTest
	{
		protected Form1 form;
		protected string dir;
		private string configFile;
		private byte[] configData;

		[SetUp]
		public void SetUp()
		{
			configFile = Application.ExecutablePath + ".config";
			configData = File.Exists(configFile) ? File.ReadAllBytes(configFile) : null;
			dir = Path.Combine(Path.GetTempPath(), "sysanix-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			form = ShowForm();
		}

		[TearDown]
		public void TearDown()
		{
			form.Dispose();
			if (configData != null)
			{
				File.WriteAllBytes(configFile, configData);
			}
			else if (File.Exists(configFile))
			{
				File.Delete(configFile);
			}
			ConfigurationManager.RefreshSection("appSettings");
			Directory.Delete(dir, true);
		}

		public static Form1 ShowForm()
		{
			Form1 f = new Form1();
			f.Show();
			Application.DoEvents();
			return f;
		}

		/// <summary>Reads a field of the object, declared in its class or in a base class.</summary>
		public static object Get(object o, string name)
		{
			for (Type t = o.GetType(); ; t = t.BaseType)
			{
				FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (field != null)
				{
					return field.GetValue(o);
				}
			}
		}

		protected T Get<T>(string name)
		{
			return (T)Get(form, name);
		}

		protected ArrayList Photos
		{
			get { return Get<ArrayList>("photoList"); }
		}

		protected Bitmap Strip
		{
			get { return Get<Bitmap>("strip"); }
		}

		protected void Call(string name, params object[] args)
		{
			if (args.Length == 0)
			{
				args = new object[] {null, EventArgs.Empty};
			}
			typeof(Form1).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		protected void SetValue(string name, int value)
		{
			Get<NumericUpDown>(name).Value = value;
		}

		protected void Check(string name, bool value)
		{
			Get<CheckBox>(name).Checked = value;
		}

		/// <summary>Writes a picture of one colour and returns its path.</summary>
		protected string Picture(string name, int width, int height, Color color)
		{
			string path = Path.Combine(dir, name);
			Bitmap b = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(b);
			g.Clear(color);
			g.Dispose();
			b.Save(path, ImageFormat.Png);
			b.Dispose();
			return path;
		}

		/// <summary>Writes a file with a picture's name that holds no picture and returns its path.</summary>
		protected string Broken(string name)
		{
			string path = Path.Combine(dir, name);
			File.WriteAllText(path, "not a picture");
			return path;
		}

		protected DragEventArgs DragArgs(IDataObject data)
		{
			return new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
		}

		/// <summary>Drops files on the thumbnail list, as Form1's own drop handler takes them.</summary>
		protected void Drop(params string[] files)
		{
			Call("lvThumbnail_DragDrop", form.Controls, DragArgs(new DataObject(DataFormats.FileDrop, files)));
		}

		protected void Select(int index)
		{
			ListView lv = Get<ListView>("lvThumbnail");
			lv.SelectedIndices.Clear();
			lv.Items[index].Selected = true;
		}

		/// <summary>
		/// Answers the modal forms that the next handler opens, in turn, each with its action, from
		/// a timer that runs inside their modal loops.
		/// </summary>
		protected void Answer(params Action<Form>[] answers)
		{
			int next = 0;
			Form last = null;
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f != form && f != last && f.Visible && f.Modal)
					{
						last = f;
						answers[next++](f);
						if (next == answers.Length)
						{
							timer.Stop();
						}
						return;
					}
				}
			};
			timer.Start();
		}

		protected static Action<Form> Close(DialogResult result)
		{
			return delegate(Form f) { f.DialogResult = result; };
		}

		/// <summary>The common dialog (file, colour, font) behind one of Mono's dialog forms.</summary>
		protected static object Owner(Form f)
		{
			return Get(f, "owner");
		}

		/// <summary>Types a file name into Mono's file dialog, picks a filter and presses its button.</summary>
		protected static Action<Form> FileDialog(string names, int filterIndex)
		{
			return delegate(Form f)
			{
				object dlg = Owner(f);
				if (filterIndex > 0)
				{
					((ComboBox)Get(dlg, "fileTypeComboBox")).SelectedIndex = filterIndex - 1;
				}
				((ComboBox)Get(dlg, "fileNameComboBox")).Text = names;
				((Button)Get(dlg, "openSaveButton")).PerformClick();
			};
		}

		/// <summary>Sends a key down to a control, as the keyboard does, through its parents' key preview.</summary>
		protected static void Press(Control c, Keys key)
		{
			Message m = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
			typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] {m});
		}

		protected static void AssertPixel(Color expected, Bitmap b, int x, int y)
		{
			Assert.AreEqual(expected.ToArgb(), b.GetPixel(x, y).ToArgb(), "pixel ({0}, {1})", x, y);
		}
	}
}
