/*
 * Checks the category picker, Form2, through config.xml beside the program. WriteConfig sets the
 * file up before a form opens, and ReadConfig flattens it into name=value pairs in element order,
 * so the asserts also fix that order. On open, the saved selitem is selected and scrolled into
 * view. Activating a category closes the form and stores its index and text, with both combo
 * values reset to 0. Closing without a choice writes back what was loaded, and with no file the
 * form starts from Currency.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace quaveLor.Tests
{
	public class Form2Tests : FormTest
	{
		private static void WriteConfig(int selitem, int cbo1, int cbo2)
		{
			// selitemtext is always written as "x", so the expected names such as Weight for index
			// 4 show that Form2 saves the text from its own list, not the text it read.
			File.WriteAllText(Path.Combine(AppDir, "config.xml"), "<sets><selitem>" + selitem
				+ "</selitem><selitemtext>x</selitemtext><cbo1>" + cbo1 + "</cbo1><cbo2>" + cbo2 + "</cbo2></sets>");
		}

		private static string ReadConfig()
		{
			XmlDocument config = new XmlDocument();
			config.Load(Path.Combine(AppDir, "config.xml"));
			return string.Join(",", config.DocumentElement.ChildNodes.Cast<XmlNode>().Select(n => n.Name + "=" + n.InnerText));
		}

		[Fact]
		public void OpensWithCategoriesAndSavedChoiceSelectedInView()
		{
			WriteConfig(6, 0, 0);
			Form2 form = Show<Form2>();
			ListView list = Get<ListView>(form, "listView1");

			Assert.Equal(new[] { "Currency", "Length", "Area", "Volume", "Weight", "Temperature", "Speed" },
				list.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal(new[] { 6 }, list.SelectedIndices.Cast<int>());
			Assert.True(list.ClientRectangle.IntersectsWith(list.Items[6].Bounds));
		}

		[Fact]
		public void ClickOnCategoryClosesAndSavesItWithZeroedCombos()
		{
			WriteConfig(0, 3, 5);
			Form2 form = Show<Form2>();
			Get<ListView>(form, "listView1").Items[2].Selected = true;
			// listView1_ItemActivate is private, so reflection calls it directly, with the form as
			// sender, after selecting index 2.
			form.GetType().GetMethod("listView1_ItemActivate", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(form, new object[] { form, EventArgs.Empty });

			Assert.True(form.IsDisposed);
			Assert.Equal("selitem=2,selitemtext=Area,cbo1=0,cbo2=0", ReadConfig());
		}

		[Fact]
		public void ClosingWithoutClickSavesLoadedValuesAgain()
		{
			WriteConfig(4, 3, 5);
			Show<Form2>().Close();

			Assert.Equal("selitem=4,selitemtext=Weight,cbo1=3,cbo2=5", ReadConfig());
		}

		[Fact]
		public void FirstRunWithoutConfigOpensAndClosingWritesIt()
		{
			File.Delete(Path.Combine(AppDir, "config.xml"));
			Show<Form2>().Close();

			Assert.Equal("selitem=0,selitemtext=Currency,cbo1=0,cbo2=0", ReadConfig());
		}

		[Fact]
		public void ListWidthFollowsScreenOrientation()
		{
			Form2 form = Show<Form2>();
			form.Refresh();

			bool landscape = Screen.PrimaryScreen.Bounds.Width > Screen.PrimaryScreen.Bounds.Height;
			// The list is 624 wide on a landscape primary screen and 464 on a portrait one.
			Assert.Equal(landscape ? 624 : 464, Get<ListView>(form, "listView1").Width);
		}
	}
}
