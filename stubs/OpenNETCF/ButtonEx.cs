// Stand-in for the OpenNETCF library: a plain Windows Forms button with the members that
// Form3 sets, each handed on to the button's own look.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms
{
	public class ButtonEx : Button
	{
		private BorderStyle borderStyle = BorderStyle.Fixed3D;
		private Color enabledBackColor;

		public new OpenNETCF.Drawing.ContentAlignment ImageAlign
		{
			get { return (OpenNETCF.Drawing.ContentAlignment)base.ImageAlign; }
			set { base.ImageAlign = (System.Drawing.ContentAlignment)value; }
		}

		// None draws no border, FixedSingle a thin one, Fixed3D the standard raised button.
		public BorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				FlatStyle = value == BorderStyle.Fixed3D ? FlatStyle.Standard : FlatStyle.Flat;
				FlatAppearance.BorderSize = value == BorderStyle.None ? 0 : 1;
			}
		}

		// The back colour shown while the button is disabled; none is set by default, and then
		// the button keeps its back colour.
		public Color DisabledBackColor { get; set; }

		protected override void OnEnabledChanged(EventArgs e)
		{
			if (!DisabledBackColor.IsEmpty)
			{
				if (Enabled)
					BackColor = enabledBackColor;
				else
				{
					enabledBackColor = BackColor;
					BackColor = DisabledBackColor;
				}
			}
			base.OnEnabledChanged(e);
		}
	}
}
