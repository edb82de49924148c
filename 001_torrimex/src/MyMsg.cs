using System;
using System.Windows.Forms;

namespace torrimex
{
	/// <summary>
	/// Blocking message: shows sMessage under the title sTitle, then restores the placeholders, so
	/// set both before every call. Safe from a worker thread (auto_update shows it from its own).
	/// </summary>
	public class MyMsg
	{
		public string sTitle = "Titre";
		public string sMessage = "Msg";

		public void show()
		{
			MessageBox.Show(sMessage, sTitle);
			this.reset();
		}

		public void reset()
		{
			sTitle = "Titre";
			sMessage = "Msg";
		}
	}
}
