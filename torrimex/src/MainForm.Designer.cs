namespace torrimex
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer timer_1000;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.PictureBox bt_play;
		private System.Windows.Forms.Timer timeout;
		private System.Windows.Forms.RichTextBox logbox;
		private System.Windows.Forms.Timer timer_index;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.PictureBox bt_forum;
		private System.Windows.Forms.PictureBox bt_changelog;
		private System.Windows.Forms.PictureBox bt_ts;
		private System.Windows.Forms.PictureBox bt_guide;
		private System.Windows.Forms.Label label_autoMaj_percent;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel_autoMaj;
		private System.Windows.Forms.Label label_version;
		private System.Windows.Forms.PictureBox slide_show1;
		private System.Windows.Forms.WebBrowser webBrowser1;
		private System.Windows.Forms.Timer timer_25fps;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Timer timer_Intro;
		private System.Windows.Forms.Timer timer_slideshow;
		private System.Windows.Forms.Label tool_speed;
		private System.Windows.Forms.Panel panel_bt_exit;
		private System.Windows.Forms.PictureBox panel_bt_settings;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel_bt_minize;
		private System.Windows.Forms.Label label1;
		private lorvano.zalnetec_progress zalnetec_progress1;
		private System.Windows.Forms.ToolStripMenuItem forumToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem joueursToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem zalneTecBrowserToolStripMenuItem;
		private System.Windows.Forms.Label dl_status;
		private System.Windows.Forms.Button testbutton;
		private System.Windows.Forms.ToolStripMenuItem toolversion;
		private System.Windows.Forms.ToolStripMenuItem toolSendLog;
		private System.Windows.Forms.ToolStripMenuItem toolSendLogs;
		private System.Windows.Forms.Label tool_status;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.timer_1000 = new System.Windows.Forms.Timer(this.components);
			this.timeout = new System.Windows.Forms.Timer(this.components);
			this.logbox = new System.Windows.Forms.RichTextBox();
			this.timer_index = new System.Windows.Forms.Timer(this.components);
			this.testbutton = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.toolSendLogs = new System.Windows.Forms.ToolStripMenuItem();
			this.toolSendLog = new System.Windows.Forms.ToolStripMenuItem();
			this.toolversion = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.zalneTecBrowserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.joueursToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.forumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.zalnetec_progress1 = new lorvano.zalnetec_progress();
			this.label1 = new System.Windows.Forms.Label();
			this.panel_bt_minize = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.bt_guide = new System.Windows.Forms.PictureBox();
			this.bt_ts = new System.Windows.Forms.PictureBox();
			this.bt_changelog = new System.Windows.Forms.PictureBox();
			this.bt_forum = new System.Windows.Forms.PictureBox();
			this.panel_bt_settings = new System.Windows.Forms.PictureBox();
			this.panel_autoMaj = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.label_autoMaj_percent = new System.Windows.Forms.Label();
			this.label_version = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.tool_status = new System.Windows.Forms.Label();
			this.dl_status = new System.Windows.Forms.Label();
			this.tool_speed = new System.Windows.Forms.Label();
			this.panel_bt_exit = new System.Windows.Forms.Panel();
			this.bt_play = new System.Windows.Forms.PictureBox();
			this.slide_show1 = new System.Windows.Forms.PictureBox();
			this.webBrowser1 = new System.Windows.Forms.WebBrowser();
			this.timer_slideshow = new System.Windows.Forms.Timer(this.components);
			this.timer_Intro = new System.Windows.Forms.Timer(this.components);
			this.timer_25fps = new System.Windows.Forms.Timer(this.components);
			this.menuStrip1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bt_guide)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bt_ts)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bt_changelog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bt_forum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel_bt_settings)).BeginInit();
			this.panel_autoMaj.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bt_play)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.slide_show1)).BeginInit();
			this.SuspendLayout();
			// 
			// timer_1000
			// 
			this.timer_1000.Enabled = true;
			this.timer_1000.Interval = 500;
			this.timer_1000.Tick += new System.EventHandler(this.Timer_1000Tick);
			// 
			// timeout
			// 
			this.timeout.Interval = 25000;
			this.timeout.Tick += new System.EventHandler(this.TimeoutTick);
			// 
			// logbox
			// 
			this.logbox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
| System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
			this.logbox.Location = new System.Drawing.Point(398, 18);
			this.logbox.Name = "logbox";
			this.logbox.Size = new System.Drawing.Size(247, 75);
			this.logbox.TabIndex = 5;
			this.logbox.Text = "";
			this.logbox.Visible = false;
			// 
			// timer_index
			// 
			this.timer_index.Tick += new System.EventHandler(this.Timer_indexTick);
			// 
			// testbutton
			// 
			this.testbutton.Location = new System.Drawing.Point(491, 403);
			this.testbutton.Name = "testbutton";
			this.testbutton.Size = new System.Drawing.Size(75, 23);
			this.testbutton.TabIndex = 8;
			this.testbutton.Text = "button1";
			this.testbutton.UseVisualStyleBackColor = true;
			this.testbutton.Visible = false;
			this.testbutton.Click += new System.EventHandler(this.TestbuttonClick);
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(12, 27);
			this.progressBar1.Maximum = 1000000;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(848, 15);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 0;
			// 
			// toolSendLogs
			// 
			this.toolSendLogs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolSendLog,
									this.toolversion});
			this.toolSendLogs.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.toolSendLogs.ForeColor = System.Drawing.Color.White;
			this.toolSendLogs.Name = "toolSendLogs";
			this.toolSendLogs.Size = new System.Drawing.Size(125, 20);
			this.toolSendLogs.Text = "Informations et log";
			// 
			// toolSendLog
			// 
			this.toolSendLog.Name = "toolSendLog";
			this.toolSendLog.Size = new System.Drawing.Size(160, 22);
			this.toolSendLog.Text = "Envoyer les logs";
			this.toolSendLog.Click += new System.EventHandler(this.ToolSendLogClick);
			// 
			// toolversion
			// 
			this.toolversion.Name = "toolversion";
			this.toolversion.Size = new System.Drawing.Size(160, 22);
			this.toolversion.Text = "Version";
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.toolStripMenuItem1.ForeColor = System.Drawing.Color.White;
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(60, 20);
			this.toolStripMenuItem1.Text = "Options";
			this.toolStripMenuItem1.Click += new System.EventHandler(this.ToolStripMenuItem1Click);
			// 
			// zalneTecBrowserToolStripMenuItem
			// 
			this.zalneTecBrowserToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.joueursToolStripMenuItem,
									this.forumToolStripMenuItem});
			this.zalneTecBrowserToolStripMenuItem.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.zalneTecBrowserToolStripMenuItem.ForeColor = System.Drawing.Color.White;
			this.zalneTecBrowserToolStripMenuItem.Name = "zalneTecBrowserToolStripMenuItem";
			this.zalneTecBrowserToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
			this.zalneTecBrowserToolStripMenuItem.Text = "ZALNETECBrowser";
			// 
			// joueursToolStripMenuItem
			// 
			this.joueursToolStripMenuItem.Name = "joueursToolStripMenuItem";
			this.joueursToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
			this.joueursToolStripMenuItem.Text = "Joueurs";
			this.joueursToolStripMenuItem.Click += new System.EventHandler(this.JoueursToolStripMenuItemClick);
			// 
			// forumToolStripMenuItem
			// 
			this.forumToolStripMenuItem.Name = "forumToolStripMenuItem";
			this.forumToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
			this.forumToolStripMenuItem.Text = "Forum";
			this.forumToolStripMenuItem.Click += new System.EventHandler(this.ForumToolStripMenuItemClick);
			// 
			// menuStrip1
			// 
			this.menuStrip1.AutoSize = false;
			this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
			this.menuStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("menuStrip1.BackgroundImage")));
			this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolSendLogs,
									this.toolStripMenuItem1,
									this.zalneTecBrowserToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(722, 24);
			this.menuStrip1.TabIndex = 2;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			this.menuStrip1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainFormMouseDown);
			this.menuStrip1.MouseLeave += new System.EventHandler(this.MenuStrip1MouseLeave);
			this.menuStrip1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainFormMouseMove);
			this.menuStrip1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainFormMouseUp);
			// 
			// zalnetec_progress1
			// 
			this.zalnetec_progress1.BackColor = System.Drawing.Color.Transparent;
			this.zalnetec_progress1.Location = new System.Drawing.Point(70, 464);
			this.zalnetec_progress1.Name = "zalnetec_progress1";
			this.zalnetec_progress1.Size = new System.Drawing.Size(575, 35);
			this.zalnetec_progress1.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Verdana", 8.25F);
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(540, 203);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 23);
			this.label1.TabIndex = 5;
			this.label1.Text = "label1";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.Visible = false;
			// 
			// panel_bt_minize
			// 
			this.panel_bt_minize.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panel_bt_minize.Location = new System.Drawing.Point(774, 86);
			this.panel_bt_minize.Name = "panel_bt_minize";
			this.panel_bt_minize.Size = new System.Drawing.Size(27, 19);
			this.panel_bt_minize.TabIndex = 3;
			this.panel_bt_minize.Click += new System.EventHandler(this.Panel_bt_minizeClick);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.BackgroundImage = global::torrimex.images.background;
			this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.panel2.Controls.Add(this.bt_guide);
			this.panel2.Controls.Add(this.bt_ts);
			this.panel2.Controls.Add(this.bt_changelog);
			this.panel2.Controls.Add(this.bt_forum);
			this.panel2.Controls.Add(this.panel_bt_settings);
			this.panel2.Controls.Add(this.panel_autoMaj);
			this.panel2.Controls.Add(this.label_version);
			this.panel2.Controls.Add(this.button1);
			this.panel2.Controls.Add(this.tool_status);
			this.panel2.Controls.Add(this.dl_status);
			this.panel2.Controls.Add(this.tool_speed);
			this.panel2.Controls.Add(this.logbox);
			this.panel2.Controls.Add(this.zalnetec_progress1);
			this.panel2.Controls.Add(this.testbutton);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.panel_bt_minize);
			this.panel2.Controls.Add(this.panel_bt_exit);
			this.panel2.Controls.Add(this.bt_play);
			this.panel2.Controls.Add(this.slide_show1);
			this.panel2.Location = new System.Drawing.Point(0, -6);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(882, 581);
			this.panel2.TabIndex = 10;
			this.panel2.Visible = false;
			this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainFormMouseDown);
			this.panel2.MouseLeave += new System.EventHandler(this.MainFormMouseLeave);
			this.panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainFormMouseMove);
			this.panel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainFormMouseUp);
			// 
			// bt_guide
			// 
			this.bt_guide.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bt_guide.Image = global::torrimex.images.guide_on_07;
			this.bt_guide.Location = new System.Drawing.Point(546, 315);
			this.bt_guide.Name = "bt_guide";
			this.bt_guide.Size = new System.Drawing.Size(235, 24);
			this.bt_guide.TabIndex = 25;
			this.bt_guide.TabStop = false;
			this.bt_guide.Click += new System.EventHandler(this.Bt_guideClick);
			this.bt_guide.MouseEnter += new System.EventHandler(this.Bt_guideMouseEnter);
			this.bt_guide.MouseLeave += new System.EventHandler(this.Bt_guideMouseLeave);
			// 
			// bt_ts
			// 
			this.bt_ts.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bt_ts.Image = global::torrimex.images.ts_on;
			this.bt_ts.Location = new System.Drawing.Point(546, 283);
			this.bt_ts.Name = "bt_ts";
			this.bt_ts.Size = new System.Drawing.Size(235, 24);
			this.bt_ts.TabIndex = 24;
			this.bt_ts.TabStop = false;
			this.bt_ts.Click += new System.EventHandler(this.Bt_tsClick);
			this.bt_ts.MouseEnter += new System.EventHandler(this.Bt_tsMouseEnter);
			this.bt_ts.MouseLeave += new System.EventHandler(this.Bt_tsMouseLeave);
			// 
			// bt_changelog
			// 
			this.bt_changelog.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bt_changelog.Image = global::torrimex.images.changelog_on;
			this.bt_changelog.Location = new System.Drawing.Point(546, 250);
			this.bt_changelog.Name = "bt_changelog";
			this.bt_changelog.Size = new System.Drawing.Size(235, 24);
			this.bt_changelog.TabIndex = 23;
			this.bt_changelog.TabStop = false;
			this.bt_changelog.Click += new System.EventHandler(this.Bt_changelogClick);
			this.bt_changelog.MouseEnter += new System.EventHandler(this.Bt_changelogMouseEnter);
			this.bt_changelog.MouseLeave += new System.EventHandler(this.Bt_changelogMouseLeave);
			// 
			// bt_forum
			// 
			this.bt_forum.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bt_forum.Image = global::torrimex.images.forum_on;
			this.bt_forum.Location = new System.Drawing.Point(546, 222);
			this.bt_forum.Name = "bt_forum";
			this.bt_forum.Size = new System.Drawing.Size(235, 22);
			this.bt_forum.TabIndex = 22;
			this.bt_forum.TabStop = false;
			this.bt_forum.Click += new System.EventHandler(this.Bt_forumClick);
			this.bt_forum.MouseEnter += new System.EventHandler(this.Bt_forumMouseEnter);
			this.bt_forum.MouseLeave += new System.EventHandler(this.Bt_forumMouseLeave);
			// 
			// panel_bt_settings
			// 
			this.panel_bt_settings.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panel_bt_settings.Image = global::torrimex.images.settings_off_03;
			this.panel_bt_settings.Location = new System.Drawing.Point(690, 88);
			this.panel_bt_settings.Name = "panel_bt_settings";
			this.panel_bt_settings.Size = new System.Drawing.Size(91, 33);
			this.panel_bt_settings.TabIndex = 21;
			this.panel_bt_settings.TabStop = false;
			this.panel_bt_settings.Click += new System.EventHandler(this.Panel_bt_settingsClick);
			this.panel_bt_settings.MouseEnter += new System.EventHandler(this.Bt_SettingsMouseEnter);
			this.panel_bt_settings.MouseLeave += new System.EventHandler(this.Bt_SettingsMouseLeave);
			// 
			// panel_autoMaj
			// 
			this.panel_autoMaj.Controls.Add(this.label2);
			this.panel_autoMaj.Controls.Add(this.label_autoMaj_percent);
			this.panel_autoMaj.Location = new System.Drawing.Point(540, 341);
			this.panel_autoMaj.Name = "panel_autoMaj";
			this.panel_autoMaj.Size = new System.Drawing.Size(260, 43);
			this.panel_autoMaj.TabIndex = 20;
			this.panel_autoMaj.Visible = false;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Open 24 Display St", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(32, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(209, 23);
			this.label2.TabIndex = 18;
			this.label2.Text = "Mise a jour du launcher en cours";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label_autoMaj_percent
			// 
			this.label_autoMaj_percent.Font = new System.Drawing.Font("Open 24 Display St", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_autoMaj_percent.ForeColor = System.Drawing.Color.White;
			this.label_autoMaj_percent.Location = new System.Drawing.Point(119, 20);
			this.label_autoMaj_percent.Name = "label_autoMaj_percent";
			this.label_autoMaj_percent.Size = new System.Drawing.Size(48, 23);
			this.label_autoMaj_percent.TabIndex = 19;
			this.label_autoMaj_percent.Text = "100%";
			this.label_autoMaj_percent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label_version
			// 
			this.label_version.AutoSize = true;
			this.label_version.Font = new System.Drawing.Font("Lucida Console", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label_version.ForeColor = System.Drawing.Color.White;
			this.label_version.Location = new System.Drawing.Point(3, 562);
			this.label_version.Name = "label_version";
			this.label_version.Size = new System.Drawing.Size(35, 9);
			this.label_version.TabIndex = 17;
			this.label_version.Text = "label2";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(489, 439);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 14;
			this.button1.Text = "Intro";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// tool_status
			// 
			this.tool_status.Font = new System.Drawing.Font("Open 24 Display St", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tool_status.ForeColor = System.Drawing.Color.White;
			this.tool_status.Location = new System.Drawing.Point(336, 518);
			this.tool_status.Name = "tool_status";
			this.tool_status.Size = new System.Drawing.Size(230, 23);
			this.tool_status.TabIndex = 11;
			this.tool_status.Text = "label_éàa";
			this.tool_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dl_status
			// 
			this.dl_status.Font = new System.Drawing.Font("Open 24 Display St", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dl_status.ForeColor = System.Drawing.Color.White;
			this.dl_status.Location = new System.Drawing.Point(683, 522);
			this.dl_status.Name = "dl_status";
			this.dl_status.Size = new System.Drawing.Size(136, 26);
			this.dl_status.TabIndex = 10;
			this.dl_status.Text = "0/0";
			this.dl_status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// tool_speed
			// 
			this.tool_speed.Font = new System.Drawing.Font("Open 24 Display St", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tool_speed.ForeColor = System.Drawing.Color.White;
			this.tool_speed.Location = new System.Drawing.Point(70, 522);
			this.tool_speed.Name = "tool_speed";
			this.tool_speed.Size = new System.Drawing.Size(136, 26);
			this.tool_speed.TabIndex = 9;
			this.tool_speed.Text = "label2";
			this.tool_speed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panel_bt_exit
			// 
			this.panel_bt_exit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panel_bt_exit.Location = new System.Drawing.Point(807, 85);
			this.panel_bt_exit.Name = "panel_bt_exit";
			this.panel_bt_exit.Size = new System.Drawing.Size(27, 19);
			this.panel_bt_exit.TabIndex = 2;
			this.panel_bt_exit.Click += new System.EventHandler(this.Panel_bt_exitClick);
			// 
			// bt_play
			// 
			this.bt_play.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bt_play.Image = ((System.Drawing.Image)(resources.GetObject("bt_play.Image")));
			this.bt_play.InitialImage = null;
			this.bt_play.Location = new System.Drawing.Point(645, 452);
			this.bt_play.Name = "bt_play";
			this.bt_play.Size = new System.Drawing.Size(174, 62);
			this.bt_play.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.bt_play.TabIndex = 1;
			this.bt_play.TabStop = false;
			this.bt_play.EnabledChanged += new System.EventHandler(this.Bt_playEnabledChanged);
			this.bt_play.Click += new System.EventHandler(this.Bt_playClick);
			this.bt_play.MouseEnter += new System.EventHandler(this.Bt_playMouseEnter);
			this.bt_play.MouseLeave += new System.EventHandler(this.Bt_playMouseLeave);
			// 
			// slide_show1
			// 
			this.slide_show1.Image = global::torrimex.images.slide_1_03;
			this.slide_show1.Location = new System.Drawing.Point(99, 135);
			this.slide_show1.Name = "slide_show1";
			this.slide_show1.Size = new System.Drawing.Size(349, 288);
			this.slide_show1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.slide_show1.TabIndex = 16;
			this.slide_show1.TabStop = false;
			// 
			// webBrowser1
			// 
			this.webBrowser1.AllowNavigation = false;
			this.webBrowser1.AllowWebBrowserDrop = false;
			this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser1.Location = new System.Drawing.Point(0, 0);
			this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.ScriptErrorsSuppressed = true;
			this.webBrowser1.ScrollBarsEnabled = false;
			this.webBrowser1.Size = new System.Drawing.Size(104, 98);
			this.webBrowser1.TabIndex = 15;
			this.webBrowser1.WebBrowserShortcutsEnabled = false;
			this.webBrowser1.NewWindow += new System.ComponentModel.CancelEventHandler(this.WebBrowser1NewWindow);
			// 
			// timer_slideshow
			// 
			this.timer_slideshow.Interval = 10000;
			this.timer_slideshow.Tick += new System.EventHandler(this.Timer_slideshowTick);
			// 
			// timer_Intro
			// 
			this.timer_Intro.Interval = 10700;
			this.timer_Intro.Tick += new System.EventHandler(this.Timer_IntroTick);
			// 
			// timer_25fps
			// 
			this.timer_25fps.Interval = 40;
			this.timer_25fps.Tick += new System.EventHandler(this.Timer_25fpsTick);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(879, 569);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.webBrowser1);
			this.Controls.Add(this.menuStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MaximumSize = new System.Drawing.Size(910, 586);
			this.Name = "MainForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "torrimex";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainFormMouseDown);
			this.MouseLeave += new System.EventHandler(this.MainFormMouseLeave);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainFormMouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainFormMouseUp);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bt_guide)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bt_ts)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bt_changelog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bt_forum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel_bt_settings)).EndInit();
			this.panel_autoMaj.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bt_play)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.slide_show1)).EndInit();
			this.ResumeLayout(false);
		}
		
	}
}
