/*
 * Shows a borderless list of categories read from Units.xml next to the executable, and remembers
 * the chosen one in config.xml. Load fills the list, then restores the saved selection and two
 * saved integers. A single click on an item zeroes those integers and closes the form, and closing
 * writes the selected index, its text and the integers back. Resize and Paint both set the list
 * width from the primary screen's shape.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.IO;
using System.Reflection;

namespace quaveLor

{
	public class Form2 : System.Windows.Forms.Form {
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// Index of the selected item, restored at load and recomputed when the form closes.
		/// </summary>
		private int selitem;
		/// <summary>
		/// cbo1 and cbo2 are only loaded from config.xml, set to 0 on activation and saved back.
		/// </summary>
		private int cbo1;
		private int cbo2;

		public Form2(){
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ){
			// Clean up any resources being used.
			base.Dispose( disposing );

		}

		protected void Portrait(){
			this.listView1.Width = 464;
		}
		protected void Landscape(){
			// 8 pixels of left offset plus 624 leaves an 8-pixel margin on the right of the
			// 640-wide client area.
			this.listView1.Width = 624;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form2));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.listView1.Columns.Add(columnHeader1);
			this.listView1.LargeImageList = this.imageList1;
			this.listView1.Location = new System.Drawing.Point(8, 0);
			this.listView1.Size = new System.Drawing.Size(464, 344);
			this.listView1.ItemActivate += new System.EventHandler(this.listView1_ItemActivate);
			this.columnHeader1.Text = "";
			this.columnHeader1.Width = 100;
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
			this.imageList1.ImageSize = new System.Drawing.Size(50, 50);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(640, 600);
			this.Controls.Add(this.listView1);
			this.Location = new System.Drawing.Point(0, 76);
			this.MinimizeBox = false;
			this.Text = "Converters";
			this.Resize += new System.EventHandler(this.Form2_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form2_Closing);
			this.Load += new System.EventHandler(this.Form2_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form2_Paint);

		}
        #endregion

		private void Form2_Load(object sender, System.EventArgs e){
			this.listView1.Font = new Font("Microsoft Sans Serif", 6);
			// One click raises ItemActivate, which closes the form.
			listView1.Activation = ItemActivation.OneClick;
			string cp = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			string fname = cp + "\\Units.xml";
			try{
				DataSet lvDs = new DataSet();
				lvDs.ReadXml(fname);
				// Only the first table is used, and each item's text comes from its first column.
				DataTable  dt = lvDs.Tables[0];
				listView1.Items.Clear();
				for (int i = 0; i < dt.Rows.Count; i++){
					DataRow dr = dt.Rows[i];
					ListViewItem lvitem = new ListViewItem(dr[0].ToString());
					listView1.Items.Add(lvitem);//Add Items
					// The image index equals the row position, so the rows in Units.xml must
					// follow the order of the seven images in imageList1.
					listView1.Items[i].ImageIndex = i;
				}
				
				//Clear 
				lvDs.Tables.Clear();
			}
			catch{MessageBox.Show("File Error");}

			XmlTextReader textReader = null;
			// Any exception here, such as a missing file, ends reading silently.
			try{
				string name1 = cp + "\\config.xml";
				textReader = new XmlTextReader(name1);
				textReader.XmlResolver = null;
				textReader.WhitespaceHandling = WhitespaceHandling.None;
				while (textReader.Read()){
					if (textReader.NodeType == XmlNodeType.Element
						& textReader.Name == "selitem"){
						string attribute = textReader.ReadString();
						// The stored index must fall inside the list filled above. A bad index or
						// number, or no config.xml yet, keeps the values read so far.
						this.listView1.Items[int.Parse(attribute)].Selected = true;
						listView1.EnsureVisible(int.Parse(attribute));

						selitem = int.Parse(attribute);
					}
					if (textReader.NodeType == XmlNodeType.Element
						& textReader.Name == "cbo1"){
						string attribute = textReader.ReadString();
						cbo1 = int.Parse(attribute);
					}
					if (textReader.NodeType == XmlNodeType.Element
						& textReader.Name == "cbo2"){
						string attribute = textReader.ReadString();
						cbo2 = int.Parse(attribute);
					}

				}
			}
			catch{}
			finally{
				if (textReader != null)
					textReader.Close();
			}
		}

		private void Form2_Closing(object sender, CancelEventArgs e){
			XmlTextWriter textWriter = null;
			string cp = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			string name1 = cp + "\\config.xml";
			// With no categories listed there is nothing to save, and config.xml is kept.
			if(listView1.Items.Count == 0) return;
			try{
				// Overwrites any existing config.xml.
				textWriter = new XmlTextWriter(name1, System.Text.Encoding.UTF8);
				textWriter.Formatting = Formatting.Indented;
				textWriter.WriteStartDocument();
				textWriter.WriteStartElement("sets");
				// If several items are selected the last one wins; if none is, the loaded value is
				// kept, which defaults to 0.
				for(int i=0;i<listView1.Items.Count;i++) if(listView1.Items[i].Selected)selitem = i;
				textWriter.WriteElementString("selitem", selitem.ToString());
				textWriter.WriteElementString("selitemtext", listView1.Items[selitem].Text);
				textWriter.WriteElementString("cbo1", cbo1.ToString());
				textWriter.WriteElementString("cbo2", cbo2.ToString());
				textWriter.WriteEndElement();
				textWriter.WriteEndDocument();
			}
			finally{
				if (textWriter != null)
					textWriter.Close();
			}
		}

		private void listView1_ItemActivate(object sender, System.EventArgs e){
			// Zeroed before Close, so Form2_Closing saves 0 for both.
			this.cbo1 = 0; 
			this.cbo2 = 0;

			this.Close();
		}

		private void Form2_Resize(object sender, System.EventArgs e){
			// Paint and Resize share this check, so the width follows each rotation.
			if ((Screen.PrimaryScreen.Bounds.Width) > (Screen.PrimaryScreen.Bounds.Height))
				Landscape();
			else Portrait();
		}

		private void Form2_Paint(object sender, PaintEventArgs e){
			if ((Screen.PrimaryScreen.Bounds.Width) > (Screen.PrimaryScreen.Bounds.Height))
				Landscape();
			else Portrait();
		}
	}
}
