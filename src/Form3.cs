/*
 * Shows a settings screen: on load it fills a code list from the three-letter fields of Currency,
 * reads five colours from sets.xml, and fills a currency/rate list and a country list from
 * Units.xml, Rates.xml and ALLCOUNTRIES.xml in the program's folder. The colour buttons edit five
 * ColorDialogs, and SAVE writes their colours back to sets.xml and rewrites Rates.xml and
 * Units.xml row for row from the list. The add and refresh buttons ask the CurrencyConvertor web
 * service for the rate from EUR to a code, which getCurrency turns into a Currency value. The two
 * combo boxes are kept on the same index, so the i-th code in sorted order is paired with country
 * row i.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using OpenNETCF.Drawing;
using OpenNETCF.Windows.Forms;
using System.Xml;
using System.Data;
using quaveLor.net.webservicex.www1;

namespace quaveLor
{
	public class Form3 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilt on every getCurrency call; maps each three-letter Currency field name to its
		/// position among those fields.
		/// </summary>
		private System.Collections.Hashtable ht; 
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx7;
		private System.Windows.Forms.Label label3;
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx6;
		private System.Windows.Forms.Label label2;
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx4;
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx5;
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx2;
		private System.Windows.Forms.Label label1;
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx1;
		private System.Windows.Forms.Label label5;
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx3;
		private OpenNETCF.Windows.Forms.ColorDialog colorDialog1;
		private OpenNETCF.Windows.Forms.ColorDialog colorDialog2;
		private OpenNETCF.Windows.Forms.ColorDialog colorDialog3;
		private OpenNETCF.Windows.Forms.ColorDialog colorDialog4;
		private OpenNETCF.Windows.Forms.ColorDialog colorDialog5;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ListView listView1;
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx8;
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx9;
		private OpenNETCF.Windows.Forms.ButtonEx buttonEx10;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBox2;
		private System.Windows.Forms.Label label4;
	
		public Form3()
		{
		
			InitializeComponent();
		}


		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(quaveLor.Form3));
this.buttonEx7 = new OpenNETCF.Windows.Forms.ButtonEx();
this.label3 = new System.Windows.Forms.Label();
this.buttonEx6 = new OpenNETCF.Windows.Forms.ButtonEx();
this.label2 = new System.Windows.Forms.Label();
this.buttonEx4 = new OpenNETCF.Windows.Forms.ButtonEx();
this.buttonEx5 = new OpenNETCF.Windows.Forms.ButtonEx();
this.buttonEx2 = new OpenNETCF.Windows.Forms.ButtonEx();
this.label1 = new System.Windows.Forms.Label();
this.buttonEx1 = new OpenNETCF.Windows.Forms.ButtonEx();
this.label5 = new System.Windows.Forms.Label();
this.buttonEx3 = new OpenNETCF.Windows.Forms.ButtonEx();
this.label4 = new System.Windows.Forms.Label();
this.colorDialog1 = new OpenNETCF.Windows.Forms.ColorDialog();
this.colorDialog2 = new OpenNETCF.Windows.Forms.ColorDialog();
this.colorDialog3 = new OpenNETCF.Windows.Forms.ColorDialog();
this.colorDialog4 = new OpenNETCF.Windows.Forms.ColorDialog();
this.colorDialog5 = new OpenNETCF.Windows.Forms.ColorDialog();
this.comboBox1 = new System.Windows.Forms.ComboBox();
this.listView1 = new System.Windows.Forms.ListView();
this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
this.buttonEx8 = new OpenNETCF.Windows.Forms.ButtonEx();
this.buttonEx9 = new OpenNETCF.Windows.Forms.ButtonEx();
this.buttonEx10 = new OpenNETCF.Windows.Forms.ButtonEx();
this.label6 = new System.Windows.Forms.Label();
this.comboBox2 = new System.Windows.Forms.ComboBox();
// 
// buttonEx7
// 
this.buttonEx7.BackColor = System.Drawing.Color.Red;
this.buttonEx7.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx7.Location = new System.Drawing.Point(384, 128);
this.buttonEx7.Size = new System.Drawing.Size(45, 45);
this.buttonEx7.Click += new System.EventHandler(this.buttonEx7_Click);
// 
// label3
// 
this.label3.Location = new System.Drawing.Point(248, 136);
this.label3.Size = new System.Drawing.Size(128, 40);
this.label3.Text = "Text";
// 
// buttonEx6
// 
this.buttonEx6.BackColor = System.Drawing.Color.Red;
this.buttonEx6.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx6.Location = new System.Drawing.Point(384, 72);
this.buttonEx6.Size = new System.Drawing.Size(45, 45);
this.buttonEx6.Click += new System.EventHandler(this.buttonEx6_Click);
// 
// label2
// 
this.label2.Location = new System.Drawing.Point(248, 80);
this.label2.Size = new System.Drawing.Size(128, 40);
this.label2.Text = "Text";
// 
// buttonEx4
// 
this.buttonEx4.BackColor = System.Drawing.Color.Chartreuse;
this.buttonEx4.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.buttonEx4.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
this.buttonEx4.ForeColor = System.Drawing.Color.White;
this.buttonEx4.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx4.Location = new System.Drawing.Point(280, 520);
this.buttonEx4.Size = new System.Drawing.Size(112, 48);
this.buttonEx4.Text = "SAVE";
this.buttonEx4.Click += new System.EventHandler(this.buttonEx4_Click);
// 
// buttonEx5
// 
this.buttonEx5.BackColor = System.Drawing.Color.Chartreuse;
this.buttonEx5.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.buttonEx5.DisabledBackColor = System.Drawing.Color.White;
this.buttonEx5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
this.buttonEx5.ForeColor = System.Drawing.Color.White;
this.buttonEx5.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx5.Location = new System.Drawing.Point(80, 520);
this.buttonEx5.Size = new System.Drawing.Size(112, 48);
this.buttonEx5.Text = "CLOSE";
this.buttonEx5.Click += new System.EventHandler(this.buttonEx5_Click);
// 
// buttonEx2
// 
this.buttonEx2.BackColor = System.Drawing.Color.Red;
this.buttonEx2.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx2.Location = new System.Drawing.Point(144, 72);
this.buttonEx2.Size = new System.Drawing.Size(45, 45);
this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
// 
// label1
// 
this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
this.label1.ForeColor = System.Drawing.Color.Black;
this.label1.Location = new System.Drawing.Point(8, 136);
this.label1.Size = new System.Drawing.Size(128, 40);
this.label1.Text = "Controls 2.";
// 
// buttonEx1
// 
this.buttonEx1.BackColor = System.Drawing.Color.Red;
this.buttonEx1.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx1.Location = new System.Drawing.Point(144, 16);
this.buttonEx1.Size = new System.Drawing.Size(45, 45);
this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
// 
// label5
// 
this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
this.label5.ForeColor = System.Drawing.Color.Black;
this.label5.Location = new System.Drawing.Point(8, 80);
this.label5.Size = new System.Drawing.Size(128, 40);
this.label5.Text = "Controls 1.";
// 
// buttonEx3
// 
this.buttonEx3.BackColor = System.Drawing.Color.Red;
this.buttonEx3.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx3.Location = new System.Drawing.Point(144, 128);
this.buttonEx3.Size = new System.Drawing.Size(45, 45);
this.buttonEx3.Click += new System.EventHandler(this.buttonEx3_Click);
// 
// label4
// 
this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
this.label4.ForeColor = System.Drawing.Color.Black;
this.label4.Location = new System.Drawing.Point(8, 24);
this.label4.Size = new System.Drawing.Size(128, 40);
this.label4.Text = "Background";
// 
// colorDialog1
// 
this.colorDialog1.Color = System.Drawing.Color.FromArgb(255, 255, 255);
this.colorDialog1.CustomColors = new System.Int32[] {
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216};
// 
// colorDialog2
// 
this.colorDialog2.Color = System.Drawing.Color.FromArgb(255, 255, 255);
this.colorDialog2.CustomColors = new System.Int32[] {
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216};
// 
// colorDialog3
// 
this.colorDialog3.Color = System.Drawing.Color.FromArgb(255, 255, 255);
this.colorDialog3.CustomColors = new System.Int32[] {
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216};
// 
// colorDialog4
// 
this.colorDialog4.Color = System.Drawing.Color.FromArgb(255, 255, 255);
this.colorDialog4.CustomColors = new System.Int32[] {
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216};
// 
// colorDialog5
// 
this.colorDialog5.Color = System.Drawing.Color.FromArgb(255, 255, 255);
this.colorDialog5.CustomColors = new System.Int32[] {
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216,
													-16777216};
// 
// comboBox1
// 
this.comboBox1.Location = new System.Drawing.Point(8, 192);
this.comboBox1.Size = new System.Drawing.Size(112, 21);
this.comboBox1.SelectedValueChanged += new System.EventHandler(this.comboBox1_SelectedValueChanged);
// 
// listView1
// 
this.listView1.Columns.Add(this.columnHeader1);
this.listView1.Columns.Add(this.columnHeader2);
this.listView1.FullRowSelect = true;
this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
this.listView1.Location = new System.Drawing.Point(8, 288);
this.listView1.Size = new System.Drawing.Size(296, 216);
this.listView1.View = System.Windows.Forms.View.Details;
// 
// columnHeader1
// 
this.columnHeader1.Text = "Currency";
this.columnHeader1.Width = 125;
// 
// columnHeader2
// 
this.columnHeader2.Text = "Rate";
this.columnHeader2.Width = 125;
// 
// buttonEx8
// 
this.buttonEx8.Image = (System.Drawing.Image)(resources.GetObject("buttonEx8.Image"));
this.buttonEx8.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx8.Location = new System.Drawing.Point(128, 192);
this.buttonEx8.Size = new System.Drawing.Size(40, 40);
this.buttonEx8.Click += new System.EventHandler(this.buttonEx8_Click);
// 
// buttonEx9
// 
this.buttonEx9.Image = (System.Drawing.Image)(resources.GetObject("buttonEx9.Image"));
this.buttonEx9.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx9.Location = new System.Drawing.Point(176, 192);
this.buttonEx9.Size = new System.Drawing.Size(40, 40);
this.buttonEx9.Click += new System.EventHandler(this.buttonEx9_Click);
// 
// buttonEx10
// 
this.buttonEx10.Image = (System.Drawing.Image)(resources.GetObject("buttonEx10.Image"));
this.buttonEx10.ImageAlign = OpenNETCF.Drawing.ContentAlignment.MiddleCenter;
this.buttonEx10.Location = new System.Drawing.Point(224, 192);
this.buttonEx10.Size = new System.Drawing.Size(75, 40);
this.buttonEx10.Click += new System.EventHandler(this.buttonEx10_Click);
// 
// label6
// 
this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
this.label6.Location = new System.Drawing.Point(304, 456);
this.label6.Size = new System.Drawing.Size(168, 48);
this.label6.Text = "Provided by WebserviceX.NET ";
// 
// comboBox2
// 
this.comboBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
this.comboBox2.Location = new System.Drawing.Point(8, 240);
this.comboBox2.Size = new System.Drawing.Size(296, 21);
this.comboBox2.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedValueChanged);
// 
// Form3
// 
this.ClientSize = new System.Drawing.Size(474, 576);
this.Controls.Add(this.comboBox2);
this.Controls.Add(this.label6);
this.Controls.Add(this.buttonEx10);
this.Controls.Add(this.buttonEx9);
this.Controls.Add(this.buttonEx8);
this.Controls.Add(this.listView1);
this.Controls.Add(this.comboBox1);
this.Controls.Add(this.buttonEx7);
this.Controls.Add(this.label3);
this.Controls.Add(this.buttonEx6);
this.Controls.Add(this.label2);
this.Controls.Add(this.buttonEx4);
this.Controls.Add(this.buttonEx5);
this.Controls.Add(this.buttonEx2);
this.Controls.Add(this.label1);
this.Controls.Add(this.buttonEx1);
this.Controls.Add(this.label5);
this.Controls.Add(this.buttonEx3);
this.Controls.Add(this.label4);
this.MinimizeBox = false;
this.Text = "Settings";
this.Load += new System.EventHandler(this.Form3_Load);

		}

		private void Form3_Load(object sender, System.EventArgs e)
		{
			ArrayList vals = new ArrayList(164);
			Hashtable IDs = new Hashtable(164);			
			Cursor.Current = Cursors.WaitCursor;

			#region ComboBox1 Data
			comboBox1.Items.Clear();
			Type type = typeof(Currency);
			int count = 0;

			// Only three-letter field names count as currency codes; any other field of the type
			// is skipped.
			foreach( FieldInfo fi in type.GetFields() ) 
			{
				string S = fi.Name;
				if( S.Length == 3)
				{
					vals.Add( S );
					IDs.Add( S, count );
					count++;
				}

			}
			// Sorting makes the combo order alphabetical rather than enum order, so later lookups
			// go through getCurrency by name, never by combo index.
			vals.Sort();
			for(int j = 0; j <vals.Count; j++) comboBox1.Items.Add(vals[j]);
			comboBox1.SelectedItem = comboBox1.Items[0];
			comboBox1.Refresh();
			#endregion
			Cursor.Current = Cursors.Default;
			
			#region ReadXml for Form3 Colors					
			XmlTextReader reader = null;
			//Read from app dir
			string app_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string full_path = app_path + "\\sets.xml";

			// A missing or malformed sets.xml keeps the colours read so far, and the currency
			// files are still read.
			try
			{
				reader = new XmlTextReader(full_path);
				// With no resolver, the reader does not fetch any external DTD or entity that the
				// file names.
				reader.XmlResolver = null;
				reader.WhitespaceHandling = WhitespaceHandling.None;
				while (reader.Read()) 
				{					
					// Each element fills one dialog and its button: backcolor goes to dialog 1 and
					// button 1, controlcolor1 and controlcolor2 to 2 and 3, and forecolor1 and
					// forecolor2 to dialog 4 with button 6 and dialog 5 with button 7. The text is
					// the int that SAVE wrote with ToArgb, so FromArgb restores it with alpha;
					// white, FromArgb(255,255,255), is stored as -1. A bad number jumps to the
					// empty catch.
					if (reader.NodeType == XmlNodeType.Element &  reader.Name == "backcolor") 
					{
						string val  = reader.ReadString();
						this.colorDialog1.Color = Color.FromArgb( int.Parse(val));
						this.buttonEx1.BackColor = Color.FromArgb(int.Parse(val));
					}
					if (reader.NodeType == XmlNodeType.Element &  reader.Name == "controlcolor1") 
					{
						string val  = reader.ReadString();
						this.colorDialog2.Color = Color.FromArgb( int.Parse(val));
						this.buttonEx2.BackColor = Color.FromArgb(int.Parse(val));
					}
					if (reader.NodeType == XmlNodeType.Element &  reader.Name == "controlcolor2") 
					{
						string val  = reader.ReadString();
						this.colorDialog3.Color = Color.FromArgb( int.Parse(val));
						this.buttonEx3.BackColor = Color.FromArgb(int.Parse(val));
					}
					if (reader.NodeType == XmlNodeType.Element &  reader.Name == "forecolor1") 
					{
						string val  = reader.ReadString();
						this.colorDialog4.Color = Color.FromArgb( int.Parse(val));
						this.buttonEx6.BackColor = Color.FromArgb(int.Parse(val));
					}
					if (reader.NodeType == XmlNodeType.Element &  reader.Name == "forecolor2") 
					{
						string val  = reader.ReadString();
						this.colorDialog5.Color = Color.FromArgb( int.Parse(val));
						this.buttonEx7.BackColor = Color.FromArgb(int.Parse(val));
					}				
				}
			}
			catch
			{
			}
			finally
			{
				if( reader != null )
					reader.Close() ;
			}
			#endregion

			#region ReadXML for (Form 1)
			try
			{
				string PathNames = app_path + "\\Units.xml";
				string PathRates = app_path + "\\Rates.xml";
				string PathCountries = app_path + "\\ALLCOUNTRIES.xml";

				DataSet dsNames = new DataSet();
				DataSet dsRates = new DataSet();
				DataSet dsCountries = new DataSet();
				dsNames.ReadXml(PathNames);
				dsRates.ReadXml(PathRates);
				dsCountries.ReadXml(PathCountries);
				
				// Names come from the second table of Units.xml and rates from the first table of
				// Rates.xml, both in column 0; rate row j is attached to name row j.
				DataTable tNames = dsNames.Tables[1];
				DataTable tRates = dsRates.Tables[0];
				DataTable tCountries = dsCountries.Tables[0];
			
				listView1.Items.Clear();
				for(int j = 0; j < tNames.Rows.Count; j++)
				{
					DataRow rowNames = tNames.Rows[j];
					ListViewItem Item = new ListViewItem( rowNames[0].ToString() );
					listView1.Items.Add(Item);								
				}	
				for(int j = 0; j < tRates.Rows.Count; j++)
				{
					DataRow rowRates = tRates.Rows[j];
					// If Rates.xml has more rows than Units.xml, Items[j] throws and the catch
					// also skips filling comboBox2.
					listView1.Items[j].SubItems.Add( rowRates[0].ToString() );
				}		
				for(int j = 0; j < tCountries.Rows.Count; j++)
				{
					DataRow rowCountries = tCountries.Rows[j];
					// Column 1 of each country row is appended in file order; comboBox2 index i is
					// tied to comboBox1 index i by the two SelectedValueChanged handlers.
					this.comboBox2.Items.Add(rowCountries[1].ToString());
					
				}	
				
				#region Clear Objects
				dsNames.Tables.Clear();
				dsRates.Tables.Clear();
				dsCountries.Tables.Clear();

			#endregion
 			}
			catch
			{
				// SAVE would overwrite the files with the partial list.
				MessageBox.Show("File Error");
				buttonEx4.Enabled = false;
			}
		#endregion

		}
		
		#region getCurrency

		/// <summary>
		/// Counts the three-letter fields in the order GetFields returns them and casts the
		/// matching position to Currency. If those fields are A, B, C in that order, "B" gives
		/// (Currency)1. An unknown symbol gives (Currency)0.
		/// </summary>
		private Currency getCurrency(String symbol)
		{
			ArrayList vals = new ArrayList(164);
			ht = new Hashtable(164);
			Type type = typeof(Currency);
			int count = 0;

			foreach( FieldInfo fi in type.GetFields() ) 
			{
				string S = fi.Name;
				if( S.Length == 3)
				{
					vals.Add( S );
					ht.Add( S, count );
					count++;
				}

			}
		
			int id = 0;
			if(ht.Contains(symbol))id = (int)ht[symbol];
			return (Currency)id;
		}
		#endregion

		/// <summary>
		/// Cancelling leaves the button as it was. SAVE writes the dialog's Color, not the button's
		/// BackColor, and the same pattern holds for the other four colour buttons.
		/// </summary>
		private void buttonEx1_Click(object sender, System.EventArgs e)
		{
			if(colorDialog1.ShowDialog() == DialogResult.OK)
				this.buttonEx1.BackColor = colorDialog1.Color;
	
		}

		private void buttonEx2_Click(object sender, System.EventArgs e)
		{
			if(colorDialog2.ShowDialog() == DialogResult.OK)
				this.buttonEx2.BackColor = colorDialog2.Color;

		}

		private void buttonEx3_Click(object sender, System.EventArgs e)
		{
			if(colorDialog3.ShowDialog() == DialogResult.OK)
				this.buttonEx3.BackColor = colorDialog3.Color;
		}

		private void buttonEx6_Click(object sender, System.EventArgs e)
		{

			if(colorDialog4.ShowDialog() == DialogResult.OK)
				this.buttonEx6.BackColor = colorDialog4.Color;
		}

		private void buttonEx7_Click(object sender, System.EventArgs e)
		{

			if(colorDialog5.ShowDialog() == DialogResult.OK)
				this.buttonEx7.BackColor = colorDialog5.Color;

		}

		private void buttonEx4_Click(object sender, System.EventArgs e)
		{
			
			// Begin Block Save to Xml for Form3 Colors			
			#region Write to Xml
			Cursor.Current = Cursors.WaitCursor;
			XmlTextWriter writer = null;
			//Save to app dir
			string app_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			string full_path = app_path + "\\sets.xml";					
			// ToArgb keeps alpha, so the values round-trip through Color.FromArgb(int) in
			// Form3_Load.
			int b1 = colorDialog1.Color.ToArgb() ;
			int b2 = colorDialog2.Color.ToArgb() ;
			int b3 = colorDialog3.Color.ToArgb() ;
			int b4 = colorDialog4.Color.ToArgb() ;
			int b5 = colorDialog5.Color.ToArgb() ;

			try
			{
				// The element names must match the ones Form3_Load looks for. The file is
				// overwritten, and nothing in this method catches a failure here or in the steps
				// below.
				writer = new XmlTextWriter(full_path,System.Text.Encoding.UTF8);
				writer.Formatting = Formatting.Indented;
				writer.WriteStartDocument();
				writer.WriteStartElement("sets");					
				writer.WriteElementString("backcolor", b1.ToString() );
				writer.WriteElementString("controlcolor1", b2.ToString() );
				writer.WriteElementString("controlcolor2", b3.ToString() );
				writer.WriteElementString("forecolor1", b4.ToString() );
				writer.WriteElementString("forecolor2", b5.ToString() );				
				writer.WriteEndElement();
				writer.WriteEndDocument();	
			}
			finally
			{
				if( writer != null )
					writer.Close();
			}	
			#endregion

			// Begin Block Save to Xml (Form 1)

			#region Write to Xml
			string PathRates = app_path + "\\Rates.xml";

			DataSet dsRates = new DataSet();
			// The existing file is read first so that its table and columns are kept; only the
			// rows are replaced.
			dsRates.ReadXml(PathRates); 
			DataTable tRates = dsRates.Tables[0];		
			
			tRates.Rows.Clear();
				
			for(int i = 0; i < listView1.Items.Count; i++)
			{
				// Sub-item 1 is the Rate column, and it becomes column 0 of the rewritten Rates
				// table.
				object[] aRates = new object[]{listView1.Items[i].SubItems[1].Text};
				tRates.Rows.Add(aRates);
			}
	
			XmlTextWriter writerRates = null;
			if (dsRates.Tables.Count != 0)
			{
				// The schema is written inline and the text is Unicode, overwriting Rates.xml.
				writerRates = new XmlTextWriter(PathRates, System.Text.Encoding.Unicode);
				writerRates.Formatting = Formatting.Indented;
				writerRates.WriteStartDocument();
				dsRates.WriteXml(writerRates, XmlWriteMode.WriteSchema);
				writerRates.WriteEndDocument();  
				writerRates.Flush();
				writerRates.Close();
			}
			
			string PathNames = app_path + "\\Units.xml";

			DataSet dsNames = new DataSet();
			dsNames.ReadXml(PathNames); 
			// This uses the same table index that Form3_Load reads names from, so the saved order
			// matches the list order.
			DataTable tNames = dsNames.Tables[1];
			
			tNames.Rows.Clear();
				
			for(int i = 0; i < listView1.Items.Count; i++)
			{
				object[] aNames = new object[]{listView1.Items[i].Text};
				tNames.Rows.Add(aNames);
			}
			XmlTextWriter writerNames = null;
			if (dsNames.Tables.Count != 0)
			{
				writerNames = new XmlTextWriter(PathNames, System.Text.Encoding.Unicode);
				writerNames.Formatting = Formatting.Indented;
				writerNames.WriteStartDocument();
				dsNames.WriteXml(writerNames, XmlWriteMode.WriteSchema);
				writerNames.WriteEndDocument();  
				writerNames.Flush();
				writerNames.Close();
			}
				#region Clear Objects
				dsRates.Clear();
				dsNames.Clear();
			#endregion
			
			#endregion
			Cursor.Current = Cursors.Default;

		}

		private void buttonEx5_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void buttonEx10_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				for(int k = 0; k < listView1.Items.Count; k++)
				{
					CurrencyConvertor currency = new CurrencyConvertor();			
					// Every rate is EUR to the row's code, and each row gets a new proxy. An
					// exception on any row stops the loop, leaving earlier rows updated, and
					// always shows the same connection message.
					string rate = currency.ConversionRate(Currency.EUR, getCurrency(listView1.Items[k].Text)).ToString();
					listView1.Items[k].SubItems[1].Text = rate;
				}
				MessageBox.Show(listView1.Items.Count.ToString() +" Items Were Updated Successfully");
			}
			catch
			{
				MessageBox.Show("Unable to Establish Connection to the Server");
			}
			Cursor.Current = Cursors.Default;
		}

		private void buttonEx8_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			int index = this.comboBox1.SelectedIndex;
			// Duplicates are detected by comparing the row text with the selected code string.
			for(int z = 0; z < listView1.Items.Count; z++) 
				if(listView1.Items[z].Text == this.comboBox1.Items[index].ToString())
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show(comboBox1.Items[index].ToString() +" Already Exists");
				return;
			}
			try
			{
				CurrencyConvertor currency = new CurrencyConvertor();			
				// The row is added only after the rate arrives, so a failed call leaves the list
				// unchanged.
				string rate = currency.ConversionRate(Currency.EUR, getCurrency(this.comboBox1.Items[index].ToString())).ToString();

				ListViewItem lvi = new ListViewItem( comboBox1.Items[index].ToString() );
				listView1.Items.Add(lvi);
				// The new item was appended, so Count - 1 is lvi; the rate becomes its Rate
				// sub-item.
				listView1.Items[listView1.Items.Count - 1].SubItems.Add( rate );
				int id = lvi.Index;
				listView1.EnsureVisible(id);
				MessageBox.Show("1 Euro Equals " + rate +" "+listView1.Items[id].Text +"\nItem Added Successfully");
				
			}
			catch
			{
				MessageBox.Show("Unable to Establish Connection to the Server");
			}
			Cursor.Current = Cursors.Default;
		}

		private void buttonEx9_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no focused item, FocusedItem is null, the access throws, and the catch
				// reports that nothing is selected.
				int id = listView1.FocusedItem.Index ;
				listView1.Items.RemoveAt(id);
			}
			catch
			{
				MessageBox.Show("No Item Selected"); 

			}

		}

		private void comboBox1_SelectedValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				// During Form3_Load comboBox1 is given a selection before comboBox2 has items, and
				// the out-of-range error that results is swallowed here.
				this.comboBox2.SelectedIndex = this.comboBox1.SelectedIndex;
			}
			catch
			{
			}
		}

		private void comboBox2_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Mirrors the handler above so that either box moves the other to the same index.
			this.comboBox1.SelectedIndex = this.comboBox2.SelectedIndex;
		}


		
	}
}
