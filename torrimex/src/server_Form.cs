using System;
using System.Windows.Forms;

namespace torrimex
{
	/// <summary>
	/// Window of the server mode; MainForm only looks it up by its Name.
	/// </summary>
	public class server_Form : Form
	{
		public server_Form()
		{
			this.Name = "server_Form";
		}
	}
}
