/*
 * On construction each option is read from Common.ste into its control. Bt_saveClick writes them
 * all back as text, saves the plain file, logs, and hands the volume to the intro. The save
 * button's DialogResult also closes the dialog; cancel closes it without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace torrimex
{
	/// <summary>
	/// Edits the stored options: game folder, intro volume (0 to 100), extra launch parameters,
	/// pseudo and nightly mode. Saving writes Settings.txt and hands the volume to the intro.
	/// </summary>
	public class settingForm : Form
	{
		private zalnetec_anim intro;
		private FolderBrowserDialog dialog_folder;
		private Label label_path;
		private TextBox text_path;
		private Button bt_path;
		private Label label_volume;
		private NumericUpDown num_volume;
		private Label label_param;
		private TextBox text_param;
		private Label label_username;
		private TextBox text_username;
		private CheckBox check_nightly;
		private Button bt_save;
		private Button bt_cancel;
		private System.ComponentModel.IContainer components = null;

		public settingForm(zalnetec_anim intro)
		{
			Common.setCulture();
			InitializeComponent();
			this.intro = intro;
			this.dialog_folder = new FolderBrowserDialog();

			text_path.Text = Common.ste.GetOption("SelectedPath");
			// The volume defaults to "50" when absent. A stored value that isn't a number, or lies
			// outside 0 to 100, throws here.
			num_volume.Value = decimal.Parse(Common.ste.GetOption("volume", "50"));
			text_param.Text = Common.ste.GetOption("exe_param");
			text_username.Text = Common.ste.GetOption("username");
			// Only the exact text "1" counts as checked.
			check_nightly.Checked = (Common.ste.GetOption("nightly_mode", "0") == "1");
		}

		void Bt_pathClick(object sender, EventArgs e)
		{
			// The picker opens at the current text; cancelling it leaves the text unchanged.
			this.dialog_folder.SelectedPath = text_path.Text;
			if (this.dialog_folder.ShowDialog() == DialogResult.OK)
			{
				text_path.Text = this.dialog_folder.SelectedPath;
			}
		}

		void Bt_saveClick(object sender, EventArgs e)
		{
			Common.ste.SetOption("SelectedPath", text_path.Text);
			Common.ste.SetOption("volume", num_volume.Value.ToString());
			Common.ste.SetOption("exe_param", text_param.Text);
			Common.ste.SetOption("username", text_username.Text);
			Common.ste.SetOption("nightly_mode", check_nightly.Checked ? "1" : "0");
			// false selects the plain key%%%value$$$ format rather than the crypted one.
			Common.ste.SaveConfig(false);
			Common.debug("Options enregistrées", true);

			// Same form as MainForm.switchToLauncher: the stored 0 to 100 becomes a fraction.
			double d_vol = ((double)num_volume.Value / 100);
			intro.changeIntroVolume(d_vol.ToString());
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
			this.label_path = new Label();
			this.text_path = new TextBox();
			this.bt_path = new Button();
			this.label_volume = new Label();
			this.num_volume = new NumericUpDown();
			this.label_param = new Label();
			this.text_param = new TextBox();
			this.label_username = new Label();
			this.text_username = new TextBox();
			this.check_nightly = new CheckBox();
			this.bt_save = new Button();
			this.bt_cancel = new Button();
			((System.ComponentModel.ISupportInitialize)(this.num_volume)).BeginInit();
			this.SuspendLayout();
			// 
			// label_path
			// 
			this.label_path.Location = new Point(12, 15);
			this.label_path.Name = "label_path";
			this.label_path.Size = new Size(120, 20);
			this.label_path.Text = "Dossier du jeu";
			// 
			// text_path
			// 
			this.text_path.Location = new Point(138, 12);
			this.text_path.Name = "text_path";
			this.text_path.Size = new Size(250, 20);
			this.text_path.TabIndex = 0;
			// 
			// bt_path
			// 
			this.bt_path.Location = new Point(394, 11);
			this.bt_path.Name = "bt_path";
			this.bt_path.Size = new Size(30, 22);
			this.bt_path.TabIndex = 1;
			this.bt_path.Text = "...";
			this.bt_path.Click += new EventHandler(this.Bt_pathClick);
			// 
			// label_volume
			// 
			this.label_volume.Location = new Point(12, 45);
			this.label_volume.Name = "label_volume";
			this.label_volume.Size = new Size(120, 20);
			this.label_volume.Text = "Volume de l'intro";
			// 
			// num_volume
			// 
			this.num_volume.Location = new Point(138, 42);
			this.num_volume.Maximum = 100;
			this.num_volume.Minimum = 0;
			this.num_volume.Name = "num_volume";
			this.num_volume.Size = new Size(60, 20);
			this.num_volume.TabIndex = 2;
			// 
			// label_param
			// 
			this.label_param.Location = new Point(12, 75);
			this.label_param.Name = "label_param";
			this.label_param.Size = new Size(120, 20);
			this.label_param.Text = "Paramètres du jeu";
			// 
			// text_param
			// 
			this.text_param.Location = new Point(138, 72);
			this.text_param.Name = "text_param";
			this.text_param.Size = new Size(286, 20);
			this.text_param.TabIndex = 3;
			// 
			// label_username
			// 
			this.label_username.Location = new Point(12, 105);
			this.label_username.Name = "label_username";
			this.label_username.Size = new Size(120, 20);
			this.label_username.Text = "Pseudo";
			// 
			// text_username
			// 
			this.text_username.Location = new Point(138, 102);
			this.text_username.Name = "text_username";
			this.text_username.Size = new Size(286, 20);
			this.text_username.TabIndex = 4;
			// 
			// check_nightly
			// 
			this.check_nightly.Location = new Point(138, 130);
			this.check_nightly.Name = "check_nightly";
			this.check_nightly.Size = new Size(286, 20);
			this.check_nightly.TabIndex = 5;
			this.check_nightly.Text = "Mode Béta (versions nightly)";
			// 
			// bt_save
			// 
			this.bt_save.DialogResult = DialogResult.OK;
			this.bt_save.Location = new Point(268, 162);
			this.bt_save.Name = "bt_save";
			this.bt_save.Size = new Size(75, 23);
			this.bt_save.TabIndex = 6;
			this.bt_save.Text = "Enregistrer";
			this.bt_save.Click += new EventHandler(this.Bt_saveClick);
			// 
			// bt_cancel
			// 
			this.bt_cancel.DialogResult = DialogResult.Cancel;
			this.bt_cancel.Location = new Point(349, 162);
			this.bt_cancel.Name = "bt_cancel";
			this.bt_cancel.Size = new Size(75, 23);
			this.bt_cancel.TabIndex = 7;
			this.bt_cancel.Text = "Annuler";
			// 
			// settingForm
			// 
			this.AcceptButton = this.bt_save;
			this.CancelButton = this.bt_cancel;
			this.ClientSize = new Size(436, 197);
			this.Controls.Add(this.label_path);
			this.Controls.Add(this.text_path);
			this.Controls.Add(this.bt_path);
			this.Controls.Add(this.label_volume);
			this.Controls.Add(this.num_volume);
			this.Controls.Add(this.label_param);
			this.Controls.Add(this.text_param);
			this.Controls.Add(this.label_username);
			this.Controls.Add(this.text_username);
			this.Controls.Add(this.check_nightly);
			this.Controls.Add(this.bt_save);
			this.Controls.Add(this.bt_cancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "settingForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Options";
			((System.ComponentModel.ISupportInitialize)(this.num_volume)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
