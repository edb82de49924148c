/*
 * A borderless, 90%-opaque modal dialog that shows a web page under a black title bar, and its Ok
 * and X buttons close it with OK or Cancel. showWithUrl copies sTitle into the label, points the
 * browser at the URL, blocks in ShowDialog, and then calls reset to put the placeholder text back.
 * The form and its top panel share the same four mouse handlers, so dragging either one moves the
 * window by the grab offset stored at mouse-down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace torrimex
{
	public class ZALNETECBrowser : Form
	{
		public string sTitle;
		public string sMessage;
		private WebBrowser webBrowser1;
		private Button button1;
		private Panel panel3;
		private Label labelTitle;
		private Button button3;
		private Panel panel1;
		/// <summary>
		/// Set from a mouse-down until the next mouse-up or mouse-leave; MouseMove moves the form
		/// only while it is set.
		/// </summary>
		private bool 		_dragging = false;
		private Point 		_start_point = new Point(0);
		private System.ComponentModel.IContainer components = null;
		
		public ZALNETECBrowser()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			Common.setCulture();
			InitializeComponent();
		}

		/// <summary>
		/// Blocks until the dialog closes, then reset restores the placeholders, so set sTitle
		/// before every call.
		/// </summary>
		public void showWithUrl (string url)
		{
			labelTitle.Text = sTitle;
			// new Uri throws UriFormatException on a relative or malformed string, and it does so
			// before the dialog opens.
			webBrowser1.Url = new Uri(url);
			webBrowser1.Refresh();
			this.ShowDialog();
			
			this.reset();
		}

		public void changeSize(int width, int height)
		{
			this.Width = width;
			this.Height = height;
		}
		
		public void reset()
		{
			// Only the fields change here; labelTitle keeps the last title until the next
			// showWithUrl copies sTitle into it.
			sTitle = "Titre";
			sMessage = "Msg";
		}

		#region ui events
		/// <summary>
		/// Offset of the cursor in the clicked control; panel1 sits at client (0,0), so it equals
		/// the form offset.
		/// </summary>
		void ZALNETECBrowserMouseDown(object sender, MouseEventArgs e)
		{
			_dragging = true;
            _start_point = new Point(e.X, e.Y);
		}
		
		void ZALNETECBrowserMouseUp(object sender, MouseEventArgs e)
		{
			_dragging = false;
		}
		
		void ZALNETECBrowserMouseMove(object sender, MouseEventArgs e)
		{
			if (_dragging)
			{
				Point p = PointToScreen(e.Location);
				// Grab at (10,5) with the cursor at screen (500,300) and the form moves to
				// (490,295).
				Location = new Point(p.X - this._start_point.X, p.Y - this._start_point.Y);
			}
		}
		
		/// <summary>
		/// A fast move outside the control ends the drag.
		/// </summary>
		void ZALNETECBrowserMouseLeave(object sender, EventArgs e)
		{
			_dragging = false;
		}

		void MenuStrip1MouseLeave(object sender, EventArgs e)
		{
			_dragging = false;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// panel1 is docked at the top as a title bar, X is anchored top-right and returns Cancel,
		/// the browser fills panel3, which stretches with the form, and Ok is anchored bottom-right
		/// and returns OK.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZALNETECBrowser));
			this.panel1 = new Panel();
			this.button3 = new Button();
			this.labelTitle = new Label();
			this.panel3 = new Panel();
			this.webBrowser1 = new WebBrowser();
			this.button1 = new Button();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = Color.Black;
			this.panel1.Controls.Add(this.button3);
			this.panel1.Controls.Add(this.labelTitle);
			this.panel1.Dock = DockStyle.Top;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(848, 23);
			this.panel1.TabIndex = 6;
			this.panel1.MouseDown += new MouseEventHandler(this.ZALNETECBrowserMouseDown);
			this.panel1.MouseLeave += new EventHandler(this.ZALNETECBrowserMouseLeave);
			this.panel1.MouseMove += new MouseEventHandler(this.ZALNETECBrowserMouseMove);
			this.panel1.MouseUp += new MouseEventHandler(this.ZALNETECBrowserMouseUp);
			// 
			// button3
			// 
			this.button3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.button3.BackgroundImage = (Image)resources.GetObject("button3.BackgroundImage");
			this.button3.DialogResult = DialogResult.Cancel;
			this.button3.FlatStyle = FlatStyle.Popup;
			this.button3.Font = new Font("Verdana", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.button3.ForeColor = Color.Red;
			this.button3.Location = new Point(818, 0);
			this.button3.Name = "button3";
			this.button3.Size = new Size(19, 24);
			this.button3.TabIndex = 7;
			this.button3.TabStop = false;
			this.button3.Text = "X";
			this.button3.UseVisualStyleBackColor = true;
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.BackColor = Color.Transparent;
			this.labelTitle.Font = new Font("Verdana", 11.25F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.labelTitle.ForeColor = Color.White;
			this.labelTitle.Location = new Point(3, 5);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new Size(48, 14);
			this.labelTitle.TabIndex = 3;
			this.labelTitle.Text = "label1";
			// 
			// panel3
			// 
			this.panel3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel3.BackColor = Color.LightGray;
			this.panel3.Controls.Add(this.webBrowser1);
			this.panel3.Location = new Point(27, 38);
			this.panel3.Name = "panel3";
			this.panel3.Size = new Size(789, 457);
			this.panel3.TabIndex = 7;
			// 
			// webBrowser1
			// 
			this.webBrowser1.Dock = DockStyle.Fill;
			this.webBrowser1.Location = new Point(0, 0);
			this.webBrowser1.MinimumSize = new Size(20, 20);
			this.webBrowser1.Name = "webBrowser1";
			this.webBrowser1.Size = new Size(789, 457);
			this.webBrowser1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.button1.BackColor = Color.Transparent;
			this.button1.DialogResult = DialogResult.OK;
			this.button1.FlatStyle = FlatStyle.Popup;
			this.button1.Font = new Font("Verdana", 11.25F, FontStyle.Bold, GraphicsUnit.Pixel);
			this.button1.ForeColor = Color.White;
			this.button1.Image = (Image)resources.GetObject("button1.Image");
			this.button1.Location = new Point(765, 505);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 8;
			this.button1.Text = "Ok";
			this.button1.UseVisualStyleBackColor = false;
			// 
			// ZALNETECBrowser
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
			this.ClientSize = new Size(848, 537);
			this.ControlBox = false;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = FormBorderStyle.None;
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "ZALNETECBrowser";
			this.Opacity = 0.9D;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "ZALNETECBrowser";
			this.MouseDown += new MouseEventHandler(this.ZALNETECBrowserMouseDown);
			this.MouseLeave += new EventHandler(this.ZALNETECBrowserMouseLeave);
			this.MouseMove += new MouseEventHandler(this.ZALNETECBrowserMouseMove);
			this.MouseUp += new MouseEventHandler(this.ZALNETECBrowserMouseUp);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
