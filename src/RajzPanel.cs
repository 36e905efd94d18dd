using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace tortevio
{
    /// <summary>
    /// Grid drawing surface. It has width by height cells spaced osztas pixels apart, and draws the
    /// steps in lepesek starting from orig_x, orig_y.
    /// </summary>
    class RajzPanel : Panel
    {
        #region Specifikáció, ecsetek
        public int width;
        public int height;
        public bool LepesSzamlalo;
        public bool jatek;
        public int osztas;
        public System.Collections.ArrayList lepesek;
        public int orig_x;
        public int orig_y;
        public int cursor_x;
        public int cursor_y;
        public int utolso_x;
        public int utolso_y;
        public bool atPoint;
        public int tavolsag;
        System.Drawing.SolidBrush sbBlack = new System.Drawing.SolidBrush(Color.Black);
        System.Drawing.SolidBrush sbGray = new System.Drawing.SolidBrush(Color.LightGray);
        System.Drawing.Pen penGrayThin = new System.Drawing.Pen(Color.LightGray);
        System.Drawing.Pen penBlack = new System.Drawing.Pen(Color.Black, 2);
        System.Drawing.Pen penRed = new System.Drawing.Pen(Color.Red, 2);
        Cursor curCustom;
        #endregion
        #region Konstruktor
        public RajzPanel()
        {
            //Kurzor betöltése
            MemoryStream ms = new MemoryStream(tortevio.Properties.Resources.pen);
            curCustom = new Cursor(ms);
            //Kétsíkú rajzolási módot használunk
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion
        #region Felülírt metódusok
        //Panel rajzolása
        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base call comes first, so any Paint handlers draw underneath the grid and steps.
            base.OnPaint(pe);
            int i;
            //Függőleges rácsvonalak
            for (i = 0; i < width; i++)
            {
                // Lines are drawn for i from 0 to width-1 only. With width 10 and osztas 30,
                // vertical lines fall at x 0 to 270.
                pe.Graphics.DrawLine(penGrayThin, i * osztas, 0, i * osztas, height * osztas);
            }
            //Vízszintes rácsvonalak
            for (i = 0; i < height; i++)
            {
                pe.Graphics.DrawLine(penGrayThin, 0, i * osztas, width * osztas, i * osztas);
            }
            // Each step draws from the previous end point to its own grid point, and the first one
            // starts at the origin.
            int x = orig_x;
            int y = orig_y;
            //Lépések meghúzása
            if (lepesek != null)
                foreach (Lepes lepes in lepesek)
                {
                    //Ha ez új pont, akkor nem rajzolunk semmit
                    if (!lepes.ujpont)
                    {
                        //Ha index=-1, piros vonallal rajzolunk
                        if (lepes.index != -1)
                        {
                            // A new-point step draws nothing but still moves the current point,
                            // because x and y are updated for every step.
                            pe.Graphics.DrawLine(penBlack, x * osztas, y * osztas, lepes.x * osztas, lepes.y * osztas);
                        }
                        else
                        {
                            // A step with index -1 is drawn in red.
                            pe.Graphics.DrawLine(penRed, x * osztas, y * osztas, lepes.x * osztas, lepes.y * osztas);
                        }
                    }
                    
                    //Utolsó pont koordinátáinak átmásolása
                    x = lepes.x;
                    y = lepes.y;
                }
            //Aktuális pont megjelenítése
            pe.Graphics.FillEllipse(sbBlack, (float)x * osztas - osztas / 5, (float)y * osztas - osztas / 5, osztas / 2.5f, osztas / 2.5f);
            //Ha játék közben a kurzor rácsponton áll
            if (atPoint && jatek)
            {
                //Kurzor pontjának megjelenítése
                pe.Graphics.FillEllipse(sbBlack, (float)cursor_x * osztas - osztas / 5, (float)cursor_y * osztas - osztas / 5, osztas / 2.5f, osztas / 2.5f);
                //Pont és kurzor összekötése
                pe.Graphics.DrawLine(penBlack, x * osztas, y * osztas, cursor_x * osztas, cursor_y * osztas);
                //Ha megjelenítjük a távolságot és van érvényes távolságunk
                if (LepesSzamlalo && tavolsag != 0)
                {
                    //Háttérkör a távolság kiírásához
                    pe.Graphics.FillEllipse(sbGray, (float)cursor_x * osztas + 10, (float)cursor_y * osztas - 12, 16, 16);
                    // The text goes 10 pixels right for two digits and 13 for one, so it stays
                    // centered in the 16-pixel grey circle.
                    pe.Graphics.DrawString(tavolsag.ToString(), this.Font, sbBlack, (float)cursor_x * osztas + (tavolsag > 9 ? 10 : 13), (float)cursor_y * osztas - 10);
                }
            }
        }
        #endregion
        #region Windows Form kód
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RajzPanel
            // 
            this.ResumeLayout(false);

        }
        #endregion
        #region Eseménykezelés
        //Kurzor mozgatása a téglalapon
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Snaps to a grid point only when the mouse is within a quarter of osztas on both
            // axes. With osztas 20, e.X 44 snaps to column 2 (off by 4), but 47 does not (off by
            // 7).
            base.OnMouseMove(e);
            double d1, d2;
            // These are cleared on every move, so the dot, line and count vanish as soon as the
            // mouse leaves a point.
            atPoint = false;
            tavolsag = 0;
            //Az egérpozíció és a legközelebbi rácspont eltérése vízszintesen
            d1 = Math.Abs(e.X - Math.Round(e.X / (double)osztas) * osztas);
            //ha elég közel van az egér egy ponthoz
            if (d1 < osztas / 4.0)
            {
                //Az egérpozíció és a legközelebbi rácspont eltérése függőlegesen
                d1 = Math.Abs(e.Y - Math.Round(e.Y / (double)osztas) * osztas);
                //ha elég közel van az egér egy ponthoz
                if (d1 < osztas / 4.0)
                {
                    //A kurzor rácsponton áll
                    atPoint = true;
                    //Kurzor rácspozíciója
                    cursor_x = (int)Math.Round(e.X / (double)osztas);
                    cursor_y = (int)Math.Round(e.Y / (double)osztas);
                    // The distance is measured from utolso_x and utolso_y, in grid units.
                    d1 = Math.Abs(cursor_x - utolso_x);
                    d2 = Math.Abs(cursor_y - utolso_y);
                    // Only horizontal, vertical or 45-degree moves get a step count. From (2,3),
                    // the point (5,6) gives 3, while (5,4) gives 0 and shows no label. The same
                    // point also gives 0.
                    if (d1 == d2 || d1==0|d2==0)
                    {
                        tavolsag = (int)((d1 > d2) ? d1 : d2);
                    }
                }
            }
            //Ujrarajzolas
            Refresh();
        }
        //Ha az egér belép a panelre
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Swaps in the pen cursor that was loaded from resources in the constructor.
            Cursor = curCustom;
        }
        //Ha az egér elhagyja a panelt
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Drops the cursor dot and the connecting line once the mouse is off the panel.
            atPoint = false;
            Refresh();
        }
        #endregion
    }
}
