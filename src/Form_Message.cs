using System;
using System.Drawing;
using System.Windows.Forms;

namespace tortevio
{
    /// <summary>
    /// Message or question with a title line and an optional text below it. OK answers
    /// DialogResult.OK, imbMegse DialogResult.Cancel; callers hide imbMegse for a plain message.
    /// </summary>
    public class Form_Message : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblCim;
        private Label lblUzenet;
        private ImageButton imbOk;
        public ImageButton imbMegse;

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
            this.lblCim = new System.Windows.Forms.Label();
            this.lblUzenet = new System.Windows.Forms.Label();
            this.imbOk = new tortevio.ImageButton();
            this.imbMegse = new tortevio.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.imbOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbMegse)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCim
            // 
            this.lblCim.BackColor = System.Drawing.Color.Transparent;
            this.lblCim.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCim.Location = new System.Drawing.Point(12, 12);
            this.lblCim.Name = "lblCim";
            this.lblCim.Size = new System.Drawing.Size(376, 26);
            this.lblCim.TabIndex = 0;
            // 
            // lblUzenet
            // 
            this.lblUzenet.BackColor = System.Drawing.Color.Transparent;
            this.lblUzenet.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblUzenet.Location = new System.Drawing.Point(12, 46);
            this.lblUzenet.Name = "lblUzenet";
            this.lblUzenet.Size = new System.Drawing.Size(376, 80);
            this.lblUzenet.TabIndex = 1;
            // 
            // imbOk
            // 
            this.imbOk.BackColor = Color.Transparent;
            this.imbOk.Image = Properties.Resources.Jo_a1;
            this.imbOk.Location = new System.Drawing.Point(222, 136);
            this.imbOk.Name = "imbOk";
            this.imbOk.Size = new System.Drawing.Size(83, 49);
            this.imbOk.TabIndex = 2;
            this.imbOk.TabStop = false;
            this.imbOk.Click += new System.EventHandler(this.imbOk_Click);
            // 
            // imbMegse
            // 
            this.imbMegse.BackColor = Color.Transparent;
            this.imbMegse.Image = Properties.Resources.MEGSE_a1;
            this.imbMegse.Location = new System.Drawing.Point(305, 136);
            this.imbMegse.Name = "imbMegse";
            this.imbMegse.Size = new System.Drawing.Size(83, 49);
            this.imbMegse.TabIndex = 3;
            this.imbMegse.TabStop = false;
            this.imbMegse.Click += new System.EventHandler(this.imbMegse_Click);
            // 
            // Form_Message
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.ClientSize = new System.Drawing.Size(400, 197);
            this.ControlBox = false;
            this.Controls.Add(this.lblCim);
            this.Controls.Add(this.lblUzenet);
            this.Controls.Add(this.imbOk);
            this.Controls.Add(this.imbMegse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form_Message";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.imbOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbMegse)).EndInit();
            this.ResumeLayout(false);
        }

        public Form_Message(string cim, string uzenet)
        {
            InitializeComponent();
            InitControls();
            lblCim.Text = cim;
            lblUzenet.Text = uzenet;
        }

        private void InitControls()
        {
            imbOk.DisabledImage = Properties.Resources.Jo_a0;
            imbOk.DefaultImage = Properties.Resources.Jo_a1;
            imbOk.HoverImage = Properties.Resources.Jo_a2;
            imbOk.PushedImage = Properties.Resources.Jo_a3;

            imbMegse.DisabledImage = Properties.Resources.MEGSE_a0;
            imbMegse.DefaultImage = Properties.Resources.MEGSE_a1;
            imbMegse.HoverImage = Properties.Resources.MEGSE_a2;
            imbMegse.PushedImage = Properties.Resources.MEGSE_a3;
        }

        private void imbOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void imbMegse_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
