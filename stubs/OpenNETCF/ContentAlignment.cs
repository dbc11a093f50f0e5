// Stand-in for the OpenNETCF library: the one alignment that src/ sets, with the value of
// its System.Drawing twin so that ButtonEx can hand it on.
namespace OpenNETCF.Drawing
{
	public enum ContentAlignment
	{
		MiddleCenter = (int)System.Drawing.ContentAlignment.MiddleCenter
	}
}
