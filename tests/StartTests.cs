/*
 * Checks what Form1 shows at start, the About box, and the closing path, which asks for
 * confirmation while pictures are loaded and saves the settings to the executable's config file.
 * NextStart proves those settings survive: it shows a new Form1 inside a fresh application domain
 * pointed at that config file and returns the settings the new form loaded, formatted as one
 * string.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace SysaNix.Tests
{
	/// <summary>
	/// Shows a Form1 in a new application domain that reads the given config file, as the program
	/// does at its next start, and tells the settings it read.
	/// </summary>
	public class NextStart : MarshalByRefObject
	{
		public static string Read(string configFile)
		{
			AppDomainSetup setup = new AppDomainSetup();
			setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
			setup.ConfigurationFile = configFile;
			// A domain with its own ConfigurationFile reads the settings fresh from that file, as
			// a new process would, instead of using the values this domain has already loaded.
			AppDomain domain = AppDomain.CreateDomain("next start", null, setup);
			// NextStart derives from MarshalByRefObject, so this is a proxy and ReadSettings runs
			// inside the new domain; only its string result comes back.
			NextStart next = (NextStart)domain.CreateInstanceAndUnwrap(typeof(NextStart).Assembly.FullName, typeof(NextStart).FullName);
			string settings = next.ReadSettings();
			// Unloading discards the domain's form and configuration before the result is
			// compared.
			AppDomain.Unload(domain);
			return settings;
		}

		public string ReadSettings()
		{
			Form1 form = FormTest.ShowForm();
			// Gives margin, frame checkbox, whether the border width is enabled, and the rendering
			// index, separated by spaces.
			string settings = String.Format("{0} {1} {2} {3}", ((NumericUpDown)FormTest.Get(form, "tbTopBottom")).Value,
				((CheckBox)FormTest.Get(form, "cbFrame")).Checked, ((NumericUpDown)FormTest.Get(form, "tbBorderWidth")).Enabled,
				((ComboBox)FormTest.Get(form, "cbRendering")).SelectedIndex);
			form.Dispose();
			return settings;
		}
	}

	/// <summary>Start, About and close.</summary>
	[TestFixture]
	public class StartTests : FormTest
	{
		[Test]
		public void WindowOpensTitledWithTheVersion()
		{
			Assert.IsTrue(form.Visible);
			StringAssert.EndsWith(" " + Module1.Version, form.Text);
			Assert.AreEqual(0, Photos.Count);
		}

		[Test]
		public void AboutShowsVersionAndBuild()
		{
			string title = null;
			string build = null;
			Answer(delegate(Form f)
			{
				title = ((About)f).lblTitle.Text;
				build = ((About)f).lblBuild.Text;
				f.DialogResult = DialogResult.OK;
			});
			Call("toolStripButton2_Click");
			StringAssert.EndsWith(" " + Module1.Version, title);
			Assert.AreEqual("Build " + Module1.Build, build);
		}

		[Test]
		public void CloseAsksWithPicturesAndSavesSettingsReadAtTheNextStart()
		{
			Drop(Picture("a.png", 10, 10, System.Drawing.Color.Red));
			Answer(Close(DialogResult.Cancel));
			// With a picture loaded, closing asks first; Cancel must keep the form open and not
			// disposed.
			form.Close();
			Assert.IsFalse(form.IsDisposed);

			SetValue("tbTopBottom", 77);
			Check("cbFrame", true);
			Get<ComboBox>("cbRendering").SelectedIndex = 2;
			Answer(Close(DialogResult.OK));
			form.Close();
			Assert.IsTrue(form.IsDisposed);
			StringAssert.Contains("key=\"TopBottomMargin\" value=\"77\"", File.ReadAllText(Application.ExecutablePath + ".config"));

			// "True True" shows that the checked frame also enabled the border width on the next
			// start.
			Assert.AreEqual("77 True True 2", NextStart.Read(Application.ExecutablePath + ".config"));
		}

		[Test]
		public void EscapeOnTheThumbnailListClosesTheWindowAndSavesSettings()
		{
			SetValue("tbLeftRight", 33);
			Press(Get<ListView>("lvThumbnail"), Keys.Escape);
			Assert.IsTrue(form.IsDisposed);
			StringAssert.Contains("key=\"LeftRightMargin\" value=\"33\"", File.ReadAllText(Application.ExecutablePath + ".config"));
		}
	}
}
