// Stand-in for the OpenNETCF library: the colour dialog that Form3 opens, handed on to the
// Windows Forms one, which holds Color, CustomColors and ShowDialog.
namespace OpenNETCF.Windows.Forms
{
	public class ColorDialog : System.Windows.Forms.ColorDialog
	{
	}
}
