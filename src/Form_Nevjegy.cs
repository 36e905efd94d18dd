using System;
using System.Windows.Forms;

namespace tortevio
{
    /// <summary>
    /// About box. Any click or key press closes it.
    /// </summary>
    public class Form_Nevjegy : Form
    {
        private System.ComponentModel.IContainer components;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form_Nevjegy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BackgroundImage = global::tortevio.Properties.Resources.nevjegy2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form_Nevjegy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Click += new System.EventHandler(this.Form_Nevjegy_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_Nevjegy_KeyDown);
            this.ResumeLayout(false);
        }

        public Form_Nevjegy()
        {
            InitializeComponent();
        }

        private void Form_Nevjegy_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form_Nevjegy_KeyDown(object sender, KeyEventArgs e)
        {
            Close();
        }
    }
}
