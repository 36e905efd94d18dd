using System;
using System.Drawing;
using System.Windows.Forms;

namespace tortevio
{
    /// <summary>
    /// Asks the child's name at start. Enter in the box acts as OK; Nev is empty when no name was
    /// given.
    /// </summary>
    public class Form_Login : Form
    {
        private System.ComponentModel.IContainer components;
        private TextBox txtNev;
        private ImageButton imbOk;
        private ImageButton imbMegse;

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
            this.txtNev = new System.Windows.Forms.TextBox();
            this.imbOk = new tortevio.ImageButton();
            this.imbMegse = new tortevio.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.imbOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbMegse)).BeginInit();
            this.SuspendLayout();
            // 
            // txtNev
            // 
            this.txtNev.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtNev.Location = new System.Drawing.Point(40, 90);
            this.txtNev.MaxLength = 30;
            this.txtNev.Name = "txtNev";
            this.txtNev.Size = new System.Drawing.Size(320, 29);
            this.txtNev.TabIndex = 0;
            this.txtNev.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNev_KeyDown);
            // 
            // imbOk
            // 
            this.imbOk.BackColor = Color.Transparent;
            this.imbOk.Image = Properties.Resources.Jo_a1;
            this.imbOk.Location = new System.Drawing.Point(194, 139);
            this.imbOk.Name = "imbOk";
            this.imbOk.Size = new System.Drawing.Size(83, 49);
            this.imbOk.TabIndex = 1;
            this.imbOk.TabStop = false;
            this.imbOk.Click += new System.EventHandler(this.imbOk_Click);
            // 
            // imbMegse
            // 
            this.imbMegse.BackColor = Color.Transparent;
            this.imbMegse.Image = Properties.Resources.MEGSE_a1;
            this.imbMegse.Location = new System.Drawing.Point(277, 139);
            this.imbMegse.Name = "imbMegse";
            this.imbMegse.Size = new System.Drawing.Size(83, 49);
            this.imbMegse.TabIndex = 2;
            this.imbMegse.TabStop = false;
            this.imbMegse.Click += new System.EventHandler(this.imbMegse_Click);
            // 
            // Form_Login
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.BackgroundImage = global::tortevio.Properties.Resources.Nevbeiras2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.ControlBox = false;
            this.Controls.Add(this.txtNev);
            this.Controls.Add(this.imbOk);
            this.Controls.Add(this.imbMegse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form_Login";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.imbOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbMegse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Form_Login()
        {
            InitializeComponent();
            InitControls();
        }

        /// <summary>
        /// The name typed in the box; empty when none was given.
        /// </summary>
        public string Nev
        {
            get { return txtNev.Text; }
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

        private void txtNev_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) imbOk_Click(sender, e);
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
