/*
 * Panel that paints one background image at its top-left corner before its own painting, on a
 * transparent back color with double buffering.
 */
using System.Windows.Forms;
using System.Drawing;

namespace tortevio
{
    public class VezerloPanel : Panel
    {
        #region Windows Form kód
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        //Háttérkép, egyszer betöltve: a Resources minden olvasáskor új képet ad
        private Image imgHatter = Properties.Resources.hatter_vezerlopanel3;
        #region Konstruktor
        public VezerloPanel()
        {
            //Windows Form kód
            InitializeComponent();
            //Kétsíkú rajzolási módot használunk
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            //Panel háttere átlátszó
            this.BackColor = System.Drawing.Color.Transparent;
        }
        #endregion
        #region Metódusok
        //Panel rajzolása
        protected override void OnPaint(PaintEventArgs pe)
        {
            //Háttérkép kirajzolása
            pe.Graphics.DrawImage(imgHatter, 0, 0);
            // Runs after the image is drawn so that any Paint event handlers draw on top of it
            // rather than being covered by it.
            base.OnPaint(pe);
        }
        #endregion
    }
}
