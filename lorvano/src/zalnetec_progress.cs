/*
 * A custom Windows Forms progress bar. An image panel holds a stretched bar panel whose width
 * follows val as a share of max, and a label docked over that bar shows a percentage or the raw
 * value. changeVal is the single place that moves val and redraws the bar and label. setVal clamps
 * first, then calls changeVal with zero just to refresh the display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace lorvano
{
    public class zalnetec_progress : UserControl
    {
        private double MaxWidth = 0d;
        public double max = 100d;
        public double min = 0d;
        private double ratio = 0d;
        public int step = 1;
        public double val = 0d;
        public bool usePercent = true;
        private IContainer components = null;
        private Label label1;
        private Panel bar;
        private Panel box;

        public zalnetec_progress()
        {
            this.InitializeComponent();
            // The designer gives bar a width of 384, so zeroing it here makes a new control start
            // empty.
            this.bar.Width = 0;
        }

        public void increment()
        {
            this.changeVal(this.step);
        }

        public void decrement()
        {
            // checked makes negating int.MinValue throw OverflowException instead of wrapping.
            this.changeVal(checked(-this.step));
        }

        public void setVal(double newVal)
        {
            // A value past either end is held to it, so val stays within min..max.
            this.val = Math.Max(this.min, Math.Min(this.max, newVal));
            this.changeVal(0);
        }

        public void setText(string str)
        {
            this.label1.Text = str;
        }

        public void resetProgressPos()
        {
            // Only the bar is emptied. val and the label text keep their old state, so the next
            // changeVal redraws from the old val.
            this.bar.Width = 0;
        }

        public void changeFontColor(Color newColor)
        {
            this.label1.ForeColor = newColor;
        }

        public void changeVal(int nStep)
        {
            // Usable bar length inside the box. With the designer box width 563, MaxWidth is 545,
            // and val 50 of max 100 rounds 272.5 to 272.
            this.MaxWidth = this.box.Width - 18;
            // A step that would leave min..max is dropped whole rather than clamped: at val 98
            // with step 5, nothing changes.
            if ((this.val + nStep <= this.max) && (this.val + nStep >= this.min))
            {
                this.val += nStep;
                this.bar.Width = Convert.ToInt32(Math.Round((this.val / this.max) * this.MaxWidth));
                if (this.val == this.max)
                {
                    this.bar.Width = (int)this.MaxWidth;
                }
                if (this.usePercent)
                {
                    // The percentage is taken against max alone, so with min 50, max 100 and val
                    // 75 it reads 75%.
                    this.label1.Text = Math.Round((double)((this.val / this.max) * 100.0), 2) + "%";
                }
                else
                {
                    this.label1.Text = this.val.ToString();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(zalnetec_progress));
            this.box = new Panel();
            this.bar = new Panel();
            this.label1 = new Label();
            this.box.SuspendLayout();
            this.bar.SuspendLayout();
            base.SuspendLayout();
            this.box.BackgroundImage = (Image)manager.GetObject("box.BackgroundImage");
            this.box.BackgroundImageLayout = ImageLayout.Center;
            this.box.Controls.Add(this.bar);
            this.box.Location = new Point(6, 8);
            this.box.Name = "box";
            this.box.Size = new Size(563, 23);
            this.box.TabIndex = 0;
            this.bar.BackgroundImage = (Image)manager.GetObject("bar.BackgroundImage");
            this.bar.BackgroundImageLayout = ImageLayout.Stretch;
            this.bar.Controls.Add(this.label1);
            this.bar.Location = new Point(7, 5);
            this.bar.Name = "bar";
            this.bar.Size = new Size(384, 13);
            this.bar.TabIndex = 0;
            this.label1.Dock = DockStyle.Fill;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(384, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Silver;
            base.Controls.Add(this.box);
            base.Name = "zalnetec_progress";
            base.Size = new Size(575, 37);
            this.box.ResumeLayout(false);
            this.bar.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
