/*
 * Drives the launcher end to end through its own forms. Each test builds a throwaway working
 * folder and game folder with Launcher, answers modal dialogs with Dialogs, creates the splash as
 * Program.Main does, and pumps the message loop with Ui.Until until the state it checks arrives.
 * Ui.Until fails the test after 30 seconds by default. Private fields and handlers are reached by
 * reflection, so renaming a control or handler breaks these tests at run time rather than at build
 * time. Server state is read back from the stubs folder (served mods, releases, mail.log) and from
 * the stats chart over HTTP.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace torrimex.Tests
{
	/// <summary>The jobs, through the launcher as Program.Main starts it; needs stubs/start running.</summary>
	public class LauncherTests
	{
		/// <summary>
		/// Gives the content of a mod file as the server serves it, with the path relative to
		/// stubs/ftp/mods; local files are compared against it after an update.
		/// </summary>
		static string Served(string path)
		{
			return File.ReadAllText(Path.Combine(Ui.Stubs, "ftp", "mods", path));
		}

		static int LaunchesToday()
		{
			// Counts today's launches from the row whose first cell is today's date in yyyy-MM-dd
			// form. It gives 0 while that row is absent, so the day's first launch moves the count
			// from 0 to 1.
			string chart = new WebClient().DownloadString("http://launcher-server.example/charts/stat_charts_day.php");
			Match m = Regex.Match(chart, "<td>" + DateTime.Now.ToString("yyyy-MM-dd") + "</td><td>(\\d+)</td>");
			return m.Success ? int.Parse(m.Groups[1].Value) : 0;
		}

		[Fact]
		public void A_folder_without_the_game_shows_the_message_then_the_folder_picker()
		{
			// Without arma3.exe in the game folder, the splash shows the wrong-folder message and
			// then the folder picker. Dialogs closes both and records them in that order, and no
			// main form is open afterwards.
			using (Launcher l = new Launcher(gameFolder: false))
			using (Dialogs d = new Dialogs())
			{
				new splash();
				Assert.Equal(new[] { "Dossier du jeu incorect!", "Browse For Folder" }, d.Seen);
				Assert.Null(Application.OpenForms["MainForm"]);
			}
		}

		[Fact]
		public void Start_shows_the_launcher_screen_once_the_intro_ends()
		{
			using (Launcher l = new Launcher())
			using (new Dialogs())
			{
				l.Start();
				Assert.False(Ui.Get<WebBrowser>(l.Main, "webBrowser1").Visible);
				Assert.Equal("v.1.0.0 (r0)", Ui.Get<Label>(l.Main, "label_version").Text);
				Assert.True(Ui.Get<System.Windows.Forms.Timer>(l.Main, "timer_slideshow").Enabled);
			}
		}

		[Fact]
		public void Start_fetches_settings_reports_the_launch_and_updates_the_mods()
		{
			// Read before the launcher starts, so that this launch's report is what raises the
			// count by one.
			int launches = LaunchesToday();
			using (Launcher l = new Launcher())
			using (new Dialogs())
			{
				l.Start();
				Assert.Equal("-nosplash -world=empty", Common.sfpsettings.param);
				Assert.Equal("Téléchargement terminé", l.Status);
				Assert.True(Ui.Get<PictureBox>(l.Main, "bt_play").Enabled);
				// extra.txt is not served, so the update deletes it. core.pbo started as "old
				// core" and maps.pbo was missing, so both must now equal the served files.
				Assert.False(File.Exists(Path.Combine(l.Game, "@zalnetec_core", "extra.txt")));
				Assert.Equal(Served("@zalnetec_core/addons/core.pbo"), File.ReadAllText(Path.Combine(l.Game, "@zalnetec_core", "addons", "core.pbo")));
				Assert.Equal(Served("@zalnetec_maps/addons/maps.pbo"), File.ReadAllText(Path.Combine(l.Game, "@zalnetec_maps", "addons", "maps.pbo")));
				Assert.Equal(2, l.Main.index_zalnetec.file_list.Length);
				// total_octect must be the sum of the two served files' lengths as Served reads
				// them.
				Assert.Equal(Served("@zalnetec_core/addons/core.pbo").Length + Served("@zalnetec_maps/addons/maps.pbo").Length, l.Main.index_zalnetec.total_octect);
				Assert.False(l.Main.autoU.hasMaj);
				// The launch report is waited for rather than checked at once, since it may arrive
				// after Start has returned.
				Ui.Until(() => LaunchesToday() == launches + 1);

				// Refused by the FTP server: nothing was downloaded, so it is not connected.
				Common.sfpsettings.ftpMaj_pwd = "faux";
				// Join waits for the connection thread, so connected is final when it is read.
				ftpClass refused = new ftpClass(l.Main);
				refused.startInit_connection();
				refused.ftp_thread.Join();
				Assert.False(refused.connected);
			}
		}

		[Fact]
		public void A_mod_file_that_fails_to_download_keeps_play_disabled()
		{
			using (Launcher l = new Launcher())
			using (new Dialogs())
			using (new FileStream(Path.Combine(l.Game, "@zalnetec_core", "addons", "core.pbo"), FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				// The game holds core.pbo open: it is indexed, but can't be written.
				new splash();
				// The splash is created directly, because Start would wait for a "Téléchargement
				// terminé" status that this failed download never reaches.
				l.Main = (MainForm)Application.OpenForms["MainForm"];
				// Waits until the download phase has begun and the WebClient is idle, meaning the
				// locked file has been tried. Pump then gives late callbacks a second; the status
				// must not have moved on.
				Ui.Until(() => l.Status == "Téléchargement des fichiers" && !Ui.Get<WebClient>(l.Main.ftp, "client").IsBusy);
				Pump();
				Assert.Equal("Téléchargement des fichiers", l.Status);
				Assert.False(Ui.Get<PictureBox>(l.Main, "bt_play").Enabled);
			}
		}

		/// <summary>Lets what is under way end: a second of the message loop.</summary>
		static void Pump()
		{
			DateTime end = DateTime.Now.AddSeconds(1);
			Ui.Until(() => DateTime.Now > end);
		}

		[Fact]
		public void Remote_settings_fix_a_stored_volume_with_a_point()
		{
			// The options follow SelectedPath in Settings.txt. server_mod is already true after
			// the Launcher constructor, and fillSettings turns the stored volume 0.5 into 50.
			using (Launcher l = new Launcher("volume%%%0.5$$$server_mod%%%true$$$"))
			{
				Assert.True(Common.sfpsettings.server_mod);
				Common.sfpsettings.fillSettings();
				Assert.Equal("50", Common.ste.GetOption("volume"));
				Assert.Equal("ftp://launcher-server.example:2121/mods", Common.sfpsettings.ftpMaj_uri);
				Assert.True(Common.sfpsettings.AutoExecuteMaj);
			}
		}

		[Fact]
		public void Play_and_TeamSpeak_reach_the_shell_which_cannot_open_their_urls_here()
		{
			using (Launcher l = new Launcher())
			using (new Dialogs())
			{
				l.Start();
				foreach (string click in new[] { "Bt_playClick", "Bt_tsClick" })
				{
					// The handlers run through reflection, so the shell's Win32Exception arrives
					// wrapped in a TargetInvocationException.
					TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => Ui.Call(l.Main, click, null, EventArgs.Empty));
					Assert.IsType<Win32Exception>(e.InnerException);
				}
			}
		}

		[Fact]
		public void Settings_dialog_saves_the_options_and_hands_the_volume_to_the_intro()
		{
			string folder = null;
			using (Launcher l = new Launcher())
			using (new Dialogs(f =>
			{
				// The folder picker is answered with its accept button. Every dialog other than
				// the settings form is simply closed.
				if (f.Text == "Browse For Folder")
				{
					// The picker starts on the game folder: OK picks it.
					f.AcceptButton.PerformClick();
					return true;
				}
				if (!(f is settingForm)) return Dialogs.Close(f);
				// folder is null on the first round, so the path field keeps the game folder; on
				// the second round it gets the working folder, which has no game.
				if (folder != null) Ui.Get<TextBox>(f, "text_path").Text = folder;
				Ui.Get<TextBox>(f, "text_username").Text = "joueur";
				Ui.Get<TextBox>(f, "text_param").Text = "-window";
				Ui.Get<NumericUpDown>(f, "num_volume").Value = 30;
				Ui.Get<CheckBox>(f, "check_nightly").Checked = true;
				Ui.Get<Button>(f, "bt_save").PerformClick();
				return true;
			}))
			{
				l.Start();
				Ui.Call(l.Main, "Panel_bt_settingsClick", null, EventArgs.Empty);
				// Settings.txt is rewritten with the keys in this order, using the %%% and $$$
				// separators, and the checked nightly box is stored as 1.
				Assert.Equal("SelectedPath%%%" + l.Game + "$$$volume%%%30$$$exe_param%%%-window$$$username%%%joueur$$$nightly_mode%%%1$$$",
					File.ReadAllText("Settings.txt"));
				HtmlElementCollection scripts = Ui.Get<WebBrowser>(l.Main, "webBrowser1").Document.GetElementsByTagName("script");
				// The volume reaches the intro as the last script element added to its page: 30 in
				// the dialog becomes 0.3.
				Assert.Equal("function try_volume(){volume_sound = 0.3;}", scripts[scripts.Count - 1].GetAttribute("text"));
				Assert.True(l.Main.correct_folder);

				// A folder without the game, then the game folder picked when asked: the folder is correct.
				folder = l.Dir;
				Ui.Call(l.Main, "Panel_bt_settingsClick", null, EventArgs.Empty);
				Assert.StartsWith("SelectedPath%%%" + l.Game + "$$$", File.ReadAllText("Settings.txt"));
				Assert.True(l.Main.correct_folder);
			}
		}

		[Fact]
		public void Forum_button_shows_the_servers_page_under_its_title()
		{
			string title = null, page = null;
			using (Launcher l = new Launcher())
			using (new Dialogs(f =>
			{
				if (!(f is ZALNETECBrowser)) return Dialogs.Close(f);
				HtmlDocument document = Ui.Get<WebBrowser>(f, "webBrowser1").Document;
				// The browser's document is null until its page has loaded. Returning false leaves
				// the dialog open for Dialogs' next tick.
				if (document == null) return false;
				page = document.Title;
				title = Ui.Get<Label>(f, "labelTitle").Text;
				Ui.Get<Button>(f, "button1").PerformClick();
				return true;
			}))
			{
				l.Start();
				// Dialogs only answers modal forms, so the browser form must open modally; the
				// asserts run once this call returns.
				Ui.Call(l.Main, "Bt_forumClick", null, EventArgs.Empty);
				Assert.Equal("Forum", title);
				Assert.Equal("Forum", page);
			}
		}

		[Fact]
		public void Send_logs_mails_the_decrypted_log_with_the_system_information()
		{
			string mails = Path.Combine(Ui.Stubs, "run", "mail.log");
			// Only what the mail log gains after this point is read, so earlier mails cannot
			// satisfy the test.
			long before = new FileInfo(mails).Length;
			using (Launcher l = new Launcher())
			using (new Dialogs(f =>
			{
				if (!(f is Send_log)) return Dialogs.Close(f);
				Ui.Get<Button>(f, "bt_send").PerformClick();
				return true;
			}))
			{
				l.Start();
				Ui.Call(l.Main, "ToolSendLogClick", null, EventArgs.Empty);
			}
			string mail = "";
			// The mail is awaited after the launcher is disposed; "END MESSAGE" shows that the
			// whole mail has been written.
			Ui.Until(() => (mail = Tail(mails, before)).Contains("END MESSAGE"));
			Assert.Contains("Subject: Logs _ Launcher", mail);
			Assert.Contains("From: \"Programme_TorriMex\" <launcher@mail.example>", mail);
			Assert.Contains("ZALNETEC LOG", mail);
			Assert.Contains("Connected ! time:", mail);
			Assert.Contains("<br>CountryCode: CH<br>Nom de machine: " + Environment.MachineName + "<br>RegisteredUser: " + Environment.UserName, mail);
		}

		static string Tail(string path, long from)
		{
			// ReadWrite sharing lets the log be opened while the writer may still hold it.
			using (FileStream f = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				f.Position = from;
				return new StreamReader(f).ReadToEnd();
			}
		}

		[Fact]
		public void Nightly_mode_downloads_and_runs_the_newer_setup()
		{
			using (Launcher l = new Launcher("nightly_mode%%%1$$$"))
			using (Dialogs d = new Dialogs())
			{
				l.Start();
				Ui.Until(() => File.Exists("setup.log") && File.ReadAllText("setup.log").Contains(" ran from " + l.Dir));
				Assert.Equal(new[] { "Maj automatique du launcher" }, d.Seen);
				Assert.Equal("1.1.0 (r0)", l.Main.autoU.nextVersion);
				Assert.Equal(File.ReadAllBytes(Path.Combine(Ui.Stubs, "ftp", "launcher", "torrimex_setup_1.1.0.exe")), File.ReadAllBytes("setup.exe"));
				Assert.True(Ui.Get<Panel>(l.Main, "panel_autoMaj").Visible);

				// A release the server does not have: nothing is run.
				File.Delete("setup.log");
				// With the next release pointed at a file the server lacks, the download must end
				// without running a setup or opening a new dialog.
				l.Main.autoU.nextMaj.sFileName = "absent.exe";
				l.Main.autoU.downloadSetup();
				Ui.Until(() => !l.Main.autoU.downloading);
				Pump();
				Assert.Equal(new[] { "Maj automatique du launcher" }, d.Seen);
				Assert.False(File.Exists("setup.log"));
			}
		}

		[Fact]
		public void Window_drags_by_mouse_and_swaps_hover_images()
		{
			using (Launcher l = new Launcher())
			using (new Dialogs())
			{
				l.Start();
				Point start = l.Main.Location;
				// Mouse down at (10,5) then a move to (30,25): the form moves by the offset from
				// the press point, (20,20).
				Ui.Call(l.Main, "MainFormMouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 10, 5, 0));
				Ui.Call(l.Main, "MainFormMouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0));
				Assert.Equal(new Point(start.X + 20, start.Y + 20), l.Main.Location);
				Ui.Call(l.Main, "MainFormMouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, 30, 25, 0));
				// After mouse up, a move with no button held must leave the form where it is.
				Ui.Call(l.Main, "MainFormMouseMove", null, new MouseEventArgs(MouseButtons.None, 0, 90, 90, 0));
				Assert.Equal(new Point(start.X + 20, start.Y + 20), l.Main.Location);

				PictureBox forum = Ui.Get<PictureBox>(l.Main, "bt_forum");
				Image on = forum.Image;
				Ui.Call(l.Main, "Bt_forumMouseEnter", null, EventArgs.Empty);
				// NotSame and Same compare references, so leaving must put back the very image
				// object that was shown before.
				Assert.NotSame(on, forum.Image);
				Ui.Call(l.Main, "Bt_forumMouseLeave", null, EventArgs.Empty);
				Assert.Same(on, forum.Image);
			}
		}
	}
}
