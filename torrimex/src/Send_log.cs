/*
 * Modal confirm dialog. show_custom returns the ShowDialog result: OK from Envoyer or Enter,
 * Cancel from Annuler or Escape. The caller acts on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace torrimex
{
	/// <summary>
	/// Asks whether the log goes to the developer; MainForm sends it when the answer is OK.
	/// </summary>
	public class Send_log : Form
	{
		private Label label1;
		private Button bt_send;
		private Button bt_cancel;
		private System.ComponentModel.IContainer components = null;

		public Send_log()
		{
			Common.setCulture();
			InitializeComponent();
		}

		public DialogResult show_custom()
		{
			return this.ShowDialog();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.bt_send = new Button();
			this.bt_cancel = new Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new Size(336, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "Envoyer le fichier log au développeur pour l'aider à corriger le problème ?";
			// 
			// bt_send
			// 
			this.bt_send.DialogResult = DialogResult.OK;
			this.bt_send.Location = new Point(192, 60);
			this.bt_send.Name = "bt_send";
			this.bt_send.Size = new Size(75, 23);
			this.bt_send.TabIndex = 1;
			this.bt_send.Text = "Envoyer";
			// 
			// bt_cancel
			// 
			this.bt_cancel.DialogResult = DialogResult.Cancel;
			this.bt_cancel.Location = new Point(273, 60);
			this.bt_cancel.Name = "bt_cancel";
			this.bt_cancel.Size = new Size(75, 23);
			this.bt_cancel.TabIndex = 2;
			this.bt_cancel.Text = "Annuler";
			// 
			// Send_log
			// 
			this.AcceptButton = this.bt_send;
			this.CancelButton = this.bt_cancel;
			this.ClientSize = new Size(360, 95);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.bt_send);
			this.Controls.Add(this.bt_cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Send_log";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Envoyer les logs";
			this.ResumeLayout(false);
		}
	}
}
