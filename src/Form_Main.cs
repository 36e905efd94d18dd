/*
 * Runs a grid-drawing exercise: a pattern (Minta) becomes a ListView of step codes, each tagged
 * with a Lepes holding the grid point where that step ends, and the player clicks points on
 * rajzPanel1 to follow them in order. panel_MouseClick checks each click against the item at
 * listIndex and records right and wrong moves in rajzPanel1.lepesek. It also drives the arrow
 * indicators, sounds, timer and eredmPanel's time and mistake counts, and imbTorol_Click walks
 * that history back. Betolt must run before imbKezd_Click, and the listIndex, helyes and running
 * fields carry a round across handlers. On a confirmed close, a named player's unfinished round
 * goes to Common.MentAllapot, and LoadAllapot replays such a round by calling Lep up to the stored
 * index. Draw and pd_PrintPage lay a pattern's grid and codes out in millimetres on a printed
 * page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Media;
using System.Windows.Forms;
using System.Xml;
using tortevio.Properties;

namespace tortevio
{
    public class Form_Main : Form
    {
        #region Objektumok

        /// <summary>
        /// Owns the timer, image list and tooltip created with it, so Dispose releases them
        /// together.
        /// </summary>
        private IContainer components;
        private ListView list;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Label label1;
        private Label lblKov;
        private Label label2;
        private Label lblNevjegy;
        private Timer timer1;
        /// <summary>
        /// List items get ImageIndex 0 when their step is clicked correctly, 1 when a mistake is
        /// made on them, and -1 when the mark is cleared.
        /// </summary>
        private ImageList imageList1;
        private IdoPanel eredmPanel;
        private UvegPanel uvegPanel1;
        private RajzPanel rajzPanel1;
        private ImageButton imbBetolt;
        private ImageButton imbKezd;
        private ImageButton imbTorol;
        private ImageButton imbMegallit;
        private ImageButton imbKicsinyit;
        private ImageButton imbNagyit;
        private Panel pnlRajzterulet;
        private ImageSwitch imsHang;
        private ImageSwitch imsLepes;
        private ImageButton imbPrint;
        private VezerloPanel vezerloPanel1;
        private Label lblSugo;
        private ImageButton imbHangism;
        private ToolTip tip;
        private Label lblReg;
        private Nyil pcbKez;
        private Nyil pcbSziv;
        private Nyil pcbNyil_JF;
        private Nyil pcbNyil_F;
        private Nyil pcbNyil_BF;
        private Nyil pcbNyil_B;
        private Nyil pcbNyil_BL;
        private Nyil pcbNyil_L;
        private Nyil pcbNyil_JL;
        private Nyil pcbNyil_J;
        private Label lblLepesSzam;

        #endregion

        /// <summary>
        /// Index of the list item whose end point the next click must hit. It is -1 after Betolt
        /// until imbKezd_Click starts a round, and it skips over "new start" items because those
        /// are never clicked.
        /// </summary>
        private int listIndex;
        /// <summary>
        /// False from a wrong click until imbTorol_Click has removed every wrong step after it.
        /// While false, every click counts as a mistake wherever it lands.
        /// </summary>
        private bool helyes;
        /// <summary>
        /// True from the start of a round until its last step is done. Pausing leaves it true, so
        /// imbKezd_Click resumes instead of resetting, and Form_Main_FormClosing uses it to decide
        /// whether to store progress.
        /// </summary>
        private bool running;
        /// <summary>
        /// Pattern being played; its nev is the key under which results and saved progress are
        /// stored.
        /// </summary>
        private Minta jatekMinta;
        /// <summary>
        /// Timer tick counter; the time display advances once every third tick.
        /// </summary>
        private int tc;
        /// <summary>
        /// Arrow control shown for the current step. timer1_Tick blinks it, and BeallNyilak
        /// switches it off before choosing the next one.
        /// </summary>
        private Nyil kivalasztottNyil;
        /// <summary>
        /// Pattern used only for printing, read by pd_PrintPage, kept apart from jatekMinta.
        /// </summary>
        private Minta minta;
        /// <summary>
        /// Print layout in millimetres, computed by Draw: osztas is the cell size, and eltx and
        /// elty are the grid's left and top edges.
        /// </summary>
        private float osztas, eltx, elty;

        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the components container; the base class is disposed
            // on both paths.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates the child controls, places and styles them, and wires their events.
        /// BeginInit/SuspendLayout and EndInit/ResumeLayout bracket the property setting so layout
        /// runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Main));
            this.timer1 = new Timer(this.components);
            this.imageList1 = new ImageList(this.components);
            this.pnlRajzterulet = new Panel();
            this.rajzPanel1 = new RajzPanel();
            this.tip = new ToolTip(this.components);
            this.vezerloPanel1 = new VezerloPanel();
            this.imbHangism = new ImageButton();
            this.imbTorol = new ImageButton();
            this.imbBetolt = new ImageButton();
            this.list = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imbKezd = new ImageButton();
            this.imbMegallit = new ImageButton();
            this.label1 = new Label();
            this.uvegPanel1 = new UvegPanel();
            this.lblLepesSzam = new Label();
            this.pcbNyil_BF = new Nyil();
            this.pcbNyil_B = new Nyil();
            this.pcbNyil_BL = new Nyil();
            this.pcbNyil_L = new Nyil();
            this.pcbNyil_JL = new Nyil();
            this.pcbNyil_J = new Nyil();
            this.pcbNyil_JF = new Nyil();
            this.pcbNyil_F = new Nyil();
            this.pcbKez = new Nyil();
            this.pcbSziv = new Nyil();
            this.lblReg = new Label();
            this.lblSugo = new Label();
            this.imbPrint = new ImageButton();
            this.imsLepes = new ImageSwitch();
            this.imsHang = new ImageSwitch();
            this.imbNagyit = new ImageButton();
            this.imbKicsinyit = new ImageButton();
            this.lblNevjegy = new Label();
            this.label2 = new Label();
            this.lblKov = new Label();
            this.eredmPanel = new IdoPanel();
            this.pnlRajzterulet.SuspendLayout();
            this.vezerloPanel1.SuspendLayout();
            ((ISupportInitialize)this.imbHangism).BeginInit();
            ((ISupportInitialize)this.imbTorol).BeginInit();
            ((ISupportInitialize)this.imbBetolt).BeginInit();
            ((ISupportInitialize)this.imbKezd).BeginInit();
            ((ISupportInitialize)this.imbMegallit).BeginInit();
            this.uvegPanel1.SuspendLayout();
            ((ISupportInitialize)this.pcbNyil_BF).BeginInit();
            ((ISupportInitialize)this.pcbNyil_B).BeginInit();
            ((ISupportInitialize)this.pcbNyil_BL).BeginInit();
            ((ISupportInitialize)this.pcbNyil_L).BeginInit();
            ((ISupportInitialize)this.pcbNyil_JL).BeginInit();
            ((ISupportInitialize)this.pcbNyil_J).BeginInit();
            ((ISupportInitialize)this.pcbNyil_JF).BeginInit();
            ((ISupportInitialize)this.pcbNyil_F).BeginInit();
            ((ISupportInitialize)this.pcbKez).BeginInit();
            ((ISupportInitialize)this.pcbSziv).BeginInit();
            ((ISupportInitialize)this.imbPrint).BeginInit();
            ((ISupportInitialize)this.imsLepes).BeginInit();
            ((ISupportInitialize)this.imsHang).BeginInit();
            ((ISupportInitialize)this.imbNagyit).BeginInit();
            ((ISupportInitialize)this.imbKicsinyit).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "jel_IGEN_16.png");
            this.imageList1.Images.SetKeyName(1, "jel_NEM_16.png");
            // 
            // pnlRajzterulet
            // 
            this.pnlRajzterulet.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.pnlRajzterulet.AutoScroll = true;
            this.pnlRajzterulet.BackColor = Color.Transparent;
            this.pnlRajzterulet.Controls.Add(this.rajzPanel1);
            this.pnlRajzterulet.Location = new Point(210, 17);
            this.pnlRajzterulet.Name = "pnlRajzterulet";
            this.pnlRajzterulet.Size = new Size(561, 353);
            this.pnlRajzterulet.TabIndex = 9;
            // 
            // rajzPanel1
            // 
            this.rajzPanel1.BackColor = SystemColors.Control;
            this.rajzPanel1.Location = new Point(112, 101);
            this.rajzPanel1.Name = "rajzPanel1";
            this.rajzPanel1.Size = new Size(200, 100);
            this.rajzPanel1.TabIndex = 8;
            this.rajzPanel1.MouseClick += new MouseEventHandler(this.panel_MouseClick);
            // 
            // vezerloPanel1
            // 
            this.vezerloPanel1.BackColor = Color.Transparent;
            this.vezerloPanel1.Controls.Add(this.imbHangism);
            this.vezerloPanel1.Controls.Add(this.imbTorol);
            this.vezerloPanel1.Controls.Add(this.imbBetolt);
            this.vezerloPanel1.Controls.Add(this.list);
            this.vezerloPanel1.Controls.Add(this.imbKezd);
            this.vezerloPanel1.Controls.Add(this.imbMegallit);
            this.vezerloPanel1.Controls.Add(this.label1);
            this.vezerloPanel1.Location = new Point(0, 0);
            this.vezerloPanel1.Name = "vezerloPanel1";
            this.vezerloPanel1.Size = new Size(189, 422);
            this.vezerloPanel1.TabIndex = 9;
            // 
            // imbHangism
            // 
            this.imbHangism.BackColor = Color.Transparent;
            this.imbHangism.Image = Resources.utolso_hang_ismetl_a1;
            this.imbHangism.Location = new Point(81, 350);
            this.imbHangism.Name = "imbHangism";
            this.imbHangism.Size = new Size(76, 49);
            this.imbHangism.TabIndex = 12;
            this.imbHangism.TabStop = false;
            this.imbHangism.Click += new EventHandler(this.imbHangism_Click);
            // 
            // imbTorol
            // 
            this.imbTorol.BackColor = Color.Transparent;
            this.imbTorol.Image = (Image)resources.GetObject("imbTorol.Image");
            this.imbTorol.Location = new Point(7, 350);
            this.imbTorol.Name = "imbTorol";
            this.imbTorol.Size = new Size(76, 49);
            this.imbTorol.TabIndex = 10;
            this.imbTorol.TabStop = false;
            this.imbTorol.Click += new EventHandler(this.imbTorol_Click);
            // 
            // imbBetolt
            // 
            this.imbBetolt.BackColor = Color.Transparent;
            this.imbBetolt.Image = Resources.betoltes_a1;
            this.imbBetolt.Location = new Point(7, 12);
            this.imbBetolt.Name = "imbBetolt";
            this.imbBetolt.Size = new Size(153, 48);
            this.imbBetolt.TabIndex = 9;
            this.imbBetolt.TabStop = false;
            this.imbBetolt.Click += new EventHandler(this.imbBetolt_Click);
            // 
            // list
            // 
            this.list.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.list.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.list.FullRowSelect = true;
            this.list.GridLines = true;
            this.list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.list.HideSelection = false;
            this.list.Location = new Point(8, 134);
            this.list.MultiSelect = false;
            this.list.Name = "list";
            this.list.Size = new Size(149, 210);
            this.list.SmallImageList = this.imageList1;
            this.list.TabIndex = 6;
            this.list.UseCompatibleStateImageBehavior = false;
            this.list.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 20;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Lépés";
            this.columnHeader2.Width = 100;
            // 
            // imbKezd
            // 
            this.imbKezd.BackColor = Color.Transparent;
            this.imbKezd.Image = Resources.kezd_a1;
            this.imbKezd.Location = new Point(7, 66);
            this.imbKezd.Name = "imbKezd";
            this.imbKezd.Size = new Size(76, 49);
            this.imbKezd.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imbKezd.TabIndex = 9;
            this.imbKezd.TabStop = false;
            this.imbKezd.Click += new EventHandler(this.imbKezd_Click);
            // 
            // imbMegallit
            // 
            this.imbMegallit.BackColor = Color.Transparent;
            this.imbMegallit.Image = Resources.megallit_a1;
            this.imbMegallit.Location = new Point(83, 66);
            this.imbMegallit.Name = "imbMegallit";
            this.imbMegallit.Size = new Size(76, 49);
            this.imbMegallit.SizeMode = PictureBoxSizeMode.StretchImage;
            this.imbMegallit.TabIndex = 11;
            this.imbMegallit.TabStop = false;
            this.imbMegallit.Click += new EventHandler(this.imbMegallit_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.label1.ForeColor = Color.FromArgb(180, 182, 200);
            this.label1.Location = new Point(7, 118);
            this.label1.Name = "label1";
            this.label1.Size = new Size(56, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "Lépések";
            // 
            // uvegPanel1
            // 
            this.uvegPanel1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) 
                | AnchorStyles.Right)));
            this.uvegPanel1.Controls.Add(this.lblLepesSzam);
            this.uvegPanel1.Controls.Add(this.pcbNyil_BF);
            this.uvegPanel1.Controls.Add(this.pcbNyil_B);
            this.uvegPanel1.Controls.Add(this.pcbNyil_BL);
            this.uvegPanel1.Controls.Add(this.pcbNyil_L);
            this.uvegPanel1.Controls.Add(this.pcbNyil_JL);
            this.uvegPanel1.Controls.Add(this.pcbNyil_J);
            this.uvegPanel1.Controls.Add(this.pcbNyil_JF);
            this.uvegPanel1.Controls.Add(this.pcbNyil_F);
            this.uvegPanel1.Controls.Add(this.pcbKez);
            this.uvegPanel1.Controls.Add(this.pcbSziv);
            this.uvegPanel1.Controls.Add(this.lblReg);
            this.uvegPanel1.Controls.Add(this.lblSugo);
            this.uvegPanel1.Controls.Add(this.imbPrint);
            this.uvegPanel1.Controls.Add(this.imsLepes);
            this.uvegPanel1.Controls.Add(this.imsHang);
            this.uvegPanel1.Controls.Add(this.imbNagyit);
            this.uvegPanel1.Controls.Add(this.imbKicsinyit);
            this.uvegPanel1.Controls.Add(this.lblNevjegy);
            this.uvegPanel1.Controls.Add(this.label2);
            this.uvegPanel1.Controls.Add(this.lblKov);
            this.uvegPanel1.Location = new Point(244, 376);
            this.uvegPanel1.Name = "uvegPanel1";
            this.uvegPanel1.Size = new Size(544, 173);
            this.uvegPanel1.TabIndex = 7;
            // 
            // lblLepesSzam
            // 
            this.lblLepesSzam.BackColor = Color.Transparent;
            this.lblLepesSzam.Font = new Font("Arial", 20F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.lblLepesSzam.ForeColor = Color.FromArgb(254, 239, 169);
            this.lblLepesSzam.Location = new Point(114, 73);
            this.lblLepesSzam.Name = "lblLepesSzam";
            this.lblLepesSzam.Size = new Size(45, 28);
            this.lblLepesSzam.TabIndex = 24;
            this.lblLepesSzam.Text = "15";
            this.lblLepesSzam.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pcbNyil_BF
            // 
            this.pcbNyil_BF.BackColor = Color.Transparent;
            this.pcbNyil_BF.Image = Resources.Nyil_BF_a0;
            this.pcbNyil_BF.Location = new Point(75, 26);
            this.pcbNyil_BF.Name = "pcbNyil_BF";
            this.pcbNyil_BF.OffImage = Resources.Nyil_BF_a0;
            this.pcbNyil_BF.OnImage = Resources.Nyil_BF_a1;
            this.pcbNyil_BF.Size = new Size(48, 47);
            this.pcbNyil_BF.TabIndex = 23;
            this.pcbNyil_BF.TabStop = false;
            // 
            // pcbNyil_B
            // 
            this.pcbNyil_B.BackColor = Color.Transparent;
            this.pcbNyil_B.Image = Resources.Nyil_B_a0;
            this.pcbNyil_B.Location = new Point(53, 72);
            this.pcbNyil_B.Name = "pcbNyil_B";
            this.pcbNyil_B.OffImage = Resources.Nyil_B_a0;
            this.pcbNyil_B.OnImage = Resources.Nyil_B_a1;
            this.pcbNyil_B.Size = new Size(60, 30);
            this.pcbNyil_B.TabIndex = 22;
            this.pcbNyil_B.TabStop = false;
            // 
            // pcbNyil_BL
            // 
            this.pcbNyil_BL.BackColor = Color.Transparent;
            this.pcbNyil_BL.Image = Resources.Nyil_BL_a0;
            this.pcbNyil_BL.Location = new Point(74, 101);
            this.pcbNyil_BL.Name = "pcbNyil_BL";
            this.pcbNyil_BL.OffImage = Resources.Nyil_BL_a0;
            this.pcbNyil_BL.OnImage = Resources.Nyil_BL_a1;
            this.pcbNyil_BL.Size = new Size(48, 48);
            this.pcbNyil_BL.TabIndex = 21;
            this.pcbNyil_BL.TabStop = false;
            // 
            // pcbNyil_L
            // 
            this.pcbNyil_L.BackColor = Color.Transparent;
            this.pcbNyil_L.Image = Resources.Nyil_L_a0;
            this.pcbNyil_L.Location = new Point(121, 112);
            this.pcbNyil_L.Name = "pcbNyil_L";
            this.pcbNyil_L.OffImage = Resources.Nyil_L_a0;
            this.pcbNyil_L.OnImage = Resources.Nyil_L_a1;
            this.pcbNyil_L.Size = new Size(30, 60);
            this.pcbNyil_L.TabIndex = 20;
            this.pcbNyil_L.TabStop = false;
            // 
            // pcbNyil_JL
            // 
            this.pcbNyil_JL.BackColor = Color.Transparent;
            this.pcbNyil_JL.Image = Resources.Nyil_JL_a0;
            this.pcbNyil_JL.Location = new Point(150, 101);
            this.pcbNyil_JL.Name = "pcbNyil_JL";
            this.pcbNyil_JL.OffImage = Resources.Nyil_JL_a0;
            this.pcbNyil_JL.OnImage = Resources.Nyil_JL_a1;
            this.pcbNyil_JL.Size = new Size(47, 47);
            this.pcbNyil_JL.TabIndex = 19;
            this.pcbNyil_JL.TabStop = false;
            // 
            // pcbNyil_J
            // 
            this.pcbNyil_J.BackColor = Color.Transparent;
            this.pcbNyil_J.Image = Resources.Nyil_J_a0;
            this.pcbNyil_J.Location = new Point(160, 72);
            this.pcbNyil_J.Name = "pcbNyil_J";
            this.pcbNyil_J.OffImage = Resources.Nyil_J_a0;
            this.pcbNyil_J.OnImage = Resources.Nyil_J_a1;
            this.pcbNyil_J.Size = new Size(59, 30);
            this.pcbNyil_J.TabIndex = 18;
            this.pcbNyil_J.TabStop = false;
            // 
            // pcbNyil_JF
            // 
            this.pcbNyil_JF.BackColor = Color.Transparent;
            this.pcbNyil_JF.Image = Resources.Nyil_JF_a0;
            this.pcbNyil_JF.Location = new Point(150, 25);
            this.pcbNyil_JF.Name = "pcbNyil_JF";
            this.pcbNyil_JF.OffImage = Resources.Nyil_JF_a0;
            this.pcbNyil_JF.OnImage = Resources.Nyil_JF_a1;
            this.pcbNyil_JF.Size = new Size(47, 48);
            this.pcbNyil_JF.TabIndex = 17;
            this.pcbNyil_JF.TabStop = false;
            // 
            // pcbNyil_F
            // 
            this.pcbNyil_F.BackColor = Color.Transparent;
            this.pcbNyil_F.Image = Resources.Nyil_F_a0;
            this.pcbNyil_F.Location = new Point(122, 4);
            this.pcbNyil_F.Name = "pcbNyil_F";
            this.pcbNyil_F.OffImage = Resources.Nyil_F_a0;
            this.pcbNyil_F.OnImage = Resources.Nyil_F_a1;
            this.pcbNyil_F.Size = new Size(29, 59);
            this.pcbNyil_F.TabIndex = 16;
            this.pcbNyil_F.TabStop = false;
            // 
            // pcbKez
            // 
            this.pcbKez.BackColor = Color.Transparent;
            this.pcbKez.Image = Resources.Kez_a0;
            this.pcbKez.Location = new Point(209, 8);
            this.pcbKez.Name = "pcbKez";
            this.pcbKez.OffImage = Resources.Kez_a0;
            this.pcbKez.OnImage = Resources.Kez_a1;
            this.pcbKez.Size = new Size(56, 55);
            this.pcbKez.TabIndex = 15;
            this.pcbKez.TabStop = false;
            // 
            // pcbSziv
            // 
            this.pcbSziv.BackColor = Color.Transparent;
            this.pcbSziv.Image = Resources.Sziv_a0;
            this.pcbSziv.Location = new Point(8, 7);
            this.pcbSziv.Name = "pcbSziv";
            this.pcbSziv.OffImage = Resources.Sziv_a0;
            this.pcbSziv.OnImage = Resources.Sziv_a1;
            this.pcbSziv.Size = new Size(56, 55);
            this.pcbSziv.TabIndex = 14;
            this.pcbSziv.TabStop = false;
            // 
            // lblReg
            // 
            this.lblReg.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblReg.AutoSize = true;
            this.lblReg.BackColor = Color.Transparent;
            this.lblReg.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.lblReg.ForeColor = Color.FromArgb(180, 182, 200);
            this.lblReg.Location = new Point(368, 89);
            this.lblReg.Name = "lblReg";
            this.lblReg.Size = new Size(75, 14);
            this.lblReg.TabIndex = 13;
            this.lblReg.Text = "Regisztráció";
            this.lblReg.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblReg.Click += new EventHandler(this.lblReg_Click);
            this.lblReg.MouseEnter += new EventHandler(this.label_MouseEnter);
            // 
            // lblSugo
            // 
            this.lblSugo.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblSugo.AutoSize = true;
            this.lblSugo.BackColor = Color.Transparent;
            this.lblSugo.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.lblSugo.ForeColor = Color.FromArgb(180, 182, 200);
            this.lblSugo.Location = new Point(327, 89);
            this.lblSugo.Name = "lblSugo";
            this.lblSugo.Size = new Size(35, 14);
            this.lblSugo.TabIndex = 12;
            this.lblSugo.Text = "Súgó";
            this.lblSugo.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblSugo.Click += new EventHandler(this.lblSugo_Click);
            this.lblSugo.MouseEnter += new EventHandler(this.label_MouseEnter);
            // 
            // imbPrint
            // 
            this.imbPrint.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.imbPrint.BackColor = Color.Transparent;
            this.imbPrint.Image = Resources.nyomtatas_a1;
            this.imbPrint.Location = new Point(473, 17);
            this.imbPrint.Name = "imbPrint";
            this.imbPrint.Size = new Size(67, 67);
            this.imbPrint.TabIndex = 11;
            this.imbPrint.TabStop = false;
            this.imbPrint.Click += new EventHandler(this.imbPrint_Click);
            // 
            // imsLepes
            // 
            this.imsLepes.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.imsLepes.BackColor = Color.Transparent;
            this.imsLepes.Change = true;
            this.imsLepes.Image = Resources.lepes_szamolas_a1;
            this.imsLepes.Location = new Point(332, 101);
            this.imsLepes.Name = "imsLepes";
            this.imsLepes.On = false;
            this.imsLepes.Size = new Size(67, 67);
            this.imsLepes.TabIndex = 10;
            this.imsLepes.TabStop = false;
            this.imsLepes.Click += new EventHandler(this.imsLepes_Click);
            this.imsLepes.Resize += new EventHandler(this.imsLepes_Resize);
            // 
            // imsHang
            // 
            this.imsHang.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.imsHang.BackColor = Color.Transparent;
            this.imsHang.Change = true;
            this.imsHang.Image = Resources.hang_ki_a1;
            this.imsHang.Location = new Point(266, 101);
            this.imsHang.Name = "imsHang";
            this.imsHang.On = false;
            this.imsHang.Size = new Size(67, 67);
            this.imsHang.TabIndex = 9;
            this.imsHang.TabStop = false;
            this.imsHang.Click += new EventHandler(this.imsHang_Click);
            // 
            // imbNagyit
            // 
            this.imbNagyit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.imbNagyit.BackColor = Color.Transparent;
            this.imbNagyit.Image = Resources.nagyitas_plusz_a1;
            this.imbNagyit.Location = new Point(469, 101);
            this.imbNagyit.Name = "imbNagyit";
            this.imbNagyit.Size = new Size(67, 67);
            this.imbNagyit.TabIndex = 8;
            this.imbNagyit.TabStop = false;
            this.imbNagyit.Click += new EventHandler(this.imbNagyit_Click);
            // 
            // imbKicsinyit
            // 
            this.imbKicsinyit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.imbKicsinyit.BackColor = Color.Transparent;
            this.imbKicsinyit.Image = Resources.nagyitas_minusz_a1;
            this.imbKicsinyit.Location = new Point(403, 101);
            this.imbKicsinyit.Name = "imbKicsinyit";
            this.imbKicsinyit.Size = new Size(67, 67);
            this.imbKicsinyit.TabIndex = 7;
            this.imbKicsinyit.TabStop = false;
            this.imbKicsinyit.Click += new EventHandler(this.imbKicsinyit_Click);
            // 
            // lblNevjegy
            // 
            this.lblNevjegy.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.lblNevjegy.AutoSize = true;
            this.lblNevjegy.BackColor = Color.Transparent;
            this.lblNevjegy.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.lblNevjegy.ForeColor = Color.FromArgb(180, 182, 200);
            this.lblNevjegy.Location = new Point(271, 89);
            this.lblNevjegy.Name = "lblNevjegy";
            this.lblNevjegy.Size = new Size(50, 14);
            this.lblNevjegy.TabIndex = 6;
            this.lblNevjegy.Text = "Névjegy";
            this.lblNevjegy.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblNevjegy.Click += new EventHandler(this.lblNevjegy_Click);
            this.lblNevjegy.MouseEnter += new EventHandler(this.label_MouseEnter);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.label2.ForeColor = Color.FromArgb(254, 239, 169);
            this.label2.Location = new Point(278, 19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(102, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "Következő lépés:";
            // 
            // lblKov
            // 
            this.lblKov.AutoSize = true;
            this.lblKov.BackColor = Color.Transparent;
            this.lblKov.Font = new Font("Arial", 20F, FontStyle.Bold, GraphicsUnit.Point, 238);
            this.lblKov.ForeColor = Color.FromArgb(254, 239, 169);
            this.lblKov.Location = new Point(278, 35);
            this.lblKov.Name = "lblKov";
            this.lblKov.Size = new Size(162, 32);
            this.lblKov.TabIndex = 5;
            this.lblKov.Text = "Balra fel 15";
            // 
            // eredmPanel
            // 
            this.eredmPanel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.eredmPanel.BackColor = Color.Transparent;
            this.eredmPanel.BackgroundImage = (Image)resources.GetObject("eredmPanel.BackgroundImage");
            this.eredmPanel.BackgroundImageLayout = ImageLayout.None;
            this.eredmPanel.Hibak = 0;
            this.eredmPanel.Ido = 0;
            this.eredmPanel.Location = new Point(0, 454);
            this.eredmPanel.Name = "eredmPanel";
            this.eredmPanel.Size = new Size(241, 95);
            this.eredmPanel.TabIndex = 6;
            // 
            // Form_Main
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = SystemColors.ControlDarkDark;
            this.ClientSize = new Size(792, 556);
            this.Controls.Add(this.vezerloPanel1);
            this.Controls.Add(this.pnlRajzterulet);
            this.Controls.Add(this.uvegPanel1);
            this.Controls.Add(this.eredmPanel);
            this.DoubleBuffered = true;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MinimumSize = new Size(760, 564);
            this.Name = "Form_Main";
            this.Text = "Varázsvonal Óvódás";
            this.WindowState = FormWindowState.Maximized;
            this.Resize += new EventHandler(this.Form_Main_Resize);
            this.Shown += new EventHandler(this.Form_Main_Shown);
            this.FormClosing += new FormClosingEventHandler(this.Form_Main_FormClosing);
            this.pnlRajzterulet.ResumeLayout(false);
            this.vezerloPanel1.ResumeLayout(false);
            this.vezerloPanel1.PerformLayout();
            ((ISupportInitialize)this.imbHangism).EndInit();
            ((ISupportInitialize)this.imbTorol).EndInit();
            ((ISupportInitialize)this.imbBetolt).EndInit();
            ((ISupportInitialize)this.imbKezd).EndInit();
            ((ISupportInitialize)this.imbMegallit).EndInit();
            this.uvegPanel1.ResumeLayout(false);
            this.uvegPanel1.PerformLayout();
            ((ISupportInitialize)this.pcbNyil_BF).EndInit();
            ((ISupportInitialize)this.pcbNyil_B).EndInit();
            ((ISupportInitialize)this.pcbNyil_BL).EndInit();
            ((ISupportInitialize)this.pcbNyil_L).EndInit();
            ((ISupportInitialize)this.pcbNyil_JL).EndInit();
            ((ISupportInitialize)this.pcbNyil_J).EndInit();
            ((ISupportInitialize)this.pcbNyil_JF).EndInit();
            ((ISupportInitialize)this.pcbNyil_F).EndInit();
            ((ISupportInitialize)this.pcbKez).EndInit();
            ((ISupportInitialize)this.pcbSziv).EndInit();
            ((ISupportInitialize)this.imbPrint).EndInit();
            ((ISupportInitialize)this.imsLepes).EndInit();
            ((ISupportInitialize)this.imsHang).EndInit();
            ((ISupportInitialize)this.imbNagyit).EndInit();
            ((ISupportInitialize)this.imbKicsinyit).EndInit();
            this.ResumeLayout(false);
        }

        public Form_Main()
        {
            // Mistake sound, created before the controls so it is ready before any click handler
            // can run.
            this.simpleSound = new SoundPlayer(Resources.hiba);
            this.InitializeComponent();
            this.InitControls();
            // Alpha 220 makes the drawing surface a slightly see-through white over the tiled form
            // background.
            this.rajzPanel1.BackColor = Color.FromArgb(220, 0xff, 0xff, 0xff);
            // Pixels per grid cell; the zoom buttons keep it between 10 and 30 in steps of 5.
            this.rajzPanel1.osztas = 20;
            // Zero size hides the drawing surface until Betolt sizes it for a pattern.
            this.rajzPanel1.Size = new Size(0, 0);
            this.rajzPanel1.Location = new Point(0, 0);
            // The click, undo and start handlers read lepesek.Count, so the list must exist before
            // any pattern is loaded.
            this.rajzPanel1.lepesek = new ArrayList();
            // Only loading is possible until a pattern is loaded; Betolt then enables starting.
            this.imbKezd.Enabled = false;
            this.imbMegallit.Enabled = false;
            this.imbTorol.Enabled = false;
            this.imbHangism.Enabled = false;
            this.imbBetolt.Enabled = true;
            this.lblKov.Text = "";
            // A null code clears every arrow, both hand/heart indicators and the step-count label.
            this.BeallNyilak(null);
            // The switch and hangok.Hang.Enabled are set together; imsHang_Click later copies the
            // switch state into hangok.Hang.
            this.imsHang.On = true;
            hangok.Hang.Enabled = true;
            this.imsLepes.On = true;
            // Kept equal to imsLepes.On, as imsLepes_Click does on every toggle.
            this.rajzPanel1.LepesSzamlalo = true;
            this.tip.SetToolTip(this.imbBetolt, "Minta betöltése");
            this.tip.SetToolTip(this.imbKezd, "Rajzolás elkezdés");
            this.tip.SetToolTip(this.imbMegallit, "Rajzolás megállítása");
            this.tip.SetToolTip(this.imbTorol, "Utolsó lépés törlése");
            this.tip.SetToolTip(this.imbHangism, "Hang megismétlése");
            this.tip.SetToolTip(this.imsHang, "Hang be-/kikapcsolása");
            this.tip.SetToolTip(this.imsLepes, "Lépésszámláló be-/kikapcsolása");
            this.tip.SetToolTip(this.imbKicsinyit, "Kicsinyítés");
            this.tip.SetToolTip(this.imbNagyit, "Nagyítás");
            this.tip.SetToolTip(this.imbPrint, "Feladatlap nyomtatás");
        }

        /// <summary>
        /// Gives each image button its four state images, a0 disabled, a1 normal, a2 hover and a3
        /// pressed, and gives the two switches their on and off images. The zoom buttons get no
        /// disabled image because this form never disables them.
        /// </summary>
        private void InitControls()
        {
            this.imbBetolt.DisabledImage = Resources.betoltes_a0;
            this.imbBetolt.DefaultImage = Resources.betoltes_a1;
            this.imbBetolt.HoverImage = Resources.betoltes_a2;
            this.imbBetolt.PushedImage = Resources.betoltes_a3;
            this.imbKezd.DisabledImage = Resources.kezd_a0;
            this.imbKezd.DefaultImage = Resources.kezd_a1;
            this.imbKezd.HoverImage = Resources.kezd_a2;
            this.imbKezd.PushedImage = Resources.kezd_a3;
            this.imbMegallit.DisabledImage = Resources.megallit_a0;
            this.imbMegallit.DefaultImage = Resources.megallit_a1;
            this.imbMegallit.HoverImage = Resources.megallit_a2;
            this.imbMegallit.PushedImage = Resources.megallit_a3;
            this.imbTorol.DisabledImage = Resources.Utolso_lepes_torl_a0;
            this.imbTorol.DefaultImage = Resources.Utolso_lepes_torl_a1;
            this.imbTorol.HoverImage = Resources.Utolso_lepes_torl_a2;
            this.imbTorol.PushedImage = Resources.Utolso_lepes_torl_a3;
            this.imbHangism.DisabledImage = Resources.utolso_hang_ismetl_a0;
            this.imbHangism.DefaultImage = Resources.utolso_hang_ismetl_a1;
            this.imbHangism.HoverImage = Resources.utolso_hang_ismetl_a2;
            this.imbHangism.PushedImage = Resources.utolso_hang_ismetl_a3;
            this.imbKicsinyit.DefaultImage = Resources.nagyitas_minusz_a1;
            this.imbKicsinyit.HoverImage = Resources.nagyitas_minusz_a2;
            this.imbKicsinyit.PushedImage = Resources.nagyitas_minusz_a3;
            this.imbNagyit.DefaultImage = Resources.nagyitas_plusz_a1;
            this.imbNagyit.HoverImage = Resources.nagyitas_plusz_a2;
            this.imbNagyit.PushedImage = Resources.nagyitas_plusz_a3;
            this.imbPrint.DisabledImage = Resources.nyomtatas_a0;
            this.imbPrint.DefaultImage = Resources.nyomtatas_a1;
            this.imbPrint.HoverImage = Resources.nyomtatas_a2;
            this.imbPrint.PushedImage = Resources.nyomtatas_a3;
            this.imsHang.OnImage = Resources.hang_be_a2;
            this.imsHang.OffImage = Resources.hang_ki_a1;
            this.imsLepes.OnImage = Resources.lepes_szamolas_a2;
            this.imsLepes.OffImage = Resources.lepes_szamolas_a1;
        }

        private void Form_Main_Shown(object sender, EventArgs e)
        {
            // Lets pending window messages, such as the first paint of the maximised window, be
            // handled before the handler returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Paints the background tile only in a strip as wide as one tile, down the left edge and
        /// over the full client height. WrapMode.Tile repeats the tile downward.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextureBrush brush = new TextureBrush(Resources.hatter_kek_elem2, new Rectangle(0, 0, Resources.hatter_kek_elem2.Width, Resources.hatter_kek_elem2.Height));
            brush.WrapMode = WrapMode.Tile;
            e.Graphics.FillRectangle(brush, 0, 0, Resources.hatter_kek_elem2.Width, this.ClientSize.Height);
            // A new brush is built and disposed on every paint, so no brush is held between
            // paints.
            brush.Dispose();
        }

        private void panel_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private SoundPlayer simpleSound;
    
        /// <summary>
        /// Judges a click on the drawing surface against the expected step and updates the list
        /// marks, lepesek, sounds, mistake count and arrows. A correct last step ends the round.
        /// </summary>
        private void panel_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicks count only while a round is active; imbKezd_Click sets jatek, and pausing or
            // finishing clears it.
            if (!this.rajzPanel1.jatek)
            {
                return;
            }
            // Only clicks for which rajzPanel1 reports atPoint count; cursor_x and cursor_y then
            // hold that grid point.
            if (!this.rajzPanel1.atPoint)
            {
                return;
            }
            // A second click on the point just recorded is ignored. For example, a double click on
            // a wrong point records one mistake, not two.
            if (this.rajzPanel1.lepesek.Count > 0)
            {
                Lepes lepes = (Lepes)(this.rajzPanel1.lepesek[this.rajzPanel1.lepesek.Count - 1]);
                if ((lepes.x == this.rajzPanel1.cursor_x) && (lepes.y == this.rajzPanel1.cursor_y))
                {
                    return;
                }
            }
            // An unresolved mistake makes this click wrong too. The last reached point (utolso)
            // stays where it is, so the player must undo back to the last correct step.
            if (!this.helyes)
            {
                this.list.Items[this.listIndex].ImageIndex = 1;
                // Wrong steps carry index -1 and empty codes; imbTorol_Click uses the -1 to tell
                // them from real steps.
                this.rajzPanel1.lepesek.Add(new Lepes("", "", this.rajzPanel1.cursor_x, this.rajzPanel1.cursor_y, -1));
                this.simpleSound.Play();
                this.eredmPanel.LeptetHiba();
            }
            else
            {
                Lepes tag = (Lepes)this.list.Items[this.listIndex].Tag;
                // The tag's x and y are the end point of the expected step, worked out in Betolt
                // from the group's origin and the codes before it.
                if ((tag.x == this.rajzPanel1.cursor_x) && (tag.y == this.rajzPanel1.cursor_y))
                {
                    this.list.Items[this.listIndex].ImageIndex = 0;
                    this.rajzPanel1.lepesek.Add(new Lepes(tag.kod, tag.text, tag.x, tag.y, this.listIndex));
                    // The last reached point moves to the confirmed point.
                    this.rajzPanel1.utolso_x = this.rajzPanel1.cursor_x;
                    this.rajzPanel1.utolso_y = this.rajzPanel1.cursor_y;
                    if (this.listIndex < (this.list.Items.Count - 1))
                    {
                        this.listIndex++;
                        Lepes kovetkezo = (Lepes)this.list.Items[this.listIndex].Tag;
                        // A new-start item is never clicked: it is recorded at once, the origin
                        // and last reached point jump to the next group's start, and listIndex
                        // steps past it to that group's first code.
                        if (kovetkezo.ujpont)
                        {
                            Lepes kezdo = new Lepes(kovetkezo.kod, kovetkezo.text, kovetkezo.x, kovetkezo.y, this.listIndex);
                            kezdo.ujpont = true;
                            this.rajzPanel1.lepesek.Add(kezdo);
                            this.rajzPanel1.orig_x = kovetkezo.x;
                            this.rajzPanel1.orig_y = kovetkezo.y;
                            this.rajzPanel1.utolso_x = kovetkezo.x;
                            this.rajzPanel1.utolso_y = kovetkezo.y;
                            this.listIndex++;
                        }
                        this.list.Items[this.listIndex].Selected = true;
                        this.list.EnsureVisible(this.listIndex);
                        this.lblKov.Text = this.list.Items[this.listIndex].SubItems[1].Text;
                        this.BeallNyilak(((Lepes)this.list.Items[this.listIndex].Tag).kod);
                        // Plays the spoken cue for the new expected step.
                        hangok.Hang.Play(((Lepes)this.list.Items[this.listIndex].Tag).kod);
                    }
                    else
                    {
                        // The last item was correct. Time stops, running and jatek are cleared,
                        // and the result screen is shown, so the next press of imbKezd starts a
                        // fresh round.
                        this.timer1.Stop();
                        this.running = false;
                        this.Eredmeny();
                        if (this.kivalasztottNyil != null)
                        {
                            this.kivalasztottNyil.Off();
                            this.kivalasztottNyil = null;
                        }
                        this.pcbKez.Off();
                        this.pcbSziv.Off();
                        this.rajzPanel1.jatek = false;
                        this.imbKezd.Enabled = true;
                        this.imbMegallit.Enabled = false;
                        this.imbBetolt.Enabled = true;
                        this.imbTorol.Enabled = false;
                        this.imbHangism.Enabled = false;
                    }
                }
                else
                {
                    // Wrong point while no mistake was pending. The point is recorded as a wrong
                    // step, the last reached point moves to it and helyes turns false until it is
                    // undone.
                    this.list.Items[this.listIndex].ImageIndex = 1;
                    this.rajzPanel1.lepesek.Add(new Lepes("", "", this.rajzPanel1.cursor_x, this.rajzPanel1.cursor_y, -1));
                    this.rajzPanel1.utolso_x = this.rajzPanel1.cursor_x;
                    this.rajzPanel1.utolso_y = this.rajzPanel1.cursor_y;
                    this.helyes = false;
                    this.simpleSound.Play();
                    this.eredmPanel.LeptetHiba();
                }
            }
        }


        /// <summary>
        /// Plays applause, stores the result for a named player and shows the reward dialog
        /// modally, disposing it once it is closed.
        /// </summary>
        private void Eredmeny()
        {
            SoundPlayer player = new SoundPlayer(Resources.taps2);
            player.Play();
            // A name that is empty or only whitespace counts as no name, so no result is stored.
            if (Common.Nev.Trim() != "")
            {
                Common.MentEredmeny(this.jatekMinta.nev, Common.Nev.Trim(), this.eredmPanel.Ido, this.eredmPanel.Hibak);
            }

            Form_Eredmeny frm_eredmeny = new Form_Eredmeny();
            // The reward depends on mistakes relative to jatekMinta.Lepes(): none gives the first
            // picture, below 10% the second, below 20% the third, and anything else the last.
            // Example with 30: 1–2 mistakes give the second, 3–5 the third, 6 or more the last.
            if (this.eredmPanel.Hibak == 0)
            {
                frm_eredmeny.panel.BackgroundImage = Resources.Jutalom_kivalo;
            }
            else if (this.eredmPanel.Hibak < (this.jatekMinta.Lepes() * 0.1))
            {
                frm_eredmeny.panel.BackgroundImage = Resources.Jutalom_nagyon_jo;
            }
            else if (this.eredmPanel.Hibak < (this.jatekMinta.Lepes() * 0.2))
            {
                frm_eredmeny.panel.BackgroundImage = Resources.Jutalom_ugyes_vagy;
            }
            else
            {
                frm_eredmeny.panel.BackgroundImage = Resources.Jutalom_4_gyalorolj_meg;
            }
            frm_eredmeny.Minta = this.jatekMinta;
            frm_eredmeny.ShowDialog();
            frm_eredmeny.Dispose();
        }


        /// <summary>
        /// Restores a named player's stored round: it loads the pattern by name, rebuilds the step
        /// list, replays correct steps up to the stored index and then sets the stored time and
        /// mistakes.
        /// </summary>
        public void LoadAllapot()
        {
            // When Common.d is true, printing is disabled and the registration link stays;
            // otherwise the link is hidden.
            if (Common.d)
            {
                this.imbPrint.Enabled = false;
            }
            else
            {
                this.lblReg.Visible = false;
            }
            // Progress is kept only for a named player, matching what Form_Main_FormClosing
            // stores.
            if (Common.Nev != "")
            {
                XmlElement allapot = Common.OlvasAllapot();
                if (allapot != null)
                {
                    string mintaNev = allapot.Attributes["nev"].Value;
                    XmlDocument document = new XmlDocument();
                    document.LoadXml(Resources.mintak);
                    // Selects the pattern whose nev attribute equals the stored name in the
                    // embedded mintak XML. If none matches, nothing is restored.
                    XmlElement xMinta = (XmlElement)document.SelectSingleNode("/mintak/minta[@nev='" + mintaNev + "']");
                    if (xMinta != null)
                    {
                        // Betolt resets the time and mistake counts, which is why the stored
                        // values are written back only at the end.
                        this.Betolt(xMinta);
                        // The stored value is the listIndex that was current when the form closed.
                        int pont = int.Parse(allapot.Attributes["pont"].Value);
                        this.rajzPanel1.lepesek = new ArrayList();
                        this.rajzPanel1.utolso_x = this.rajzPanel1.orig_x;
                        this.rajzPanel1.utolso_y = this.rajzPanel1.orig_y;
                        // These steps match the fresh-start branch of imbKezd_Click, so the replay
                        // starts from the same state a new round would.
                        foreach (ListViewItem item in this.list.Items)
                        {
                            item.ImageIndex = -1;
                        }
                        this.rajzPanel1.Refresh();
                        this.listIndex = 0;
                        Lepes tag = (Lepes)this.list.Items[this.listIndex].Tag;
                        if (tag.ujpont)
                        {
                            Lepes kezdo = new Lepes(tag.kod, tag.text, tag.x, tag.y, this.listIndex);
                            kezdo.ujpont = true;
                            this.rajzPanel1.lepesek.Add(kezdo);
                            this.rajzPanel1.orig_x = tag.x;
                            this.rajzPanel1.orig_y = tag.y;
                            this.listIndex++;
                            this.rajzPanel1.Refresh();
                        }
                        this.list.Items[this.listIndex].Selected = true;
                        this.list.EnsureVisible(this.listIndex);
                        this.lblKov.Text = this.list.Items[this.listIndex].SubItems[1].Text;
                        this.BeallNyilak(((Lepes)this.list.Items[this.listIndex].Tag).kod);
                        // Marking the round as running makes the next imbKezd press resume it, and
                        // a later close stores it again.
                        this.helyes = true;
                        this.running = true;
                        // Replays steps as correct without sounds. Example: a one-group pattern
                        // stored at pont 5 calls Lep five times, taking listIndex from 0 to 5, and
                        // new-start items are skipped inside Lep without extra calls.
                        while (this.listIndex < pont)
                        {
                            this.Lep();
                        }
                        // The cursor starts on the last reached point, so the panel shows where
                        // the next step begins.
                        this.rajzPanel1.cursor_x = this.rajzPanel1.utolso_x;
                        this.rajzPanel1.cursor_y = this.rajzPanel1.utolso_y;
                        this.rajzPanel1.Refresh();
                        this.eredmPanel.Ido = int.Parse(allapot.Attributes["ido"].Value);
                        this.eredmPanel.Hibak = int.Parse(allapot.Attributes["hiba"].Value);
                    }
                }
            }
        }


        /// <summary>
        /// Marks the current step correct and advances exactly as a correct click does, but plays
        /// no sound and, at the last item, neither advances nor ends the round. LoadAllapot relies
        /// on it to replay saved progress.
        /// </summary>
        private void Lep()
        {
            Lepes tag = (Lepes)this.list.Items[this.listIndex].Tag;
            this.list.Items[this.listIndex].ImageIndex = 0;
            this.rajzPanel1.lepesek.Add(new Lepes(tag.kod, tag.text, tag.x, tag.y, this.listIndex));
            this.rajzPanel1.utolso_x = tag.x;
            this.rajzPanel1.utolso_y = tag.y;
            if (this.listIndex < (this.list.Items.Count - 1))
            {
                this.listIndex++;
                Lepes kovetkezo = (Lepes)this.list.Items[this.listIndex].Tag;
                if (kovetkezo.ujpont)
                {
                    Lepes kezdo = new Lepes(kovetkezo.kod, kovetkezo.text, kovetkezo.x, kovetkezo.y, this.listIndex);
                    kezdo.ujpont = true;
                    this.rajzPanel1.lepesek.Add(kezdo);
                    this.rajzPanel1.orig_x = kovetkezo.x;
                    this.rajzPanel1.orig_y = kovetkezo.y;
                    this.rajzPanel1.utolso_x = kovetkezo.x;
                    this.rajzPanel1.utolso_y = kovetkezo.y;
                    this.listIndex++;
                }
                this.list.Items[this.listIndex].Selected = true;
                this.list.EnsureVisible(this.listIndex);
                this.lblKov.Text = this.list.Items[this.listIndex].SubItems[1].Text;
                this.BeallNyilak(((Lepes)this.list.Items[this.listIndex].Tag).kod);
            }
        }

        private void Form_Main_Resize(object sender, EventArgs e)
        {
            // Recentres the drawing surface, since the anchored drawing area changes size with the
            // window.
            this.SetPanelLocation();
            this.Refresh();
        }

        private void label_MouseEnter(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = Color.FromArgb(0xfe, 0xef, 0xa9);
        }

        private void label_MouseLeave(object sender, EventArgs e)
        {
            ((Label)sender).ForeColor = Color.FromArgb(180, 182, 200);
        }

        private void lblNevjegy_Click(object sender, EventArgs e)
        {
            // Shows the about dialog modally and disposes it once it is closed.
            Form_Nevjegy frm_nevjegy = new Form_Nevjegy();
            frm_nevjegy.ShowDialog();
            frm_nevjegy.Dispose();
        }

        private void imbBetolt_Click(object sender, EventArgs e)
        {
            // Opens the picker in load mode; only an OK result changes the game.
            Form_Betolt frm_betolt = new Form_Betolt(Form_Betolt.Tipus.BETOLT);
            if (frm_betolt.ShowDialog() == DialogResult.OK)
            {
                // Clearing running makes the next imbKezd press start the new pattern fresh rather
                // than resume.
                this.running = false;
                this.Betolt(frm_betolt.MintaKod);
                // The title shows a demo suffix when Common.d is true, the player's name if one is
                // set, and the chosen pattern's name.
                this.Text = "Varázsvonal Óvódás" + (Common.d ? "(demó)" : "") + ((Common.Nev.Trim() != "") ? (" - " + Common.Nev) : "") + " - " + frm_betolt.Nev;
            }
            frm_betolt.Dispose();
        }

        /// <summary>
        /// Parses the pattern and rebuilds the step list. Each code becomes an item whose Lepes
        /// holds the grid point that code ends on. For a pattern with several groups, a grey
        /// new-start item comes before each group. The panel is then resized, recentred and reset
        /// to a not-started state.
        /// </summary>
        private void Betolt(object oMinta)
        {
            this.jatekMinta = new Minta();
            this.jatekMinta.Betolt(oMinta);
            this.rajzPanel1.width = this.jatekMinta.width;
            this.rajzPanel1.height = this.jatekMinta.height;
            int origX = 0;
            int origY = 0;
            this.list.Items.Clear();
            // New-start items are added only when there is more than one group. A single group
            // starts at the origin set below and needs no marker.
            bool tobbKezdopont = this.jatekMinta.pontok.Count > 1;
            bool elso = true;
            foreach (Pontok pontok in this.jatekMinta.pontok)
            {
                // The first group's origin becomes both the panel's origin and its last reached
                // point.
                if (elso)
                {
                    this.rajzPanel1.orig_x = pontok.orig_x;
                    this.rajzPanel1.orig_y = pontok.orig_y;
                    this.rajzPanel1.utolso_x = pontok.orig_x;
                    this.rajzPanel1.utolso_y = pontok.orig_y;
                    elso = false;
                }
                // origX and origY walk through the group: they begin at its origin and are
                // advanced by each code.
                origX = pontok.orig_x;
                origY = pontok.orig_y;
                if (tobbKezdopont)
                {
                    // Both the display text and the code carry the start point, as "uj(x;y)".
                    string lepesSzoveg = "Új kezdő(" + origX.ToString() + ";" + origY.ToString() + ")";
                    string lepesKod = "uj(" + origX.ToString() + ";" + origY.ToString() + ")";
                    ListViewItem item = new ListViewItem("");
                    item.SubItems.Add(lepesSzoveg);
                    item.Tag = new Lepes(lepesKod, lepesSzoveg, origX, origY, 0);
                    item.BackColor = Color.LightGray;
                    ((Lepes)item.Tag).ujpont = true;
                    this.list.Items.Add(item);
                }
                foreach (string kod in pontok.pont)
                {
                    // Moves origX and origY by ref to the step's end point and returns the display
                    // text, so the tag stores where the player must click.
                    string text = Minta.KodToLepes(kod, ref origX, ref origY);
                    ListViewItem item = new ListViewItem("");
                    item.SubItems.Add(text);
                    item.Tag = new Lepes(kod, text, origX, origY, 0);
                    this.list.Items.Add(item);
                }
            }
            // One extra pixel fits the closing grid line. Example: 20 cells at osztas 20 give a
            // width of 401.
            this.rajzPanel1.Size = new Size((this.rajzPanel1.width * this.rajzPanel1.osztas) + 1, (this.rajzPanel1.height * this.rajzPanel1.osztas) + 1);
            this.SetPanelLocation();
            this.rajzPanel1.lepesek = new ArrayList();
            // No step is expected until imbKezd_Click sets listIndex to the first clickable item.
            this.listIndex = -1;
            this.lblKov.Text = "";
            this.BeallNyilak(null);
            this.rajzPanel1.Refresh();
            this.eredmPanel.Reset();
            this.imbKezd.Enabled = true;
            this.imbMegallit.Enabled = false;
            this.imbTorol.Enabled = false;
            this.imbHangism.Enabled = false;
            this.imbBetolt.Enabled = true;
        }

        /// <summary>
        /// Centres the drawing surface inside pnlRajzterulet on each axis where it is smaller, and
        /// pins it to 0 where it is larger so the area's scrollbars reach all of it. Example: an
        /// area 561 wide and a surface 401 wide give X = 80.
        /// </summary>
        private void SetPanelLocation()
        {
            Point location = new Point(0, 0);
            if (this.pnlRajzterulet.Width > this.rajzPanel1.Size.Width)
            {
                location.X = (this.pnlRajzterulet.Width - this.rajzPanel1.Size.Width) / 2;
            }
            else
            {
                location.X = 0;
            }
            if (this.pnlRajzterulet.Height > this.rajzPanel1.Size.Height)
            {
                location.Y = (this.pnlRajzterulet.Height - this.rajzPanel1.Size.Height) / 2;
            }
            else
            {
                location.Y = 0;
            }
            this.rajzPanel1.Location = location;
        }

        private void imbKezd_Click(object sender, EventArgs e)
        {
            // A fresh start happens only when no round is running. Otherwise the method just
            // resumes a paused round with its steps, index and counts kept.
            if (!this.running)
            {
                this.rajzPanel1.lepesek = new ArrayList();
                this.rajzPanel1.utolso_x = this.rajzPanel1.orig_x;
                this.rajzPanel1.utolso_y = this.rajzPanel1.orig_y;
                foreach (ListViewItem item in this.list.Items)
                {
                    item.ImageIndex = -1;
                }
                this.rajzPanel1.Refresh();
                this.eredmPanel.Reset();
                this.listIndex = 0;
                Lepes tag = (Lepes)this.list.Items[this.listIndex].Tag;
                // In a multi-group pattern the first item is a new-start marker; it is recorded at
                // once and skipped.
                if (tag.ujpont)
                {
                    Lepes kezdo = new Lepes(tag.kod, tag.text, tag.x, tag.y, this.listIndex);
                    kezdo.ujpont = true;
                    this.rajzPanel1.lepesek.Add(kezdo);
                    this.rajzPanel1.orig_x = tag.x;
                    this.rajzPanel1.orig_y = tag.y;
                    // After a finished round orig still holds the last group's start.
                    this.rajzPanel1.utolso_x = tag.x;
                    this.rajzPanel1.utolso_y = tag.y;
                    this.listIndex++;
                    this.rajzPanel1.Refresh();
                }
                hangok.Hang.Play(((Lepes)this.list.Items[this.listIndex].Tag).kod);
                this.list.Items[this.listIndex].Selected = true;
                this.list.EnsureVisible(this.listIndex);
                this.lblKov.Text = this.list.Items[this.listIndex].SubItems[1].Text;
                this.BeallNyilak(((Lepes)this.list.Items[this.listIndex].Tag).kod);
                this.helyes = true;
                this.running = true;
            }
            // The button states and jatek are set on both the fresh and the resume path, and the
            // timer restarts.
            this.imbKezd.Enabled = false;
            this.imbMegallit.Enabled = true;
            this.imbBetolt.Enabled = false;
            this.imbTorol.Enabled = true;
            this.imbHangism.Enabled = true;
            this.rajzPanel1.jatek = true;
            this.timer1.Start();
        }

        /// <summary>
        /// Pauses the round. The timer stops and clicks are ignored, but running, listIndex and the
        /// recorded steps stay, so imbKezd_Click resumes from the same place.
        /// </summary>
        private void imbMegallit_Click(object sender, EventArgs e)
        {
            this.timer1.Stop();
            this.rajzPanel1.jatek = false;
            this.imbKezd.Enabled = true;
            this.imbMegallit.Enabled = false;
            this.imbBetolt.Enabled = true;
            this.imbTorol.Enabled = false;
            this.imbHangism.Enabled = false;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // tc counts 0, 1, 2 and resets on the third tick, so at the 500 ms interval the time
            // display advances once every 1.5 s.
            if (this.tc > 1)
            {
                this.eredmPanel.LeptetIdo();
                this.tc = 0;
            }
            else
            {
                this.tc++;
            }
            // The current arrow flips between its on and off images on every tick, so it blinks
            // once a second.
            if (this.kivalasztottNyil != null)
            {
                if (this.kivalasztottNyil.Image == this.kivalasztottNyil.OnImage)
                {
                    this.kivalasztottNyil.Image = this.kivalasztottNyil.OffImage;
                }
                else
                {
                    this.kivalasztottNyil.Image =this.kivalasztottNyil.OnImage;
                }
            }
        }

        private void panel_MouseLeave(object sender, EventArgs e)
        {
        }

        private void panel_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Undoes the last recorded step. A wrong step is simply removed; a correct step moves
        /// listIndex back and also removes a new-start marker in front of it. Afterwards the last
        /// reached point is set from whatever step is now last.
        /// </summary>
        private void imbTorol_Click(object sender, EventArgs e)
        {
            if (this.rajzPanel1.lepesek.Count == 0)
            {
                return;
            }
            Lepes lepes = (Lepes)this.rajzPanel1.lepesek[this.rajzPanel1.lepesek.Count - 1];
            if (this.rajzPanel1.jatek)
            {
                // Removing a wrong step clears the pending mistake only when no wrong step is left
                // on top. Example: after two wrong clicks, the first press leaves helyes false and
                // the second sets it true.
                if (lepes.index == -1)
                {
                    this.rajzPanel1.lepesek.RemoveAt(this.rajzPanel1.lepesek.Count - 1);
                    if ((this.rajzPanel1.lepesek.Count == 0) || (((Lepes)this.rajzPanel1.lepesek[this.rajzPanel1.lepesek.Count - 1]).index != -1))
                    {
                        this.list.Items[this.listIndex].ImageIndex = -1;
                        this.helyes = true;
                    }
                }
                else
                {
                    // At listIndex 1 with a new-start item at 0, only the automatically recorded
                    // first start marker is left, and it is kept.
                    if ((this.listIndex != 1) || !((Lepes)this.list.Items[this.listIndex - 1].Tag).ujpont)
                    {
                        this.rajzPanel1.lepesek.RemoveAt(this.rajzPanel1.lepesek.Count - 1);
                        this.listIndex--;
                        this.list.Items[this.listIndex].ImageIndex = -1;
                        // Stepping back onto a new-start item also removes its recorded marker and
                        // goes back one more, to the previous group's last code.
                        if (((Lepes)this.list.Items[this.listIndex].Tag).ujpont && (this.listIndex > 1))
                        {
                            this.rajzPanel1.lepesek.RemoveAt(this.rajzPanel1.lepesek.Count - 1);
                            this.listIndex--;
                            this.list.Items[this.listIndex].ImageIndex = -1;
                        }
                        this.list.Items[this.listIndex].Selected = true;
                        this.list.EnsureVisible(this.listIndex);
                        this.lblKov.Text = this.list.Items[this.listIndex].SubItems[1].Text;
                        this.BeallNyilak(((Lepes)this.list.Items[this.listIndex].Tag).kod);
                    }
                    // Repeats the cue for the step that is now expected, on both paths.
                    hangok.Hang.Play(((Lepes)this.list.Items[this.listIndex].Tag).kod);
                }
            }
            // The last reached point follows the last recorded step, wrong or not, or falls back
            // to the origin when nothing is recorded.
            if (this.rajzPanel1.lepesek.Count > 0)
            {
                Lepes utolso = (Lepes)this.rajzPanel1.lepesek[this.rajzPanel1.lepesek.Count - 1];
                this.rajzPanel1.utolso_x = utolso.x;
                this.rajzPanel1.utolso_y = utolso.y;
            }
            else
            {
                this.rajzPanel1.utolso_x = this.rajzPanel1.orig_x;
                this.rajzPanel1.utolso_y = this.rajzPanel1.orig_y;
            }
            this.list.Refresh();
            this.rajzPanel1.Refresh();
        }

        private void imbKicsinyit_Click(object sender, EventArgs e)
        {
            // Zooms out 5 pixels per cell, down to 10; the surface is resized and recentred the
            // same way Betolt does it.
            if (this.rajzPanel1.osztas > 10)
            {
                this.rajzPanel1.osztas -= 5;
                this.rajzPanel1.Size = new Size((this.rajzPanel1.width * this.rajzPanel1.osztas) + 1, (this.rajzPanel1.height * this.rajzPanel1.osztas) + 1);
                this.SetPanelLocation();
                this.rajzPanel1.Refresh();
            }
        }

        private void imbNagyit_Click(object sender, EventArgs e)
        {
            // Zooms in 5 pixels per cell, up to 30.
            if (this.rajzPanel1.osztas < 30)
            {
                this.rajzPanel1.osztas += 5;
                this.rajzPanel1.Size = new Size((this.rajzPanel1.width * this.rajzPanel1.osztas) + 1, (this.rajzPanel1.height * this.rajzPanel1.osztas) + 1);
                this.SetPanelLocation();
                this.rajzPanel1.Refresh();
            }
        }

        private void imsLepes_Resize(object sender, EventArgs e)
        {
        }

        private void imsLepes_Click(object sender, EventArgs e)
        {
            // Copies the switch state to the drawing surface's step counter after each toggle.
            this.rajzPanel1.LepesSzamlalo = this.imsLepes.On;
        }

        private void imbPrint_Click(object sender, EventArgs e)
        {
            // Opens the pattern picker in print mode; the dialog result is not used here.
            Form_Betolt frm_nyomtat = new Form_Betolt(Form_Betolt.Tipus.NYOMTAT);
            frm_nyomtat.ShowDialog();
            frm_nyomtat.Dispose();
        }

        /// <summary>
        /// Reads a step code as a direction followed by a count, lights the matching arrow and
        /// shows the count. The hand indicator lights for codes starting with j, and the heart
        /// indicator for the two-letter codes with a first letter other than j and for b. A null
        /// code clears everything.
        /// </summary>
        private void BeallNyilak(string kod)
        {
            // The previous arrow is switched off first, since the timer may have left it showing
            // either image.
            if (this.kivalasztottNyil != null)
            {
                this.kivalasztottNyil.Off();
            }
            if (kod == null)
            {
                this.pcbKez.Off();
                this.pcbSziv.Off();
                this.lblLepesSzam.Text = "";
            }
            else
            {
                bool bal = false;
                bool jobb = false;
                int index = 1;
                // A digit in second place means a one-letter direction and a count from position
                // 1; otherwise the direction has two letters and the count starts at position 2.
                // Example: "j3" selects pcbNyil_J, lights pcbKez and shows "3", while "bf12"
                // selects pcbNyil_BF, lights pcbSziv and shows "12".
                if (char.IsDigit(kod, 1))
                {
                    switch (kod[0])
                    {
                        case 'j':
                            this.kivalasztottNyil = this.pcbNyil_J;
                            jobb = true;
                            break;

                        case 'b':
                            this.kivalasztottNyil = this.pcbNyil_B;
                            bal = true;
                            break;

                        case 'f':
                            this.kivalasztottNyil = this.pcbNyil_F;
                            break;

                        case 'l':
                            this.kivalasztottNyil = this.pcbNyil_L;
                            break;
                    }
                }
                else
                {
                    index = 2;
                    if (kod[0] == 'j')
                    {
                        jobb = true;
                        if (kod[1] == 'f')
                        {
                            this.kivalasztottNyil = this.pcbNyil_JF;
                        }
                        else
                        {
                            this.kivalasztottNyil = this.pcbNyil_JL;
                        }
                    }
                    else
                    {
                        bal = true;
                        if (kod[1] == 'f')
                        {
                            this.kivalasztottNyil = this.pcbNyil_BF;
                        }
                        else
                        {
                            this.kivalasztottNyil = this.pcbNyil_BL;
                        }
                    }
                }
                if (jobb)
                {
                    this.pcbKez.On();
                }
                else
                {
                    this.pcbKez.Off();
                }
                if (bal)
                {
                    this.pcbSziv.On();
                }
                else
                {
                    this.pcbSziv.Off();
                }
                // index is 1 or 2 from the branch above, so only the count's digits are shown.
                this.lblLepesSzam.Text = kod.Substring(index);
                this.kivalasztottNyil.On();
            }
        }

        /// <summary>
        /// Loads a pattern into the print-only minta field, which pd_PrintPage reads, then prints
        /// it.
        /// </summary>
        private void Nyomtat(object oMinta)
        {
            this.minta = new Minta();
            this.minta.Betolt(oMinta);
            this.Draw(this.minta);
        }

        /// <summary>
        /// Works out the page layout in millimetres and prints one page to the default printer with
        /// a wait cursor shown. A failure is reported in a message box without a cancel button.
        /// </summary>
        private void Draw(Minta minta)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (PrintDocument prdoc = new PrintDocument())
                {

                    // StandardPrintController prints without the progress dialog of the default
                    // controller.
                    prdoc.PrintController = new StandardPrintController();

                    prdoc.PrintPage += pd_PrintPage;
                
                    // Cell size is the largest that fits the grid into 190 mm both ways, capped at
                    // 10 mm.
                    this.osztas = 190F / minta.width;
                    if ((190F / minta.height) < this.osztas)
                    {
                        this.osztas = 190F / minta.height;
                    }
                    if (this.osztas > 10f)
                    {
                        this.osztas = 10f;
                    }
                    // Centres the grid horizontally between the 10 mm margins of the 190 mm
                    // printable width.
                    this.eltx = 10f + ((190F - (minta.width * this.osztas)) / 2F);
                    // Top of the grid's free area: 30 mm plus 5 mm for each row of printed codes,
                    // with rows counted as minta.Lepes() divided by 9 and rounded up.
                    float fekves = 30f + (((float)Math.Ceiling(minta.Lepes() / 9M)) * 5f);
                    // Centres the grid between the code block and a 10 mm bottom margin. Example: 20
                    // by 15 cells and 27 steps give osztas 9.5, eltx 10, fekves 45 and elty 94.75.
                    this.elty = fekves + ((((297F - fekves) - 10F) - (minta.height * this.osztas)) / 2F);
                    prdoc.Print();
                }
            }
            catch (Exception ex)
            {
                Form_Message frmHiba = new Form_Message("Nem sikerült nyomtatni!", ex.Message);
                frmHiba.imbMegse.Visible = false;
                frmHiba.ShowDialog();
                frmHiba.Dispose();
            }
            // Any exception from printing is caught and shown above, so the cursor is restored.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Draws the page: the header image, a dotted grid of minta's cells, a dot on each group's
        /// start point and every step code in upper case, in columns above the grid.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            Pen penRacs = new Pen(Color.Gray, 0.16f);
            penRacs.DashStyle = DashStyle.Dot;
            SolidBrush brush = new SolidBrush(Color.Black);
            // Millimetre units let the offsets computed in Draw be used directly.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // The 190 by 11.5 mm header sits inside the 10 mm margins, ending at 21.5 mm, above
            // the codes that start at 25 mm.
            e.Graphics.DrawImage(Resources.nyomtatas_fejlec_5, 10F, 10f, 190f, 11.50f);
            
            int i;
            // width + 1 vertical lines and height + 1 horizontal lines close the outer border.
            for (i = 0; i <= this.minta.width; i++)
            {
                e.Graphics.DrawLine(penRacs, (i * this.osztas) + this.eltx, 0f + this.elty, (i * this.osztas) + this.eltx, (this.minta.height * this.osztas) + this.elty);
            }
            for (i = 0; i <= this.minta.height; i++)
            {
                e.Graphics.DrawLine(penRacs, 0f + this.eltx, (i * this.osztas) + this.elty, (this.minta.width * this.osztas) + this.eltx, (i * this.osztas) + this.elty);
            }
            Font font = new Font("Arial", 16f, FontStyle.Bold);
            // Uses the same row count that Draw used for fekves, so the codes end above the grid.
            int sorok = (int)Math.Ceiling(this.minta.Lepes() / 9M);
            int sor = 0;
            int oszlop = 0;
            foreach (Pontok pontok in this.minta.pontok)
            {
                // The dot's diameter is osztas / 2.5, offset by its radius osztas / 5 so it is
                // centred on the start point. Example: at osztas 10 the dot is 4 mm across.
                e.Graphics.FillEllipse(brush, this.eltx + ((pontok.orig_x * this.osztas) - (this.osztas / 5f)), this.elty + ((pontok.orig_y * this.osztas) - (this.osztas / 5f)), this.osztas / 2.5f, this.osztas / 2.5f);
                foreach (string kod in pontok.pont)
                {
                    e.Graphics.DrawString(kod.ToUpper(), font, brush, new PointF(10 + (oszlop * 20), 25 + (sor * 5)));
                    // Codes fill a column of sorok rows, 5 mm apart, then continue in the next
                    // column 20 mm to the right. Example: with sorok = 3, codes 0–2 go in column 0
                    // and codes 3–5 in column 1.
                    if (sor < (sorok - 1))
                    {
                        sor++;
                    }
                    else
                    {
                        oszlop++;
                        sor = 0;
                    }
                }
            }
            // Pen, brush and font are disposed once the page is drawn.
            penRacs.Dispose();
            brush.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// Turns spoken cues on or off. The repeat button comes back only if a round is active,
        /// since imbKezd_Click and imbMegallit_Click control it otherwise.
        /// </summary>
        private void imsHang_Click(object sender, EventArgs e)
        {
            hangok.Hang.Enabled = this.imsHang.On;
            if (this.imsHang.On)
            {
                if (this.rajzPanel1.jatek)
                {
                    this.imbHangism.Enabled = true;
                }
            }
            else
            {
                this.imbHangism.Enabled = false;
            }
        }

        private void imbHangism_Click(object sender, EventArgs e)
        {
            // Replays the cue for the step currently expected.
            hangok.Hang.Play(((Lepes)this.list.Items[this.listIndex].Tag).kod);
        }

        /// <summary>
        /// Asks for confirmation before closing. On a confirmed close by a named player, an
        /// unfinished round is passed to Common.MentAllapot and otherwise Common.ClearAllapot is
        /// called. Common.CloseConfig runs on every confirmed close.
        /// </summary>
        private void Form_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            string msg = null;
            // The extra warning appears only for a running round. It differs by whether a name was
            // given, since only named players' progress is stored.
            if (running)
            {
                if (Common.Nev == "")
                    msg = "Elkezdett munkád el fog veszni, mivel nem adtad meg a neved belépéskor!";
                else
                    msg = "Elkezdett munkád nem fog elveszni, a legközelebbi bejelentkezéskor folytathatod!";
            }

            Form_Message fm = new Form_Message("Biztos, hogy ki akarsz lépni?", msg);
            // Cancel keeps the form open and skips all saving.
            if (fm.ShowDialog() == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                if (Common.Nev != "")
                {
                    if (running)
                    {
                        // Stores the pattern name, the current listIndex and the time and mistake
                        // counts; LoadAllapot reads these back under the same attribute names.
                        Common.MentAllapot(jatekMinta.nev, listIndex, eredmPanel.Ido, eredmPanel.Hibak);
                    }
                    else
                    {
                        Common.ClearAllapot();
                    }
                }
                Common.CloseConfig();
            }
        }

        private void lblReg_Click(object sender, EventArgs e)
        {
            // The dialog shows the result of Common.d2 applied to Common.a.
            Form_Regisztracio frm_reg = new Form_Regisztracio();
            frm_reg.Telazon = Common.d2(Common.a);
            if (frm_reg.ShowDialog() != DialogResult.Cancel)
            {
                // When Common.d1 accepts the entered code, printing is enabled, the registration
                // link is hidden and the title drops the demo suffix.
                if (Common.d1(frm_reg.Regkod))
                {
                    this.imbPrint.Enabled = true;
                    this.lblReg.Visible = false;
                    this.Text = "Varázsvonal Óvodás" + ((Common.Nev.Trim() != "") ? (" - " + Common.Nev) : "");
                }
            }
        }

        private void lblSugo_Click(object sender, EventArgs e)
        {
            // Opens the help file that sits next to the executable.
            Help.ShowHelp(this, Application.StartupPath + @"\vvHelp.chm");
        }
    }
}
