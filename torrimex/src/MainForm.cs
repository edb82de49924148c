using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Security.Principal;
using System.Diagnostics;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace torrimex
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Created in the constructor only after init_form; check_folder writes ftp.targetDir, so
		/// calling it while this is null throws.
		/// </summary>
		public ftpClass ftp = null;
		public indexage_ZALNETEC index_zalnetec = new indexage_ZALNETEC();
		MyMsg mymsg = new MyMsg();
		public long total_octect = 0; 
		public string[] file_list = new string[0];
		
		private String folder_path = "";
		
		/// <summary>
		/// Result of the last check_folder; Timer_1000Tick starts no automatic update check while
		/// it is false.
		/// </summary>
		public bool correct_folder = false;
		private bool server_mod = false;
		public webBdd oDb = new webBdd();
	
		public string workPath;
		/// <summary>
		/// Cleared after the first automatic checkMaj, so a reconnect does not start a second
		/// check.
		/// </summary>
		private bool first_check = true;
		/// <summary>
		/// Counts Timer_1000Tick calls; ftp.resetSpeed runs on every fifth tick, every 2.5 s at the
		/// designer's 500 ms interval.
		/// </summary>
		private int speed_ticks = 0;
		
		/// <summary>
		/// Set by checkMaj and launch_Maj and cleared by onFinishDownload; while true,
		/// Timer_1000Tick refreshes the progress bars and stops copying ftp.connected into
		/// readyToMaj.
		/// </summary>
		private bool downloading = false;
		/// <summary>
		/// Follows ftp.connected while no download runs; Timer_1000Tick compares the two to detect
		/// a change of connection.
		/// </summary>
		private bool readyToMaj = false;
		
		/// <summary>
		/// Toggled whenever zalnetec_progress1 reaches its min or max in Timer_indexTick; the bar
		/// is incremented only while this is false.
		/// </summary>
		private bool progress_inversed = false;
		/// <summary>
		/// File count seen on the previous timer_index tick, so the bar moves only when indexing
		/// has found new files.
		/// </summary>
		private int last_fileFounded = 0;
		/// <summary>
		/// While true, Timer_1000Tick does not re-enable the log-sending menu.
		/// </summary>
		private bool mail_sending = false;
		private FolderBrowserDialog dialog_folder;
		
		/// <summary>
		/// Swapped with slide_show1.Image on each slideshow tick, so the two images alternate.
		/// </summary>
		private System.Drawing.Image nextSlide = images.slide_2_03 ;
		
		/// <summary>
		/// Keyed by control Name and filled on MouseEnter; each MouseLeave handler reads its key,
		/// so a leave with no earlier enter for that control throws KeyNotFoundException.
		/// </summary>
		private Dictionary<string, System.Drawing.Image> last_bt_state = new Dictionary<string, System.Drawing.Image>();
		private System.Drawing.Image last_bt_play_state;
		private bool _dragging = false;
		/// <summary>
		/// Mouse position at the start of a drag, in the coordinates of the control that got the
		/// mouse down.
		/// </summary>
		private Point _start_point = new Point(0, 0);
		public auto_update autoU;
		public zalnetec_anim intro;
		
		public MainForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			Common.setCulture();
			
			
			InitializeComponent();
			// The configuration must be read before init_form, which takes SelectedPath from it.
			Common.ste.ReadConfig(false);
			Common.sfpsettings.fillSettings();
			
			progressBar1.Visible = false;
			
			WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
			// Only logged below; nothing in this class changes behaviour on the result.
			bool hasAdministrativeRight = principal.IsInRole(WindowsBuiltInRole.Administrator);
			autoU = new auto_update();

			label_version.Text = "v."+autoU.About;
			toolStripMenuItem1.Visible = false;
			Common.createHeaderLog();
			Common.debug("version: "+autoU.About, true);
			toolversion.Text = "Version: "+autoU.About;
			Common.debug((hasAdministrativeRight)?"Running with full rights":"Running with limited rights", true);
			
			// checkUpdate runs off the UI thread; Timer_1000Tick polls autoU.downloading and
			// autoU.downloaded to show its progress.
			Thread thrAutoU = new Thread( new ThreadStart(autoU.checkUpdate));
			thrAutoU.Start();
			
			index_zalnetec.defaultValue();
			server_Form server = new server_Form();
				
			init_form();
			
			ftp = new ftpClass(this);
			ftp.targetDir = workPath;
			this.tool_status.Text = "connection en cours";
			// The connection is started before check_folder, which may block on a message box and
			// a folder dialog.
			this.ftp.startInit_connection();
			check_folder();
			
			if(server_mod)
			{
				Application.OpenForms[server.Name].Focus();
			}
			
			FormReady();
		}
		
		/// <summary>
		/// The URL is built from the process's working directory, not the executable's folder, so
		/// data/intro.html is looked up relative to wherever the launcher was started.
		/// </summary>
		public void playIntro()
		{
			string sProjectDirectory	= Directory.GetCurrentDirectory();
			string sPath = string.Format("file:///{0}/data/intro.html", sProjectDirectory);
			
			intro = new zalnetec_anim();
			intro.owner_panel = webBrowser1;
			intro.play(sPath);
			
		}
		
		void quit()
		{
			System.Windows.Forms.Application.Exit();
		}

		public void init_form()
		{
			this.dialog_folder = new FolderBrowserDialog();
			this.folder_path = Common.ste.GetOption("SelectedPath");
			this.dialog_folder.SelectedPath = this.folder_path;

			tool_status.Visible = true;
			
			tool_status.Text = "en attente";

			// The path is read back from the dialog, so workPath and the index use the same value
			// the folder dialog will show.
			this.folder_path = this.dialog_folder.SelectedPath;
			this.workPath = this.folder_path;
			this.index_zalnetec.workPath = this.folder_path;
			// Matches the form's client size of 879 by 569, so the intro covers the whole window.
			webBrowser1.Width = 879;
			webBrowser1.Height = 569;
			
			playIntro();
			
			// Any value other than "1", including the default "0", leaves the version label
			// unchanged.
			if(Common.ste.GetOption("nightly_mode", "0") == "1")
			{
				this.label_version.Text +=" Mode Béta activé";
			}
			
		}

		public bool check_folder()
		{
			bool retour = File.Exists(folder_path+"//arma3.exe");
			correct_folder = retour;
		
			// On success the folder is pushed to workPath, the indexer and ftp, which all read
			// their own copy.
			if(retour)
			{
				Common.debug("Dossier correct");
				this.workPath = this.folder_path;
				this.index_zalnetec.workPath = folder_path;
				this.ftp.targetDir = workPath;
				this.tool_status.Text = this.tool_status.Text + ". (Dossier correct)";
			}else{
				Common.debug("Dossier incorect");
				this.tool_status.Text = "Dossier incorect";
				this.mymsg.sTitle = "Dossier du jeu incorect!";
				this.mymsg.sMessage = "Vous devez selectionner le dossier d'arma 3\r\r" +
										"Par défaut il se trouve dans:\r" +
										"c://programmes files/steam/steamapps/common/Arma3";
				this.mymsg.show();
				// A confirmed selection saves the new path and checks it again. The prompt repeats
				// until the folder is valid or the dialog is cancelled; the last check's result stands.
				openFolder();
				retour = correct_folder;
			}
			
			return retour;
		}

		public void folder_changed()
		{
			// The path is saved before it is checked, so a folder that check_folder rejects is
			// still stored in the configuration.
			Common.ste.SetOption("SelectedPath", this.folder_path);
			Common.ste.SaveConfig(false);
			check_folder();
			
		}

		public void openFolder()
		{
			DialogResult result = this.dialog_folder.ShowDialog();
			// Cancelling leaves folder_path and correct_folder as they were.
			if (result == DialogResult.OK)
			{
				
				folder_path = this.dialog_folder.SelectedPath;
				folder_changed();
			}
		}



		public void onFinishDownload(int nbr)
		{
			this.dl_status.Text = Common.ConvertirTaille(ftp.octect_downloaded)+"/"+Common.ConvertirTaille(index_zalnetec.total_octect);
			// nbr is compared with the length of the list launch_Maj gave ftp; for a list of 3
			// files, calls with 1 and 2 only update dl_status, and the call with 3 sets the
			// finished state.
			if( nbr == ftp.files_list.Length)
			{
				this.tool_status.Text = "Téléchargement terminé";
				this.downloading = false;
					
				this.bt_play.Enabled = true;
				
				downloading = false;
				
				Common.debug("Download finished ");
				progressBar1.Value = progressBar1.Maximum;
				zalnetec_progress1.setVal(zalnetec_progress1.max);
				this.dl_status.Text = Common.ConvertirTaille(index_zalnetec.total_octect)+"/"+Common.ConvertirTaille(index_zalnetec.total_octect);
				Common.debug("Pass last download !");
			}

		}

		public void changeToolSpeed(string msg)
		{
			this.tool_speed.Text = msg;
		}

		public void updateProgressBar()
		{
			// The downloaded share of index_zalnetec.total_octect is scaled to
			// progressBar1.Maximum; a negative result leaves both bars unchanged, and one outside
			// the bar's range fills both.
			double prog = (ftp.octect_downloaded / this.index_zalnetec.total_octect)*progressBar1.Maximum;
			if(prog >= 0)
			if(	((int)prog) >= progressBar1.Minimum && ((int)prog) <= progressBar1.Maximum )
			{
				progressBar1.Value = ((int)prog);
				zalnetec_progress1.setVal(((int)prog));
			}else{
				progressBar1.Value = progressBar1.Maximum;
				zalnetec_progress1.setVal(zalnetec_progress1.max);
			}
		}

		public void initProgressBar()
		{
		
			
			// Both bars share a 10^8 scale, which fits in an int and overrides the designer's
			// 1,000,000, so one int value can drive both. Timer_indexTick sets
			// zalnetec_progress1.max to 200, so this must run again before every download.
			progressBar1.Maximum = (int)Math.Pow(10, 8);
			progressBar1.Value = 0;
			
			zalnetec_progress1.usePercent = true;
			zalnetec_progress1.resetProgressPos();
			zalnetec_progress1.setVal(zalnetec_progress1.min);
			
			zalnetec_progress1.max = Math.Pow(10, 8);
			
			this.dl_status.Text = Common.ConvertirTaille(ftp.octect_downloaded)+"/"+Common.ConvertirTaille(index_zalnetec.total_octect);
		}
		
		public void launch_Maj()
		{
			downloading = true;
			this.bt_play.Enabled = false;
			// ftp is reset before initProgressBar reads ftp.octect_downloaded for the dl_status
			// text.
			ftp.defaultValue();
			
			initProgressBar();
			
			// The list and counters are set before download_files, because onFinishDownload
			// compares its count with ftp.files_list.Length.
			ftp.files_list = index_zalnetec.file_list;
			ftp.files_downloaded = 0;
			ftp.octect_downloaded = 0;
			
			if(index_zalnetec.file_list.Length > 0)
			{
				this.tool_status.Text = "Téléchargement des fichiers";
				ftp.download_files();
				
			}else{
				
				Common.debug("no update to download", true);
				this.tool_status.Text = "Pas de mise à jour trouvée";
				this.bt_play.Enabled = true;
				
				zalnetec_progress1.setVal(zalnetec_progress1.max);
			}
		}

		/// <summary>
		/// Runs on the worker thread started by checkMaj; the open, queue, close to client.xml and
		/// read steps must run in that order.
		/// </summary>
		private void createAndReadIndex()
		{
			index_zalnetec.openIndexFile();
			
			index_zalnetec.gl_system_Path = workPath;
			FileStream fl = File.Open("mod_list.txt",FileMode.Open);
			StreamReader info = new StreamReader(fl);
			string mods_info = info.ReadToEnd();
			string[] mods;
			// mod_list.txt is read from the working directory and split on ';': "a;b" queues
			// workPath/a and workPath/b, and a trailing ';' queues workPath/ with an empty name.
			mods = mods_info.Split(';');
			Common.debug("**Mode count => "+mods.Length, true);
			fl.Close();
			
			foreach (var m in mods) {
				index_zalnetec.list_toIndexed = Common.AddToStringArray(index_zalnetec.list_toIndexed, workPath+"/"+m);
			}
			
			index_zalnetec.useProgress = true;
			index_zalnetec.launchIndexQueue();
			index_zalnetec.closeIndexFile("client.xml");
			index_zalnetec.readIndexFile();
			
		}
		
		/// <summary>
		/// Advances zalnetec_progress1 by one step per call.
		/// </summary>
		public void FileFounded()
		{
			zalnetec_progress1.increment();
		}
		
		public void checkMaj()
		{
			tool_status.Text = "Analyse des fichiers";
			Common.createHeaderLog();
			this.bt_play.Enabled = false;
			downloading = true;
			// createAndReadIndex runs off the UI thread. Timer_indexTick waits for indexing to be
			// false and index_done to be true before downloading, so both are set before it starts.
			index_zalnetec.indexing = true;
			index_zalnetec.index_done = false;
			Thread thr2 = new Thread( new ThreadStart(createAndReadIndex));
			thr2.Start();
		}

		public void showMajInfo()
		{
			// bt_play is enabled only with a valid folder and an empty file_list; launch_Maj runs
			// next and sets the final state.
			Common.debug("Total To Dl => "+Common.ConvertirTaille(index_zalnetec.total_octect));
			
			if(this.correct_folder && this.file_list.Length == 0)
			{
				this.bt_play.Enabled = true;
			}else{
				this.bt_play.Enabled = false;
			}
		}

		/// <summary>
		/// Downloads the server file before checkMaj, then turns on timer_index to follow the
		/// indexing.
		/// </summary>
		void Bt_startClick(object sender, EventArgs e)
		{
			this.tool_status.Text = "Recherche de mise à jour";
			this.bt_play.Enabled = false;
			ftp.defaultValue();
			ftp.downloadServerFile();
			
			checkMaj();
			this.timer_index.Enabled = true;
		}

		void Timer_1000Tick(object sender, EventArgs e)
		{
			
			// ftp.cur_speed is shown on every tick.
			changeToolSpeed(ftp.cur_speed);
			
			this.speed_ticks++;
			if(this.speed_ticks == 5)
			{
				this.speed_ticks = 0;
				ftp.resetSpeed();
			}
			
			// Progress is left alone while indexing, so the bouncing index animation is not
			// overwritten.
			if(this.progressBar1.Value <= progressBar1.Maximum && this.downloading)
			if(!index_zalnetec.indexing)
			{
				updateProgressBar();
				this.dl_status.Text = Common.ConvertirTaille(ftp.octect_downloaded)+"/"+Common.ConvertirTaille(index_zalnetec.total_octect);
			}
			
			// Runs only when the connection state differs from the last one copied into
			// readyToMaj.
			if(ftp.connected != readyToMaj )
			{
				 if(this.correct_folder)
				 {
				 	if(!downloading)
				 		{readyToMaj =  ftp.connected;}
				 	if(readyToMaj && first_check)
			 		{
				 		this.tool_status.Text = "Recherche de mise à jours";
						this.checkMaj();
						this.timer_index.Enabled = true;
						first_check = false;
			 		}
				 }
			}
			
			
			if(!mail_sending && !this.toolSendLogs.Enabled)
			{
				this.toolSendLogs.Enabled = true;
			}
			
			// While below 98 the shown percentage rises by a random 0.1 to 2.9 rounded to two
			// places, so it can pass 100: 97.9 plus 2.9 shows 100.8. Nothing in this method hides
			// the panel again.
			if(autoU.downloading || autoU.downloaded)
			{
				panel_autoMaj.Visible = true;
			
				if(autoU.percentage < 98)
				{
					autoU.percentage += Math.Round( GetRandomNumber(0.1, 2.9), 2);
				}
				
				if(autoU.downloaded)
				{
					autoU.downloaded = false;
				}
			
				this.label_autoMaj_percent.Text = autoU.percentage.ToString()+"%";
			}
			
		}

		/// <summary>
		/// Maps NextDouble's [0, 1) onto [minimum, maximum): 0.5 with 0.1 and 2.9 gives 1.5.
		/// </summary>
		public double GetRandomNumber(double minimum, double maximum)
        { 
            Random random = new Random();
            return random.NextDouble() * (maximum - minimum) + minimum;
        }
		void VérifierVersionToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Forces a fresh connection and starts the timeout timer, which only logs the
			// connection state.
			ftp.connected = false;
			ftp.startInit_connection();
			timeout.Enabled = true;
			
		}
		/// <summary>
		/// Logs every 25 s while enabled; it does not stop itself.
		/// </summary>
		void TimeoutTick(object sender, EventArgs e)
		{
			
			Common.debug("timeOut )> "+ftp.connected);
		}

		void Bt_playClick(object sender, EventArgs e)
		{
			ProcessStartInfo myprocess = new ProcessStartInfo();
			myprocess.FileName = workPath+"\\arma3.exe";
			myprocess.Verb ="runas";
			
			FileStream fl = File.Open("mod_list.txt",FileMode.Open);
			StreamReader info = new StreamReader(fl);
			string mods_info = info.ReadToEnd();
			string[] mods;
			mods = mods_info.Split(';');
			fl.Close();
			
			string mod_name = "";
			string mod_ajoute = "";
			
			// Splitting on ';' and joining with ';' gives back the file's text, so mod_name is the
			// whole of mod_list.txt.
			foreach (var m in mods) {
				mod_name = mod_name + mod_ajoute + m;
				mod_ajoute = ";";
			}
			
			// The URL is Common.sfpsettings.param, the exe_param option and -mod= followed by the
			// mod list, each separated by a space.
			string path = "steam://run/107410//"+Common.sfpsettings.param+" "+Common.ste.GetOption("exe_param")+" -mod="+mod_name;
			Process.Start(path);
			Common.debug("start => "+path);
			// The launcher exits right after starting the game.
			quit();
		}
		void NouvelleVersionToolStripMenuItemClick(object sender, EventArgs e)
		{
			this.bt_play.Enabled = false;
			ftp.downloadServerFile();
			
			checkMaj();
			this.timer_index.Enabled = true;
		}
		
		
	
		void MainFormLoad(object sender, EventArgs e)
		{
		}

		void Timer_indexTick(object sender, EventArgs e)
		{
			
			// These are set on every tick, so initProgressBar must restore percent mode and the
			// 10^8 maximum before a download.
			zalnetec_progress1.usePercent = false;
			zalnetec_progress1.max = 200;
			if(!this.progress_inversed)
			{
				if(last_fileFounded != index_zalnetec.fileFounded)
				zalnetec_progress1.increment();
			}
			
			// The custom bar's text shows how many files indexing has found so far.
			zalnetec_progress1.setText(index_zalnetec.fileFounded.ToString());
			
			if(zalnetec_progress1.val == zalnetec_progress1.max || zalnetec_progress1.val == zalnetec_progress1.min)
			{
				if(this.progress_inversed)
				{
					this.progress_inversed = false;
				}else{
					
					this.progress_inversed = true;
				}

			}
			
			last_fileFounded = index_zalnetec.fileFounded;
			
			if(index_zalnetec.indexing)
			{
				// Keeps the timer running for as long as indexing goes on.
				this.timer_index.Enabled = true;
			}else{			
				// Indexing has ended. showMajInfo must come before launch_Maj, because
				// launch_Maj sets the final state of bt_play.
				if(index_zalnetec.index_done)
				{
					timer_index.Enabled = false;
					// Both flags are cleared before launch_Maj, so a later tick does not start the
					// download a second time.
					index_zalnetec.index_done = false;
					index_zalnetec.indexing = false;
					showMajInfo();
					
					launch_Maj();
				}
			}
		}
		
		
		void ToolSendLogClick(object sender, EventArgs e)
		{
			Send_log SendLogForm = new Send_log();
			
			if(SendLogForm.show_custom() == DialogResult.OK)
			{
				SendLogs();
			}
		}
		
		void SendLogs()
		{
			this.mail_sending = true;
			
			// Reads zalnetec_log.log from the working directory, decodes it with
			// Common.DecrypterString and mails the result.
			FileStream fl = File.Open("zalnetec_log.log",FileMode.Open);
			StreamReader info = new StreamReader(fl);
			string contenu_log = info.ReadToEnd();
			fl.Close();
			
			Mail.SendMail(Common.DecrypterString(contenu_log));
			this.mail_sending = false;
		}
		void Ip_folderKeyUp(object sender, KeyEventArgs e)
		{
			
		}
		void Button2Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Application.Exit();
		}
		
		void ToolStripMenuItem1Click(object sender, EventArgs e)
		{
			mymsg.show();
		}
		
		void TestbuttonClick(object sender, EventArgs e)
		{
		}

		public void FormReady()
		{
		}

		public void sendInfoLaunching()
		{
			string app_version = autoU.About;
			// A form-encoded request; the username, defaulting to "unknow_launcher", and the
			// version are URL-encoded, the nightly flag and connecting time are added as they are.
			string post_data = "pseudo="+HttpUtility.UrlEncode(Common.ste.GetOption("username", "unknow_launcher"));
			post_data += "&appversion="+HttpUtility.UrlEncode(app_version);
			post_data += "&bLaunching=1";
			post_data += "&bNightly="+Common.ste.GetOption("nightly_mode", "0") ;
			post_data += "&time="+this.ftp.ConnectingTime.ToString() ;
			this.oDb.sendRequest(post_data);
		}
		
		
		void JoueursToolStripMenuItemClick(object sender, EventArgs e)
		{
			ZALNETECBrowser browser = new ZALNETECBrowser();
			browser.sTitle = "Joueurs";
			browser.showWithUrl(Common.sfpsettings.url_userday);
		}
		
		void ForumToolStripMenuItemClick(object sender, EventArgs e)
		{
			ZALNETECBrowser browser = new ZALNETECBrowser();
			browser.changeSize(1200, 700);
			browser.sTitle = "Forum";
			browser.showWithUrl(Common.sfpsettings.url_forum);
		}
		void Button1Click(object sender, EventArgs e)
		{
			webBrowser1.Visible = true;
			playIntro();
		}
		
		void Panel_bt_minizeClick(object sender, EventArgs e)
		{
			this.WindowState = FormWindowState.Minimized;
		}
		
		void Panel_bt_exitClick(object sender, EventArgs e)
		{
			this.quit();
		}
		
		/// <summary>
		/// Needs intro, which playIntro sets during init_form, to change the volume.
		/// </summary>
		public void switchToLauncher()
		{
			webBrowser1.Visible = false;
			
			panel2.Visible = true;
			timer_slideshow.Start();

			// The volume option is a percentage: the default "50" becomes 0.5.
			double d_vol = (double.Parse( Common.ste.GetOption("volume", "50"))/100);
			intro.changeIntroVolume(d_vol.ToString());
		}
		/// <summary>
		/// Stops on its first tick, so each start gives a single 10.7 s delay.
		/// </summary>
		void Timer_IntroTick(object sender, EventArgs e)
		{
			timer_Intro.Stop();
		}
		
		void Timer_25fpsTick(object sender, EventArgs e)
		{
		}
		
		void Panel_bt_settingsClick(object sender, EventArgs e)
		{
			settingForm settingform = new settingForm(this.intro);
			settingform.ShowDialog();
			
			// After the modal settings dialog closes, the path is saved and checked again even if
			// it did not change, so an invalid folder prompts again.
			folder_path = Common.ste.GetOption("SelectedPath");
			folder_changed();
		}
		
		void WebBrowser1NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A new window requested by the intro page is cancelled and used as the signal to show
			// the launcher.
			e.Cancel = true;
			this.switchToLauncher();
		}
		
		void Bt_playEnabledChanged(object sender, EventArgs e)
		{
			if(this.bt_play.Enabled)
			bt_play.Image = images.bt_on_03;
			else
			bt_play.Image = images.bt_off_03; 
			// A change during the hover is what leaving the button restores.
			last_bt_play_state = bt_play.Image;
		}
		
		void Timer_slideshowTick(object sender, EventArgs e)
		{
			System.Drawing.Image img_temp = slide_show1.Image;
			slide_show1.Image = nextSlide;
			nextSlide = img_temp;
			
			// Each 10 s tick swaps the two slides.
			timer_slideshow.Start();
		}
		
		void Bt_playMouseEnter(object sender, EventArgs e)
		{
			// The current image, on or off, is saved so leaving restores it.
			last_bt_play_state = bt_play.Image;
			bt_play.Image = images.bt_hover_03;
		}
		
		void Bt_playMouseLeave(object sender, EventArgs e)
		{
			bt_play.Image = last_bt_play_state;
		}
		
		void Bt_SettingsMouseEnter(object sender, EventArgs e)
		{
			this.last_bt_state[panel_bt_settings.Name] = panel_bt_settings.Image;
			panel_bt_settings.Image = images.settings_on_2_03_03;
		}
		
		void Bt_SettingsMouseLeave(object sender, EventArgs e)
		{
			panel_bt_settings.Image = last_bt_state[panel_bt_settings.Name];
		}
		void MainFormMouseDown(object sender, MouseEventArgs e)
		{
			// The form, panel2 and menuStrip1 all route here, so a drag can start on any of them.
			this._dragging = true;
			this._start_point = new Point(e.X, e.Y);
			
		}
		void MainFormMouseUp(object sender, MouseEventArgs e)
		{
			this._dragging = false;
		}
		void MainFormMouseMove(object sender, MouseEventArgs e)
		{
			if (this._dragging)
			{
				Point p = PointToScreen(e.Location);
				// The form's corner keeps the grab offset from the cursor: a grab at (100, 50)
				// with the cursor at screen (600, 400) places the form at (500, 350).
				this.Location = new Point(p.X - this._start_point.X, p.Y - this._start_point.Y);
			}
		}
		void MainFormMouseLeave(object sender, EventArgs e)
		{
			// Leaving the form or panel ends a drag, so a release outside the window does not
			// leave it stuck on.
			this._dragging = false;
		}
		void MenuStrip1MouseLeave(object sender, EventArgs e)
		{
			this._dragging = false;
		}
		
		void Bt_forumMouseEnter(object sender, EventArgs e)
		{
			this.last_bt_state[bt_forum.Name] = bt_forum.Image;
			bt_forum.Image = images.forum_hover;
		}
		void Bt_forumMouseLeave(object sender, EventArgs e)
		{
			bt_forum.Image = last_bt_state[bt_forum.Name];
		}
		/// <summary>
		/// Opens the same forum window as the Forum menu item.
		/// </summary>
		void Bt_forumClick(object sender, EventArgs e)
		{
			ZALNETECBrowser browser = new ZALNETECBrowser();
			browser.changeSize(1200, 700);
			browser.sTitle = "Forum";
			browser.showWithUrl(Common.sfpsettings.url_forum);
		}
		void Bt_changelogMouseEnter(object sender, EventArgs e)
		{
			this.last_bt_state[bt_changelog.Name] = bt_changelog.Image;
			bt_changelog.Image = images.changelog_hover;
		}
		
		void Bt_changelogMouseLeave(object sender, EventArgs e)
		{
			bt_changelog.Image = this.last_bt_state[bt_changelog.Name];
		}
		
		void Bt_changelogClick(object sender, EventArgs e)
		{
			ZALNETECBrowser browser = new ZALNETECBrowser();
			browser.changeSize(1200, 700);
			browser.sTitle = "Changelog";
			browser.showWithUrl(Common.sfpsettings.url_forum_lastchangelog);
		}
		void Bt_tsMouseEnter(object sender, EventArgs e)
		{
			this.last_bt_state[bt_ts.Name] = bt_ts.Image;
			bt_ts.Image = images.ts_hover;
		}
		
		void Bt_tsMouseLeave(object sender, EventArgs e)
		{
			bt_ts.Image = this.last_bt_state[bt_ts.Name];
		}
		void Bt_tsClick(object sender, EventArgs e)
		{
			// The URL is passed to the shell, which opens it with its registered handler.
			Process.Start(Common.sfpsettings.url_ts);
		}
		
		void Bt_guideMouseEnter(object sender, EventArgs e)
		{
			this.last_bt_state[bt_guide.Name] = bt_guide.Image;
			bt_guide.Image = images.guide_hover_07;
		}
		
		void Bt_guideMouseLeave(object sender, EventArgs e)
		{
			bt_guide.Image = this.last_bt_state[bt_guide.Name];
		}
		void Bt_guideClick(object sender, EventArgs e)
		{
			ZALNETECBrowser browser = new ZALNETECBrowser();
			browser.changeSize(1200, 700);
			browser.sTitle = "Guide";
			browser.showWithUrl(Common.sfpsettings.url_guide);
		}
	}
}
