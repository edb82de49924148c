/*
 * A startup splash that checks the game folder and waits for the main form to connect. The
 * constructor loads the config, reads SelectedPath and calls check_folder. When arma3.exe is found
 * there, check_folder shows MainForm and disposes the splash; otherwise it warns the user and
 * opens a folder picker, which saves each chosen path and checks it again. FormReady plays an
 * animation in the browser or hides it, then starts timer_check. That timer polls mw until its
 * folder is correct and its ftp is connected, then starts the 5 s timerEnd, which calls ShowMain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace torrimex
{
	public class splash : Form
	{
		MainForm mw;
		/// <summary>
		/// Set to folder_path only when check_folder finds arma3.exe there.
		/// </summary>
		public string workPath;
		private FolderBrowserDialog dialog_folder;
		private RichTextBox richTextBox1;
		private Timer timer_check;
		private Timer timerEnd;
		private Timer timerEffect;
		private Label label1;
		private Panel panel1;
		private WebBrowser webBrowser1;
		private string folder_path = "";
		/// <summary>
		/// Holds the result of the latest check_folder; the nested checks inside openFolder write
		/// it, so the outer call reads it back afterwards.
		/// </summary>
		public bool correct_folder = false;
		public MyMsg mymsg = new MyMsg();
		private System.ComponentModel.IContainer components = null;
		
		public splash()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
				Common.setCulture();
			InitializeComponent();
						
			dialog_folder = new FolderBrowserDialog();
			// config restauration
			Common.ste.ReadConfig(false);
		
			folder_path = Common.ste.GetOption("SelectedPath");
		
			check_folder();
			this.changeText("Recherche du serveur en cours");
		}
		
		/// <summary>
		/// Valid only when arma3.exe exists in folder_path; otherwise it prompts and, through
		/// folder_changed, checks again until a valid folder is picked or the dialog is cancelled.
		/// </summary>
		public bool check_folder()
		{
			// File.Exists returns false rather than throwing on a missing or invalid path, so any
			// bad setting leads to the prompt branch.
			bool rslt = System.IO.File.Exists(folder_path + "//arma3.exe");
			correct_folder = rslt;
			if (rslt)
			{
				Common.debug("Dossier correct");
				workPath = folder_path;
				this.ShowMain();
			}
			else
			{
				Common.debug("Dossier incorect ["+folder_path +"] => {"+Common.ste.GetOption("SelectedPath")+"}");
				
				mymsg.sTitle = "Dossier du jeu incorect!";
				mymsg.sMessage = "Vous devez selectionner le dossier d'arma 3\r\rPar défaut il se trouve dans:\rc://programmes files/steam/steamapps/common/Arma3";
				mymsg.show();
				
				this.openFolder();
				// By now any nested check has run and set correct_folder; a cancelled picker
				// leaves the false value set above.
				rslt = correct_folder;
			}
			return rslt;
		}

        public void folder_changed()
        {
			// The chosen path is stored before it is tested.
			Common.ste.SetOption("SelectedPath",folder_path);
			Common.ste.SaveConfig(false);
			this.check_folder();
		}

		public void openFolder()
		{
			// Show the FolderBrowserDialog.
			DialogResult result = dialog_folder.ShowDialog();
			if (result == DialogResult.OK)
			{
				folder_path = dialog_folder.SelectedPath;
				this.folder_changed();
			}
		}
		
		public void changeText(string str)
		{
			// Each call reassigns the whole text with the new line appended.
			richTextBox1.Text += str+"\r\n";
			// Moving the caret to the end keeps the newest line in view.
			richTextBox1.SelectionStart = richTextBox1.Text.Length;
    		richTextBox1.ScrollToCaret();
		}
		
		public void FormReady()
		{
			if (Common.sfpsettings.UseAnim)
			{
				zalnetec_anim a = new zalnetec_anim();
				a.owner_panel = webBrowser1;
				a.play(Common.sfpsettings.AnimUrl);
			}
			else
			{
				webBrowser1.Visible = false;
			}
			
			// No Interval is set for timer_check, so it ticks at the WinForms Timer default of 100
			// ms.
			timer_check.Start();
		}

		void TimerEndTick(object sender, EventArgs e)
		{
			// Stopped first so the tick runs only once per start.
			timerEnd.Stop();
			this.ShowMain();
		}
		
		void ShowMain()
		{
			// check_folder may have opened MainForm already: there is only one.
			if (mw == null)
			{
				mw = new MainForm();
			}
			mw.Show();
			// This also disposes the timers held in components; mw lives on as its own form.
			this.Dispose(true);
		}
		
		/// <summary>
		/// The dot count for the next tick, from 1 to 3; after 3 it wraps back to 1.
		/// </summary>
		int Effect_stade = 1;
		/// <summary>
		/// Cycles through one, two and three dots, one step per 300 ms tick.
		/// </summary>
		void TimerEffectTick(object sender, EventArgs e)
		{
			string txt="Lancement en cours";
			if (Effect_stade == 1)
			{
				txt+=".";
				Effect_stade = 2;
			}
			else
			if (Effect_stade == 2)
			{
				txt+="..";
				Effect_stade =3;
				
			}
			else
				{	txt+="...";
					Effect_stade =1;
				}
			
			// For example, with the stage at 2 the label reads "Lancement en cours.." and the
			// stage becomes 3.
			label1.Text = txt;
		}
		
		/// <summary>
		/// These flags keep each notice to a single line even though the checks run on every tick.
		/// </summary>
		private bool hasMaj_reported = false;
		private bool indexing_reported = false;
		
		/// <summary>
		/// Waits for MainForm (none until a correct folder is picked) and its correct folder, then
		/// the connection; update and indexing notices show once each.
		/// </summary>
		void Timer_checkTick(object sender, EventArgs e)
		{
			#region check folder
			// mw stays null until a folder check succeeds, and the null test short-circuits before
			// mw.correct_folder is read.
			if (mw == null || !mw.correct_folder)
			{
				timer_check.Enabled = true;
			}
			else
			{
			#endregion
			#region checking ftp
			if (!mw.ftp.connected)
			{
				timer_check.Enabled = true;
			}
			else
			{
				// Stops polling and starts timerEnd, whose 5000 ms interval matches the 5 second
				// message.
				timer_check.Enabled = false;
				timerEnd.Start();
				this.changeText("Connection établis, préparation en cours");
				this.changeText("Début de l'avanture dans 5 sec");
			}
			#endregion

			#region maj reporting
				// This is reached on every tick where mw exists with a correct folder, connected
				// or not.
				if (mw.autoU.hasMaj)
				{
					if (!hasMaj_reported)
					{
						this.changeText("Mise à jours du launcher trouvée");
						this.changeText("Lancement du téléchargement de la mise à jours launcher =>"+mw.autoU.nextVersion);
						hasMaj_reported = true;
					}
				}
			#endregion

					#region check indexation
					if (mw.index_zalnetec.indexing)
					{
						if (!indexing_reported)
						{
							this.changeText("Début de l'indexation des fichiers !");
							indexing_reported = true;
						}
					}
					#endregion
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Opacity starts at 0, and equal size limits pin the form at 707 by 480; timerEffect is
		/// the only timer enabled here, while the other two are started from code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(splash));
			this.webBrowser1 = new WebBrowser();
			this.panel1 = new Panel();
			this.richTextBox1 = new RichTextBox();
			this.label1 = new Label();
			this.timerEffect = new Timer(this.components);
			this.timerEnd = new Timer(this.components);
			this.timer_check = new Timer(this.components);
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// webBrowser1
			// 
			this.webBrowser1.AllowNavigation = false;
			this.webBrowser1.AllowWebBrowserDrop = false;
			this.webBrowser1.Location = new Point(-21, -9);
			this.webBrowser1.MinimumSize = new Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new Size(746, 431);
			this.webBrowser1.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
			this.panel1.Controls.Add(this.richTextBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Location = new Point(0, 407);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(707, 73);
			this.panel1.TabIndex = 0;
			// 
			// richTextBox1
			// 
			this.richTextBox1.Location = new Point(3, 16);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new Size(701, 54);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.Text = "";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = Color.Transparent;
			this.label1.Location = new Point(288, 0);
			this.label1.Name = "label1";
			this.label1.Size = new Size(104, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Lancement en cours";
			// 
			// timerEffect
			// 
			this.timerEffect.Enabled = true;
			this.timerEffect.Interval = 300;
			this.timerEffect.Tick += new EventHandler(this.TimerEffectTick);
			// 
			// timerEnd
			// 
			this.timerEnd.Interval = 5000;
			this.timerEnd.Tick += new EventHandler(this.TimerEndTick);
			// 
			// timer_check
			// 
			this.timer_check.Tick += new EventHandler(this.Timer_checkTick);
			// 
			// splash
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.ActiveCaptionText;
			this.ClientSize = new Size(707, 480);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.webBrowser1);
			this.ForeColor = Color.White;
			this.FormBorderStyle = FormBorderStyle.None;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.MaximumSize = new Size(707, 480);
			this.MinimumSize = new Size(707, 480);
			this.Name = "splash";
			this.Opacity = 0D;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "splash";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
