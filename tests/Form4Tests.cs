/*
 * Checks the About screen's last-run label against the LastAccessed registry key under
 * LocalMachine. With the key deleted, the label shows a welcome, and closing the form stores a
 * TimeStamp string. The next open must show that same string. A TimeStamp found before the test is
 * put back afterwards.
 */
using Microsoft.Win32;
using System.Windows.Forms;
using Xunit;

namespace quaveLor.Tests
{
	public class Form4Tests : FormTest
	{
		private const string Key = "Software\\selrirex\\gtConv\\LastAccessed";

		[Fact]
		public void FirstRunWelcomesAndLaterRunsShowThePreviousRun()
		{
			RegistryKey found = Registry.LocalMachine.OpenSubKey(Key);
			object saved = found == null ? null : found.GetValue("TimeStamp");
			Registry.LocalMachine.DeleteSubKeyTree(Key, false);
			try
			{
				Form4 first = Show<Form4>();
				Assert.Equal("Welcome to quaveLor!", Get<Label>(first, "lblLastAccessed").Text);
				first.Close();
				string stored = (string)Registry.LocalMachine.OpenSubKey(Key).GetValue("TimeStamp");
				Assert.False(string.IsNullOrEmpty(stored));

				Assert.Equal(stored, Get<Label>(Show<Form4>(), "lblLastAccessed").Text);
			}
			finally
			{
				Registry.LocalMachine.DeleteSubKeyTree(Key);
				if (saved != null)
					Registry.LocalMachine.CreateSubKey(Key).SetValue("TimeStamp", saved);
			}
		}
	}
}
