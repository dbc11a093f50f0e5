using System;
using System.Windows.Forms;

namespace quaveLor
{
	/// <summary>
	/// Starts the category picker, or the settings or About screen when named as the first argument.
	/// </summary>
	public class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			string screen = args.Length > 0 ? args[0] : "";
			if (screen == "settings")
				Application.Run(new Form3());
			else if (screen == "about")
				Application.Run(new Form4());
			else
				Application.Run(new Form2());
		}
	}
}
