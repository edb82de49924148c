using System;
using System.Windows.Forms;

namespace torrimex
{
	/// <summary>
	/// Blocking message: shows sMessage under the title sTitle, then restores the placeholders, so
	/// set both before every call.
	/// </summary>
	public class MyMsg
	{
		public string sTitle = "Titre";
		public string sMessage = "Msg";

		public void show()
		{
			// A dialog disables the open windows from the thread that shows it (under Mono, those of
			// every thread), so a worker thread's message (auto_update) is shown on the thread of
			// the open window; the worker waits until it is closed.
			Form owner = (Application.OpenForms.Count > 0) ? Application.OpenForms[0] : null;
			if (owner != null && owner.InvokeRequired)
			{
				owner.Invoke(new MethodInvoker(this.show));
				return;
			}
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
