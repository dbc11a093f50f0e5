/*
 * Checks the settings screen, Form3, against the data files beside the program: sets.xml for the
 * five colours, Rates.xml and Units.xml for the currency list, and ALLCOUNTRIES.xml for the code
 * and name choices. Tests reach the private controls by name and answer the form's message boxes
 * and colour dialogs with Answer. This class starts no CurrencyConvertor server, so Add is
 * expected to meet a refused connection. Saving rewrites the data files, which the base class puts
 * back after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using quaveLor.net.webservicex.www1;
using Xunit;

namespace quaveLor.Tests
{
	public class Form3Tests : FormTest
	{
		// Each colour button with the dialog it opens, in the order of sets.xml.
		private static readonly string[,] Colours = {
			{ "buttonEx1", "colorDialog1" }, { "buttonEx2", "colorDialog2" }, { "buttonEx3", "colorDialog3" },
			{ "buttonEx6", "colorDialog4" }, { "buttonEx7", "colorDialog5" } };

		/// <summary>
		/// Reads the ARGB value of the five colour buttons, in the order of Colours.
		/// </summary>
		private static int[] ButtonColours(Form3 form)
		{
			return Enumerable.Range(0, 5).Select(i => Get<Button>(form, Colours[i, 0]).BackColor.ToArgb()).ToArray();
		}

		[Fact]
		public void OpensWithColoursRatesAndCurrencies()
		{
			// Colours are stored as signed ARGB integers. Five distinct values show that each
			// element reaches its own button.
			File.WriteAllText(Path.Combine(AppDir, "sets.xml"), "<sets><backcolor>-1</backcolor><controlcolor1>-2</controlcolor1>"
				+ "<controlcolor2>-3</controlcolor2><forecolor1>-4</forecolor1><forecolor2>-5</forecolor2></sets>");
			Form3 form = Show<Form3>();

			Assert.Equal(new[] { -1, -2, -3, -4, -5 }, ButtonColours(form));
			Assert.Equal(ShippedRows, Rows(form));
			ComboBox codes = Get<ComboBox>(form, "comboBox1");
			ComboBox names = Get<ComboBox>(form, "comboBox2");
			// The code combo lists every Currency name in ordinal order. The name combo has one
			// entry per code at the same index, which is why EUR's index finds Euro.
			string[] currencies = Enum.GetNames(typeof(Currency)).OrderBy(c => c, StringComparer.Ordinal).ToArray();
			Assert.Equal(currencies, codes.Items.Cast<string>());
			Assert.Equal(currencies.Length, names.Items.Count);
			Assert.Equal("Euro", names.Items[codes.Items.IndexOf("EUR")]);
		}

		[Fact]
		public void OpensWithRatesBeforeColoursWereEverSaved()
		{
			File.Delete(Path.Combine(AppDir, "sets.xml"));

			Assert.Equal(ShippedRows, Rows(Show<Form3>()));
		}

		[Fact]
		public void MissingCurrencyFileIsReportedAndSaveCannotOverwriteTheOthers()
		{
			// The form is built directly rather than through Show, because Show fails on any
			// message box and this test expects "File Error" on open. Save must then leave
			// Rates.xml and Units.xml unchanged, byte for byte.
			File.Delete(Path.Combine(AppDir, "ALLCOUNTRIES.xml"));
			byte[] rates = File.ReadAllBytes(Path.Combine(AppDir, "Rates.xml"));
			byte[] units = File.ReadAllBytes(Path.Combine(AppDir, "Units.xml"));
			Form3 form = new Form3();

			Assert.Equal("File Error", Answer(() => form.Show()));
			Click(form, "buttonEx4");
			Assert.Equal(rates, File.ReadAllBytes(Path.Combine(AppDir, "Rates.xml")));
			Assert.Equal(units, File.ReadAllBytes(Path.Combine(AppDir, "Units.xml")));
		}

		[Fact]
		public void CodeAndNameChoicesFollowEachOther()
		{
			Form3 form = Show<Form3>();
			ComboBox codes = Get<ComboBox>(form, "comboBox1");
			ComboBox names = Get<ComboBox>(form, "comboBox2");

			codes.SelectedItem = "USD";
			Assert.Equal("US Dollar", names.SelectedItem);
			names.SelectedItem = "Japanese Yen";
			Assert.Equal("JPY", codes.SelectedItem);
		}

		[Fact]
		public void ColourButtonsTakeTheDialogColourOnOkOnly()
		{
			Form3 form = Show<Form3>();
			int[] before = ButtonColours(form);
			Get<ColorDialog>(form, "colorDialog1").Color = System.Drawing.Color.Red;
			// The dialog's colour is preset to red, but Cancel must leave every button unchanged.
			Answer(() => Click(form, "buttonEx1"), "Cancel");
			Assert.Equal(before, ButtonColours(form));

			for (int i = 0; i < 5; i++)
			{
				// Each dialog gets a distinct red of 0, 10, 20, 30 or 40, and Answer presses OK,
				// so each button must take its own dialog's colour.
				Get<ColorDialog>(form, Colours[i, 1]).Color = System.Drawing.Color.FromArgb(255, 10 * i, 0, 0);
				Answer(() => Click(form, Colours[i, 0]));
			}
			Assert.Equal(Enumerable.Range(0, 5).Select(i => System.Drawing.Color.FromArgb(255, 10 * i, 0, 0).ToArgb()), ButtonColours(form));
		}

		[Fact]
		public void RemoveDeletesTheFocusedRowOrSaysNoneIsSelected()
		{
			Form3 form = Show<Form3>();
			// buttonEx9 is Remove. It removes the focused row, not a selected one, so focusing
			// index 1 removes USD 1.165.
			Assert.Equal("No Item Selected", Answer(() => Click(form, "buttonEx9")));
			Assert.Equal(5, Rows(form).Length);

			Get<ListView>(form, "listView1").Items[1].Focused = true;
			Click(form, "buttonEx9");
			Assert.Equal(new[] { "EUR 1", "GBP 0.87", "JPY 181", "CHF 0.93" }, Rows(form));
		}

		[Fact]
		public void SaveKeepsColoursAndListForTheNextOpen()
		{
			Form3 form = Show<Form3>();
			Get<ColorDialog>(form, "colorDialog1").Color = System.Drawing.Color.Red;
			Answer(() => Click(form, "buttonEx1"));
			Get<ListView>(form, "listView1").Items[2].Focused = true;
			// Index 2 is GBP 0.87, so the reopened list must show the four other shipped rows.
			Click(form, "buttonEx9");
			int[] colours = ButtonColours(form);
			Click(form, "buttonEx4");
			form.Close();

			Form3 again = Show<Form3>();
			Assert.Equal(colours, ButtonColours(again));
			Assert.Equal(new[] { "EUR 1", "USD 1.165", "JPY 181", "CHF 0.93" }, Rows(again));
			// Saving the settings must still leave the category picker with all seven categories.
			Assert.Equal(7, Get<ListView>(Show<Form2>(), "listView1").Items.Count);
		}

		[Fact]
		public void AddWithTheServerDownSaysSoAndKeepsTheList()
		{
			Form3 form = Show<Form3>();
			Get<ComboBox>(form, "comboBox1").SelectedItem = "AUD";

			// Answer returns the text of the message box that Add opens when it cannot reach the
			// server.
			Assert.Equal("Unable to Establish Connection to the Server", Answer(() => Click(form, "buttonEx8")));
			Assert.Equal(5, Rows(form).Length);
		}

		[Fact]
		public void CloseClosesTheScreen()
		{
			Form3 form = Show<Form3>();
			// buttonEx5 is Close, and closing disposes the form.
			Click(form, "buttonEx5");
			Assert.True(form.IsDisposed);
		}
	}
}
