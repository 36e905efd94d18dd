/*
 * User control that shows a time as four large digit images around a colon, read as minutes and
 * seconds, with a three-digit counter in small digit images below it. Each digit is kept both as
 * an int field and as the image of its PictureBox, and every member that changes a digit updates
 * the two together. The constructor fills two lookup tables of digit images, which Ido, Hibak,
 * Reset and the step methods index by digit value. LeptetIdo and LeptetHiba carry from digit to
 * digit like an odometer instead of recomputing from a total.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace tortevio
{
    public class IdoPanel : System.Windows.Forms.UserControl
    {
        #region Windows Form kód
        private System.ComponentModel.IContainer components;
        private PictureBox digit_me;
        private PictureBox digit_mt;
        private PictureBox digit_pe;
        private PictureBox digit_pt;
        private PictureBox digit_kp;
        private PictureBox digit_hsz;
        private PictureBox digit_ht;
        private PictureBox digit_he;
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
            this.digit_me = new System.Windows.Forms.PictureBox();
            this.digit_mt = new System.Windows.Forms.PictureBox();
            this.digit_pe = new System.Windows.Forms.PictureBox();
            this.digit_pt = new System.Windows.Forms.PictureBox();
            this.digit_kp = new System.Windows.Forms.PictureBox();
            this.digit_hsz = new System.Windows.Forms.PictureBox();
            this.digit_ht = new System.Windows.Forms.PictureBox();
            this.digit_he = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.digit_me)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_mt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_pe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_pt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_kp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_hsz)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_ht)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_he)).BeginInit();
            this.SuspendLayout();
            // 
            // digit_me
            // 
            this.digit_me.Location = new System.Drawing.Point(144, 22);
            this.digit_me.Name = "digit_me";
            this.digit_me.Size = new System.Drawing.Size(26, 36);
            this.digit_me.TabIndex = 0;
            this.digit_me.TabStop = false;
            // 
            // digit_mt
            // 
            this.digit_mt.Location = new System.Drawing.Point(119, 22);
            this.digit_mt.Name = "digit_mt";
            this.digit_mt.Size = new System.Drawing.Size(26, 36);
            this.digit_mt.TabIndex = 1;
            this.digit_mt.TabStop = false;
            // 
            // digit_pe
            // 
            this.digit_pe.Location = new System.Drawing.Point(82, 22);
            this.digit_pe.Name = "digit_pe";
            this.digit_pe.Size = new System.Drawing.Size(26, 36);
            this.digit_pe.TabIndex = 2;
            this.digit_pe.TabStop = false;
            // 
            // digit_pt
            // 
            this.digit_pt.Location = new System.Drawing.Point(57, 22);
            this.digit_pt.Name = "digit_pt";
            this.digit_pt.Size = new System.Drawing.Size(26, 36);
            this.digit_pt.TabIndex = 3;
            this.digit_pt.TabStop = false;
            // 
            // digit_kp
            // 
            this.digit_kp.Image = global::tortevio.Properties.Resources.nagy_kettospont;
            this.digit_kp.Location = new System.Drawing.Point(107, 22);
            this.digit_kp.Name = "digit_kp";
            this.digit_kp.Size = new System.Drawing.Size(13, 36);
            this.digit_kp.TabIndex = 4;
            this.digit_kp.TabStop = false;
            // 
            // digit_hsz
            // 
            this.digit_hsz.Image = global::tortevio.Properties.Resources.kis_0;
            this.digit_hsz.Location = new System.Drawing.Point(57, 59);
            this.digit_hsz.Name = "digit_hsz";
            this.digit_hsz.Size = new System.Drawing.Size(17, 16);
            this.digit_hsz.TabIndex = 5;
            this.digit_hsz.TabStop = false;
            // 
            // digit_ht
            // 
            this.digit_ht.Image = global::tortevio.Properties.Resources.kis_0;
            this.digit_ht.Location = new System.Drawing.Point(73, 59);
            this.digit_ht.Name = "digit_ht";
            this.digit_ht.Size = new System.Drawing.Size(17, 16);
            this.digit_ht.TabIndex = 6;
            this.digit_ht.TabStop = false;
            // 
            // digit_he
            // 
            this.digit_he.Image = global::tortevio.Properties.Resources.kis_0;
            this.digit_he.Location = new System.Drawing.Point(89, 59);
            this.digit_he.Name = "digit_he";
            this.digit_he.Size = new System.Drawing.Size(17, 16);
            this.digit_he.TabIndex = 7;
            this.digit_he.TabStop = false;
            // 
            // IdoPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::tortevio.Properties.Resources.idopanel_hatter;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.digit_he);
            this.Controls.Add(this.digit_ht);
            this.Controls.Add(this.digit_hsz);
            this.Controls.Add(this.digit_kp);
            this.Controls.Add(this.digit_pt);
            this.Controls.Add(this.digit_pe);
            this.Controls.Add(this.digit_mt);
            this.Controls.Add(this.digit_me);
            this.DoubleBuffered = true;
            this.Name = "IdoPanel";
            this.Size = new System.Drawing.Size(241, 95);
            ((System.ComponentModel.ISupportInitialize)(this.digit_me)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_mt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_pe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_pt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_kp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_hsz)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_ht)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.digit_he)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region Változók
        //Nagy és kis számok gyűjteménye
        private Hashtable nagySzamok;
        /// <summary>
        /// Both tables map a boxed int from 0 to 9 to its digit image, and a key outside that range
        /// returns null, which leaves the box blank.
        /// </summary>
        private Hashtable kisSzamok;
        //Időmutatás a teljes panelen
        public int Ido
        {
            // Rebuilds the number from the digit fields, so after Ido = 1234 this returns 1234
            // again.
            get { return (pt * 1000 + pe * 100 + mt * 10 + me); }
            set
            {
                // Splits value into its last four decimal digits: 1234 gives me 4, mt 3, pe 2 and
                // pt 1, and shows 12:34. Anything above 9999 keeps only those four digits, and no
                // digit is checked against 59, so 75 shows as 0:75.
                me = value % 10;
                digit_me.Image = (Bitmap)nagySzamok[me];
                mt = (value / 10) % 10;
                digit_mt.Image = (Bitmap)nagySzamok[mt];
                pe = (value / 100) % 10;
                digit_pe.Image = (Bitmap)nagySzamok[pe];
                pt = (value / 1000) % 10;
                // A leading zero in the minutes tens is hidden rather than drawn.
                if (pt == 0)
                {
                    digit_pt.Image = null;
                }
                else
                {
                    digit_pt.Image = (Bitmap)nagySzamok[pt];
                }
            }
        }
        private int pt = 0;
        private int pe = 0;
        private int mt = 0;
        private int me = 0;
        //Hibamutatás
        public int Hibak
        {
            get { return (hsz * 100 + ht * 10 + he); }
            set
            {
                // Uses the same digit split as Ido but over three digits, with leading zeros
                // hidden: 7 shows only the ones digit, 40 shows 4 0 and 105 shows 1 0 5.
                he = value % 10;
                digit_he.Image = (Bitmap)kisSzamok[he];
                ht = (value / 10) % 10;
                digit_ht.Image = (Bitmap)kisSzamok[ht];
                hsz = (value / 100) % 10;
                if (hsz == 0)
                {
                    digit_hsz.Image = null;
                    if (ht == 0) digit_ht.Image = null;
                }
                else
                {
                    digit_hsz.Image = (Bitmap)kisSzamok[hsz];
                }
            }
        }
        private int hsz = 0;
        private int ht = 0;
        private int he = 0;
        #endregion
        #region Konstruktor
        /// <summary>
        /// After construction the four time digits are blank, because InitializeComponent sets no
        /// image for them, while the three counter digits show 0 0 0; calling Reset gives the
        /// normal starting look.
        /// </summary>
        public IdoPanel()
        {
            //Windows Form kód
            InitializeComponent();
            //Nagy számok inicializálása 0-tól 9-ig
            nagySzamok = new Hashtable();
            nagySzamok.Add(0, tortevio.Properties.Resources.nagy_0);
            nagySzamok.Add(1, tortevio.Properties.Resources.nagy_1);
            nagySzamok.Add(2, tortevio.Properties.Resources.nagy_2);
            nagySzamok.Add(3, tortevio.Properties.Resources.nagy_3);
            nagySzamok.Add(4, tortevio.Properties.Resources.nagy_4);
            nagySzamok.Add(5, tortevio.Properties.Resources.nagy_5);
            nagySzamok.Add(6, tortevio.Properties.Resources.nagy_6);
            nagySzamok.Add(7, tortevio.Properties.Resources.nagy_7);
            nagySzamok.Add(8, tortevio.Properties.Resources.nagy_8);
            nagySzamok.Add(9, tortevio.Properties.Resources.nagy_9);
            //Kis számok inicializálása 0-tól 9-ig
            kisSzamok = new Hashtable();
            kisSzamok.Add(0, tortevio.Properties.Resources.kis_0);
            kisSzamok.Add(1, tortevio.Properties.Resources.kis_1);
            kisSzamok.Add(2, tortevio.Properties.Resources.kis_2);
            kisSzamok.Add(3, tortevio.Properties.Resources.kis_3);
            kisSzamok.Add(4, tortevio.Properties.Resources.kis_4);
            kisSzamok.Add(5, tortevio.Properties.Resources.kis_5);
            kisSzamok.Add(6, tortevio.Properties.Resources.kis_6);
            kisSzamok.Add(7, tortevio.Properties.Resources.kis_7);
            kisSzamok.Add(8, tortevio.Properties.Resources.kis_8);
            kisSzamok.Add(9, tortevio.Properties.Resources.kis_9);
        }
        #endregion
        #region Metódusok
        //Idő visszaállítása 0 - ba
        public void Reset()
        {
            //Percek tízesek
            pt = 0;
            // The minutes tens and the counter's hundreds and tens are blanked instead of given
            // zero images, so the panel reads 0:00 and 0.
            digit_pt.Image = null;
            //Percek egyesek
            pe = 0;
            digit_pe.Image = (Bitmap)nagySzamok[0];
            //Másodpercek tízesek
            mt = 0;
            digit_mt.Image = (Bitmap)nagySzamok[0];
            //Másodpercek egyesek
            me = 0;
            digit_me.Image = (Bitmap)nagySzamok[0];
            //Hibaszámláló százas
            hsz = 0;
            digit_hsz.Image = null;
            //Hibaszámláló tízes
            ht = 0;
            digit_ht.Image = null;
            //Hibaszámláló egyes
            he = 0;
            digit_he.Image = (Bitmap)kisSzamok[0];
        }
        //Egy másodperccel inkrementálja az idő értékét
        public void LeptetIdo()
        {
            // Each digit carries into the next when it reaches its limit, which is 9 for the ones
            // digits and 5 for the tens digits. For example, 9:59 becomes 10:00, and 59:59 rolls
            // over to 0:00 with the minutes tens hidden again. The >= tests also carry a digit
            // that Ido set above its limit.
            if (me >= 9)
            {
                me = 0;
                digit_me.Image = (Bitmap)nagySzamok[me];
                if (mt >= 5)
                {
                    mt = 0;
                    digit_mt.Image = (Bitmap)nagySzamok[mt];
                    if (pe >= 9)
                    {
                        pe = 0;
                        digit_pe.Image = (Bitmap)nagySzamok[pe];
                        if (pt >= 5)
                        {
                            pt = 0;
                            digit_pt.Image = null;
                        }
                        else
                        {
                            pt++;
                            digit_pt.Image = (Bitmap)nagySzamok[pt];
                        }
                    }
                    else
                    {
                        pe++;
                        digit_pe.Image = (Bitmap)nagySzamok[pe];
                    }
                }
                else
                {
                    mt++;
                    digit_mt.Image = (Bitmap)nagySzamok[mt];
                }
            }
            else
            {
                me++;
                digit_me.Image = (Bitmap)nagySzamok[me];
            }
        }
        //Egy hibaponttal növeli a hibák számát
        public void LeptetHiba()
        {
            // Carries like LeptetIdo but with 9 as the limit of every digit, so going from 9 to 10
            // gives the blank tens box an image again. At 999 the counter rolls over to 0, shown
            // as 0 0 with only the hundreds box blank.
            if (he == 9)
            {
                he = 0;
                digit_he.Image = (Bitmap)kisSzamok[he];
                if (ht == 9)
                {
                    ht = 0;
                    digit_ht.Image = (Bitmap)kisSzamok[ht];
                    if (hsz == 9)
                    {
                        hsz = 0;
                        digit_hsz.Image = null;
                    }
                    else
                    {
                        hsz++;
                        digit_hsz.Image = (Bitmap)kisSzamok[hsz];
                    }
                }
                else
                {
                    ht++;
                    digit_ht.Image = (Bitmap)kisSzamok[ht];
                }
            }
            else
            {
                he++;
                digit_he.Image = (Bitmap)kisSzamok[he];
            }
        }
        #endregion
    }
}
