using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace quaveLor.Tests
{
	/// <summary>
	/// Shows the forms under the test display as the program does, reads their controls, and
	/// closes the message boxes and dialogs that their handlers open. Each test gets back the
	/// data files beside quaveLor.exe as it found them, and its forms are closed.
	/// </summary>
	public abstract class FormTest : IDisposable
	{
		protected static readonly string AppDir = Path.GetDirectoryName(typeof(Form2).Assembly.Location);
		private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

		protected FormTest()
		{
			foreach (string file in Directory.GetFiles(AppDir, "*.xml"))
				files[file] = File.ReadAllBytes(file);
		}

		public void Dispose()
		{
			try
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					form.Close();
			}
			finally
			{
				foreach (KeyValuePair<string, byte[]> file in files)
					File.WriteAllBytes(file.Key, file.Value);
			}
		}

		// A message box that showing the form opens fails the test instead of waiting forever,
		// and so does an exception that the form's handlers leave to the message loop.
		protected static T Show<T>() where T : Form, new()
		{
			T form = new T();
			Exception error = null;
			System.Threading.ThreadExceptionEventHandler caught = (sender, e) => error = e.Exception;
			Application.ThreadException += caught;
			try
			{
				Assert.Null(Answer(() => form.Show()));
				Application.DoEvents();
			}
			finally
			{
				Application.ThreadException -= caught;
			}
			Assert.Null(error);
			return form;
		}

		protected static T Get<T>(Form form, string field)
		{
			return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		// The rows of the settings screen's list with the data files that ship in src/.
		protected static readonly string[] ShippedRows = { "EUR 1", "USD 1.165", "GBP 0.87", "JPY 181", "CHF 0.93" };

		// The settings screen's currency list, a "code rate" string a row.
		protected static string[] Rows(Form3 form)
		{
			return Get<ListView>(form, "listView1").Items.Cast<ListViewItem>()
				.Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
		}

		protected static void Click(Form form, string button)
		{
			Get<Button>(form, button).PerformClick();
		}

		/// <summary>
		/// Runs the action and presses the named button of the modal window that it opens.
		/// Returns the message box's text, or null for a dialog.
		/// </summary>
		protected static string Answer(Action action, string button = "OK")
		{
			string text = null;
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (modal == null)
					return;
				timer.Stop();
				FieldInfo message = modal.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
				if (message != null)
					text = (string)message.GetValue(modal);
				Find(modal, button).PerformClick();
			};
			timer.Start();
			action();
			timer.Stop();
			return text;
		}

		private static Button Find(Control parent, string text)
		{
			foreach (Control control in parent.Controls)
			{
				Button found = control is Button && control.Text == text ? (Button)control : Find(control, text);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
