using System;
using System.Windows.Forms;

namespace torrimex
{
	static class Program
	{
		/// <summary>
		/// The splash is an invisible starter (Opacity 0): it checks the game folder, opens MainForm
		/// and disposes itself in its constructor, so the message loop runs on MainForm. With no
		/// MainForm (the folder picker was cancelled) the program ends.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			new splash();
			Form main = Application.OpenForms["MainForm"];
			if (main != null)
			{
				Application.Run(main);
			}
		}
	}
}
