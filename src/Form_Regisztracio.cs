using System;
using System.Drawing;
using System.Windows.Forms;

namespace tortevio
{
    /// <summary>
    /// Registration: shows the installation id (Telazon) to send to the distributor and takes the
    /// code the user got back (Regkod). The caller checks the code.
    /// </summary>
    public class Form_Regisztracio : Form
    {
        private System.ComponentModel.IContainer components;
        private Label lblTelazon;
        private TextBox txtTelazon;
        private Label lblRegkod;
        private TextBox txtRegkod;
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
            this.lblTelazon = new System.Windows.Forms.Label();
            this.txtTelazon = new System.Windows.Forms.TextBox();
            this.lblRegkod = new System.Windows.Forms.Label();
            this.txtRegkod = new System.Windows.Forms.TextBox();
            this.imbOk = new tortevio.ImageButton();
            this.imbMegse = new tortevio.ImageButton();
            ((System.ComponentModel.ISupportInitialize)(this.imbOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbMegse)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTelazon
            // 
            this.lblTelazon.AutoSize = true;
            this.lblTelazon.BackColor = System.Drawing.Color.Transparent;
            this.lblTelazon.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTelazon.Location = new System.Drawing.Point(12, 15);
            this.lblTelazon.Name = "lblTelazon";
            this.lblTelazon.TabIndex = 0;
            this.lblTelazon.Text = "Telepítési azonosító:";
            // 
            // txtTelazon
            // 
            this.txtTelazon.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtTelazon.Location = new System.Drawing.Point(180, 10);
            this.txtTelazon.Name = "txtTelazon";
            this.txtTelazon.ReadOnly = true;
            this.txtTelazon.Size = new System.Drawing.Size(200, 29);
            this.txtTelazon.TabIndex = 1;
            // 
            // lblRegkod
            // 
            this.lblRegkod.AutoSize = true;
            this.lblRegkod.BackColor = System.Drawing.Color.Transparent;
            this.lblRegkod.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblRegkod.Location = new System.Drawing.Point(12, 55);
            this.lblRegkod.Name = "lblRegkod";
            this.lblRegkod.TabIndex = 2;
            this.lblRegkod.Text = "Regisztrációs kód:";
            // 
            // txtRegkod
            // 
            this.txtRegkod.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.txtRegkod.Location = new System.Drawing.Point(180, 50);
            this.txtRegkod.Name = "txtRegkod";
            this.txtRegkod.Size = new System.Drawing.Size(200, 29);
            this.txtRegkod.TabIndex = 3;
            // 
            // imbOk
            // 
            this.imbOk.BackColor = Color.Transparent;
            this.imbOk.Image = Properties.Resources.Jo_a1;
            this.imbOk.Location = new System.Drawing.Point(214, 95);
            this.imbOk.Name = "imbOk";
            this.imbOk.Size = new System.Drawing.Size(83, 49);
            this.imbOk.TabIndex = 4;
            this.imbOk.TabStop = false;
            this.imbOk.Click += new System.EventHandler(this.imbOk_Click);
            // 
            // imbMegse
            // 
            this.imbMegse.BackColor = Color.Transparent;
            this.imbMegse.Image = Properties.Resources.MEGSE_a1;
            this.imbMegse.Location = new System.Drawing.Point(297, 95);
            this.imbMegse.Name = "imbMegse";
            this.imbMegse.Size = new System.Drawing.Size(83, 49);
            this.imbMegse.TabIndex = 5;
            this.imbMegse.TabStop = false;
            this.imbMegse.Click += new System.EventHandler(this.imbMegse_Click);
            // 
            // Form_Regisztracio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.ClientSize = new System.Drawing.Size(392, 156);
            this.ControlBox = false;
            this.Controls.Add(this.lblTelazon);
            this.Controls.Add(this.txtTelazon);
            this.Controls.Add(this.lblRegkod);
            this.Controls.Add(this.txtRegkod);
            this.Controls.Add(this.imbOk);
            this.Controls.Add(this.imbMegse);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form_Regisztracio";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.imbOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbMegse)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Form_Regisztracio()
        {
            InitializeComponent();
            InitControls();
        }

        /// <summary>
        /// Installation id shown read-only; set it before the dialog is shown.
        /// </summary>
        public string Telazon
        {
            get { return txtTelazon.Text; }
            set { txtTelazon.Text = value; }
        }

        /// <summary>
        /// The registration code the user typed.
        /// </summary>
        public string Regkod
        {
            get { return txtRegkod.Text; }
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
