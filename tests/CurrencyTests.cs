/*
 * Checks the settings screen's Add and Update buttons against the CurrencyConvertor server
 * program, which the CurrencyServer fixture starts once for this test class and stops after its
 * last test. Each test opens Form3 with the shipped data files and answers the message box that
 * the clicked button opens. The server must be listening before the first click, because a refused
 * connection gives a different message, as Form3Tests checks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace quaveLor.Tests
{
	/// <summary>
	/// Runs the CurrencyConvertor stand-in on the loopback port that the tests' own config points
	/// CurrencyConvertor at.
	/// </summary>
	public sealed class CurrencyServer : IDisposable
	{
		private readonly Process server;

		public CurrencyServer()
		{
			// The port comes from the proxy's own Url, so the server listens exactly where the
			// tests' config sends ConversionRate calls; a URL with no port gives 80.
			int port = new Uri(new quaveLor.net.webservicex.www1.CurrencyConvertor().Url).Port;
			string exe = Path.Combine(Path.GetDirectoryName(typeof(CurrencyServer).Assembly.Location), "CurrencyConvertor.exe");
			server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true });
			// Blocks until the server prints its first line, which it writes only after the
			// listener has started, so no test connects too early.
			server.StandardOutput.ReadLine();
		}

		public void Dispose()
		{
			// Waiting after Kill makes sure the process has ended and its port is released before
			// the next fixture starts.
			server.Kill();
			server.WaitForExit();
		}
	}

	public class CurrencyTests : FormTest, IClassFixture<CurrencyServer>
	{
		[Fact]
		public void AddFetchesTheRateAndShowsTheNewRow()
		{
			Form3 form = Show<Form3>();
			Get<ComboBox>(form, "comboBox1").SelectedItem = "AUD";

			// buttonEx8 is Add: it asks the server for the euro-to-AUD rate and appends a row.
			Assert.Equal("1 Euro Equals 1.76 AUD\nItem Added Successfully", Answer(() => Click(form, "buttonEx8")));
			ListView list = Get<ListView>(form, "listView1");
			Assert.Equal("AUD 1.76", Rows(form).Last());
			// The new row is the sixth, index 5, and it must be scrolled into view.
			Assert.True(list.ClientRectangle.IntersectsWith(list.Items[5].Bounds));
		}

		[Fact]
		public void AddRefusesACodeAlreadyListed()
		{
			Form3 form = Show<Form3>();
			Get<ComboBox>(form, "comboBox1").SelectedItem = "USD";

			Assert.Equal("USD Already Exists", Answer(() => Click(form, "buttonEx8")));
			Assert.Equal(5, Rows(form).Length);
		}

		[Fact]
		public void UpdateReplacesEveryRateAndSaveKeepsThem()
		{
			Form3 form = Show<Form3>();
			foreach (ListViewItem item in Get<ListView>(form, "listView1").Items)
				item.SubItems[1].Text = "0";

			// buttonEx10 is Update. Every rate is zeroed first, so matching ShippedRows after the
			// save and reopen proves that each row was fetched again from the server.
			Assert.Equal("5 Items Were Updated Successfully", Answer(() => Click(form, "buttonEx10")));
			Click(form, "buttonEx4");
			form.Close();
			Assert.Equal(ShippedRows, Rows(Show<Form3>()));
		}
	}
}
