/*
 * Shows a results list on a fixed, borderless dialog over a background image. When the form is
 * first shown, it asks Common.GetEredmeny for the element matching minta and adds one row of four
 * gold labels for each child element. A click anywhere on the form or any key press closes it. The
 * caller must assign minta before showing the form, because it is read only once, in the Shown
 * handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace tortevio
{
    public class Form_Eredmenylista : Form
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
            // Form_Eredmenylista
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.BackgroundImage = global::tortevio.Properties.Resources.Eredmenylista;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(509, 608);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form_Eredmenylista";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.Form_Eredmenylista_Shown);
            this.Click += new System.EventHandler(this.Form_Eredmenylista_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_Eredmenylista_KeyDown);
            this.ResumeLayout(false);
        }

        public Form_Eredmenylista()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Read only in the Shown handler, so changing it after the form is shown has no effect on
        /// the rows already built.
        /// </summary>
        public string minta;

        private void Form_Eredmenylista_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form_Eredmenylista_KeyDown(object sender, KeyEventArgs e)
        {
            Close();
        }

        private void Form_Eredmenylista_Shown(object sender, EventArgs e)
        {
            XmlElement eredmeny = Common.GetEredmeny(minta);
            if (eredmeny != null)
            {
                // One-based row counter that supplies both the rank label text and the row index
                // for the vertical position.
                int s = 1;
                // Each child element becomes one row, in document order.
                foreach (XmlElement item in eredmeny.ChildNodes)
                {
                    //Nevsorszam
                    Label l = new Label();
                    l.AutoSize = true;
                    l.BackColor = System.Drawing.Color.Transparent;
                    l.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    l.ForeColor = System.Drawing.Color.Gold;
                    // Rows start at y 232 and step 31.2 pixels, truncated per row: s = 1 gives
                    // 232, s = 2 gives 263 and s = 3 gives 294.
                    l.Location = new System.Drawing.Point(12, 232+(int)(31.2*(s-1)));
                    l.Text = s.ToString();
                    Controls.Add(l);
                    //Nev
                    l = new Label();
                    l.AutoSize = true;
                    l.BackColor = System.Drawing.Color.Transparent;
                    l.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    l.ForeColor = System.Drawing.Color.Gold;
                    l.Location = new System.Drawing.Point(59, 232 + (int)(31.2 * (s - 1)));
                    l.Text = item.Attributes["nev"].Value;
                    Controls.Add(l);
                    //Hibak
                    l = new Label();
                    l.BackColor = System.Drawing.Color.Transparent;
                    l.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    l.ForeColor = System.Drawing.Color.Gold;
                    l.Location = new System.Drawing.Point(363, 232 + (int)(31.2 * (s - 1)));
                    // Fixed size with right alignment, unlike the auto-sized rank and name labels,
                    // so the numbers of every row line up on their right edge.
                    l.Size = new Size(47, 27);
                    l.TextAlign = ContentAlignment.MiddleRight;
                    l.Text = item.Attributes["hiba"].Value;
                    Controls.Add(l);
                    //Ido
                    l = new Label();
                    l.BackColor = System.Drawing.Color.Transparent;
                    l.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
                    l.ForeColor = System.Drawing.Color.Gold;
                    l.Location = new System.Drawing.Point(415, 232 + (int)(31.2 * (s - 1)));
                    l.Size = new Size(82, 27);
                    l.TextAlign = ContentAlignment.MiddleRight;
                    // The value is parsed as a plain integer, and the format below only splits its
                    // last two digits off with a colon: 125 shows as 1:25, 5 as 0:05 and 1234 as
                    // 12:34.
                    int ido = int.Parse(item.Attributes["ido"].Value);
                    l.Text = ido.ToString("#0:00");
                    Controls.Add(l);
                    s++;
                }
            }
        }
    }
}
