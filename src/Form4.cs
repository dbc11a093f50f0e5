/*
 * About-box form that shows the previous run time stored in the registry. When the form loads, it
 * reads that timestamp from a key under LocalMachine, or shows a welcome line if none is stored,
 * and then overwrites it with the current time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using OpenNETCF.Windows.Forms;
using OpenNETCF.Drawing;
using OpenNETCF;

namespace quaveLor
{
        public class Form4 : System.Windows.Forms.Form
        {
                private System.Windows.Forms.Label label3;
                /// <summary>
                /// Left without text by the designer; Form4_Load fills it.
                /// </summary>
                private System.Windows.Forms.Label lblLastAccessed;
                private System.Windows.Forms.Label label27;

                public Form4()
                {
                        //
                        // Required for Windows Form Designer support
                        //
                        InitializeComponent();
                }

                protected override void Dispose( bool disposing )
                {
                        base.Dispose( disposing );
                }

                #region Windows Form Designer generated code

                /// <summary>
                /// This method is required for Windows Form Designer support.
                /// Do not change the method contents inside the source code editor. The Forms designer might
                /// not be able to load this method if it was changed manually.
                /// </summary>
                private void InitializeComponent()
                {
                        this.label3 = new System.Windows.Forms.Label();
                        this.lblLastAccessed = new System.Windows.Forms.Label();
                        this.label27 = new System.Windows.Forms.Label();
                        this.label3.Location = new System.Drawing.Point(102, 224);
                        this.label3.Size = new System.Drawing.Size(270, 88);
                        this.label3.Text = "QUATELIO 2005              " +
                            "                                   *               " +
                            "                          selrirex@gmail.com";
                        this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                        this.lblLastAccessed.Location = new System.Drawing.Point(86, 112);
                        this.lblLastAccessed.Size = new System.Drawing.Size(302, 72);
                        this.lblLastAccessed.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                        this.label27.Location = new System.Drawing.Point(74, 32);
                        this.label27.Size = new System.Drawing.Size(326, 56);
                        this.label27.Text = "quaveLor v 1.0              " +
                            "                                   Application Was Last Run On:";
                        this.label27.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                        this.ClientSize = new System.Drawing.Size(474, 576);
                        this.Controls.Add(this.label3);
                        this.Controls.Add(this.lblLastAccessed);
                        this.Controls.Add(this.label27);
                        this.MinimizeBox = false;
                        this.Text = "About";
                        this.Load += new System.EventHandler(this.Form4_Load);
                }
                #endregion

                private void Form4_Load(object sender, System.EventArgs e)
                {
                        // CreateSubKey opens the key, or creates it if absent, so k is usable on
                        // the first run as well.
                        OpenNETCF.Win32.RegistryKey k = OpenNETCF.Win32.Registry.LocalMachine.CreateSubKey("Software\\selrirex\\gtConv\\LastAccessed");
                        // A key with no values means no timestamp was ever written.
                        if(k.ValueCount == 0)
                                this.lblLastAccessed.Text = "Welcome to quaveLor!";
                        else
                                this.lblLastAccessed.Text = (string)k.GetValue("TimeStamp");

                        // Written after the read, so the label shows the previous run rather than
                        // this one.
                        k.SetValue("TimeStamp", DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToShortTimeString());
                        k.Close();
                }
        }
}
