/*
 * Shows a dialog listing drawing patterns from an embedded XML resource and from .vvm files in a
 * "Varázsvonal" folder under the user's Personal folder, filtered by a category chosen with four
 * image switches. Selecting a row loads it into a Minta and draws a scaled preview. In load mode
 * OK closes the dialog, and the caller reads MintaKod and Nev; in print mode OK prints the
 * previewed pattern and asks whether to print again. The fields minta, osztas, eltx and elty are
 * shared: Draw or Nyomtat set them, and the grid, line and PrintPage routines read them. When
 * Common.d is set, only names in dMinta can be confirmed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;

namespace tortevio
{
    //Dialog to choose a pattern for loading or printing
    public class Form_Betolt : Form
    {
        /// <summary>
        /// Built only when Common.d is set; LoadMintak greys out rows whose name is missing from
        /// it, and the greyed colour is what disables OK.
        /// </summary>
        private List<string> dMinta;
        /// <summary>
        /// BETOLT makes OK return the selection; NYOMTAT makes OK print it.
        /// </summary>
        public enum Tipus { BETOLT, NYOMTAT };
        private Tipus tipus;
        
        //Save rendering preferences
        private Pen penGrayThin = new Pen(Color.LightGray);
        /// <summary>
        /// Pattern strokes are 2 wide; the preview grid uses the thin light gray pen above.
        /// </summary>
        private Pen penBlack = new Pen(Color.Black, 2);
        /// <summary>
        /// Created on the first print and reused for each later "print again?" question; it is
        /// disposed when the dialog closes through OK.
        /// </summary>
        private Form_Message frmMsg;
        //Store filter
        private string kategoria = "*";
        
        //print tool variables
        private Minta minta;
        /// <summary>
        /// Cell size per grid unit (pixels for the preview, millimetres on paper). eltx and elty
        /// are the offsets that centre the grid. Nyomtat overwrites the preview values.
        /// </summary>
        private float osztas;
        private float eltx;
        private float elty;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pcbPreview = new System.Windows.Forms.PictureBox();
            this.uvegPanel1 = new tortevio.UvegPanel();
            this.imsMind = new ImageSwitch();
            this.imsTargy = new ImageSwitch();
            this.imsNoveny = new ImageSwitch();
            this.imsAllat = new ImageSwitch();
            this.imbOk = new tortevio.ImageButton();
            this.imbMegse = new tortevio.ImageButton();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.lblTipus = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbPreview)).BeginInit();
            this.uvegPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imsMind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imsTargy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imsNoveny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imsAllat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbMegse)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::tortevio.Properties.Resources.betoltes_hatter;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.pcbPreview);
            this.panel1.Controls.Add(this.uvegPanel1);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Controls.Add(this.lblTipus);
            this.panel1.Location = new System.Drawing.Point(5, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(614, 327);
            this.panel1.TabIndex = 6;
            // 
            // pcbPreview
            // 
            this.pcbPreview.Location = new System.Drawing.Point(433, 50);
            this.pcbPreview.Name = "pcbPreview";
            this.pcbPreview.Size = new System.Drawing.Size(160, 160);
            this.pcbPreview.TabIndex = 9;
            this.pcbPreview.TabStop = false;
            // 
            // uvegPanel1
            // 
            this.uvegPanel1.BackColor = System.Drawing.Color.Transparent;
            this.uvegPanel1.Controls.Add(this.imsMind);
            this.uvegPanel1.Controls.Add(this.imsTargy);
            this.uvegPanel1.Controls.Add(this.imsNoveny);
            this.uvegPanel1.Controls.Add(this.imsAllat);
            this.uvegPanel1.Controls.Add(this.imbOk);
            this.uvegPanel1.Controls.Add(this.imbMegse);
            this.uvegPanel1.Location = new System.Drawing.Point(16, 224);
            this.uvegPanel1.Name = "uvegPanel1";
            this.uvegPanel1.Size = new System.Drawing.Size(584, 89);
            this.uvegPanel1.TabIndex = 8;
            // 
            // imsMind
            // 
            this.imsMind.BackColor = System.Drawing.Color.Transparent;
            this.imsMind.Change = true;
            this.imsMind.Image = global::tortevio.Properties.Resources.Mind_a1;
            this.imsMind.Location = new System.Drawing.Point(213, 27);
            this.imsMind.Name = "imsMind";
            this.imsMind.On = false;
            this.imsMind.Size = new System.Drawing.Size(83, 49);
            this.imsMind.TabIndex = 13;
            this.imsMind.TabStop = false;
            this.imsMind.Click += new System.EventHandler(this.imsMind_Click);
            // 
            // imsTargy
            // 
            this.imsTargy.BackColor = System.Drawing.Color.Transparent;
            this.imsTargy.Change = true;
            this.imsTargy.Image = global::tortevio.Properties.Resources.targy_a1;
            this.imsTargy.Location = new System.Drawing.Point(146, 9);
            this.imsTargy.Name = "imsTargy";
            this.imsTargy.On = false;
            this.imsTargy.Size = new System.Drawing.Size(67, 67);
            this.imsTargy.TabIndex = 12;
            this.imsTargy.TabStop = false;
            this.imsTargy.Click += new System.EventHandler(this.imsTargy_Click);
            // 
            // imsNoveny
            // 
            this.imsNoveny.BackColor = System.Drawing.Color.Transparent;
            this.imsNoveny.Change = true;
            this.imsNoveny.Image = global::tortevio.Properties.Resources.noveny_a1;
            this.imsNoveny.Location = new System.Drawing.Point(79, 9);
            this.imsNoveny.Name = "imsNoveny";
            this.imsNoveny.On = false;
            this.imsNoveny.Size = new System.Drawing.Size(67, 67);
            this.imsNoveny.TabIndex = 11;
            this.imsNoveny.TabStop = false;
            this.imsNoveny.Click += new System.EventHandler(this.imsNoveny_Click);
            // 
            // imsAllat
            // 
            this.imsAllat.BackColor = System.Drawing.Color.Transparent;
            this.imsAllat.Change = true;
            this.imsAllat.Image = global::tortevio.Properties.Resources.allat_a1;
            this.imsAllat.Location = new System.Drawing.Point(12, 9);
            this.imsAllat.Name = "imsAllat";
            this.imsAllat.On = false;
            this.imsAllat.Size = new System.Drawing.Size(67, 67);
            this.imsAllat.TabIndex = 10;
            this.imsAllat.TabStop = false;
            this.imsAllat.Click += new System.EventHandler(this.imsAllat_Click);
            // 
            // imbOk
            // 
            this.imbOk.BackColor = Color.Transparent;
            this.imbOk.Image = Properties.Resources.Jo_a1;
            this.imbOk.Location = new System.Drawing.Point(399, 27);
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
            this.imbMegse.Location = new System.Drawing.Point(482, 27);
            this.imbMegse.Name = "imbMegse";
            this.imbMegse.Size = new System.Drawing.Size(83, 49);
            this.imbMegse.TabIndex = 0;
            this.imbMegse.TabStop = false;
            this.imbMegse.Click += new System.EventHandler(this.imbMegse_Click);
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.listView1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(19, 50);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(394, 160);
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.TabIndex = 7;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Név";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Nehézség";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader2.Width = 94;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Lépés";
            this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeader3.Width = 62;
            // 
            // lblTipus
            // 
            this.lblTipus.AutoSize = true;
            this.lblTipus.BackColor = System.Drawing.Color.Transparent;
            this.lblTipus.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblTipus.ForeColor = System.Drawing.Color.White;
            this.lblTipus.Location = new System.Drawing.Point(16, 15);
            this.lblTipus.Name = "lblTipus";
            this.lblTipus.Size = new System.Drawing.Size(123, 32);
            this.lblTipus.TabIndex = 6;
            this.lblTipus.Text = "Betöltés";
            // 
            // Form_Betolt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(255, 255, 192);
            this.ClientSize = new System.Drawing.Size(624, 337);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Form_Betolt";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.Form_Betolt_Shown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbPreview)).EndInit();
            this.uvegPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imsMind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imsTargy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imsNoveny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imsAllat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imbMegse)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label lblTipus;
        private UvegPanel uvegPanel1;
        private ImageButton imbMegse;
        private ImageButton imbOk;
        private ImageSwitch imsTargy;
        private ImageSwitch imsNoveny;
        private ImageSwitch imsAllat;
        private PictureBox pcbPreview;
        private ImageSwitch imsMind;

        #endregion
        //Returns selected row!
        public Object MintaKod
        {
            // Needs a selected row, or indexing SelectedItems[0] throws. The Tag is an XmlElement
            // for built-in patterns or a file path string for saved ones. OK and double-click both
            // require a selection before closing.
            get { return listView1.SelectedItems[0].Tag; }
        }

        public string Nev
        {
            // Same precondition as MintaKod: a row must be selected.
            get { return listView1.SelectedItems[0].Text; }
        }

        //Constructor
        public Form_Betolt(Tipus tipus)
        {
            InitializeComponent();
            //set controle's attribute
            InitControls();
            // Starts on the "all" switch, matching kategoria = "*" that Form_Betolt_Shown loads.
            imsMind.On = true;

            this.tipus = tipus;
            //Set the title by the dialog's type
            if (tipus == Tipus.BETOLT) lblTipus.Text = "Betöltés";
            else lblTipus.Text = "Nyomtatás";

            // With Common.d set, only these nine names stay selectable; every other row is listed
            // in light gray.
            if (Common.d)
            {
                dMinta = new List<string>();
                dMinta.Add("Cica");
                dMinta.Add("Csibe");
                dMinta.Add("Csiga");
                dMinta.Add("Fa 1");
                dMinta.Add("Fenyőfa");
                dMinta.Add("Gomba");
                dMinta.Add("Autó");
                dMinta.Add("Háromszög");
                dMinta.Add("Házikó 1");
            }
        }

        /// <summary>
        /// Gives each button its disabled, default, hover and pushed images, and each switch its
        /// off and on images. The category click handlers set On on all four switches themselves.
        /// </summary>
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

            imsAllat.Change = false;
            imsAllat.OffImage = Properties.Resources.allat_a1;
            imsAllat.OnImage = Properties.Resources.allat_a2;

            imsNoveny.Change = false;
            imsNoveny.OffImage = Properties.Resources.noveny_a1;
            imsNoveny.OnImage = Properties.Resources.noveny_a2;

            imsTargy.Change = false;
            imsTargy.OffImage = Properties.Resources.targy_a1;
            imsTargy.OnImage = Properties.Resources.targy_a2;

            imsMind.Change = false;
            imsMind.OffImage = Properties.Resources.Mind_a1;
            imsMind.OnImage = Properties.Resources.Mind_a2;
        }

        private void Form_Betolt_Shown(object sender, EventArgs e)
        {
            // Processes pending messages so the form finishes appearing before the list is filled.
            Application.DoEvents();
            kategoria = "*";
            LoadMintak();
        }

        //Get all patterns from xml and fill the Listview control
        private void LoadMintak()
        {
            Cursor.Current = Cursors.WaitCursor;
            //Reset pictures
            listView1.Items.Clear();
            pcbPreview.Image = null;
            
            //Load pattern
            XmlDocument xmlMinta = new XmlDocument();
            // The category filter is put straight into the XPath. kategoria only ever holds "*" or
            // the fixed values set by the switch handlers.
            xmlMinta.LoadXml(Properties.Resources.mintak);
            XmlNodeList mintak;
            if (kategoria != "*")
            {
                mintak = xmlMinta.SelectNodes("/mintak/minta[@kategoria='" + kategoria + "']");
            }
            else
            {
                mintak = xmlMinta.SelectNodes("/mintak/minta");
            }
            ListViewItem item;
            // Each built-in pattern must carry nev, nehezseg and lepes attributes; unlike saved
            // files, this loop has no try/catch.
            foreach (XmlElement minta in mintak)
            {
                //Pattern names
                item = new ListViewItem(minta.Attributes["nev"].Value);
                // "1" maps to Könnyű and "2" to Közepes; any other value, such as "3", shows
                // Nehéz.
                string nehezseg = minta.Attributes["nehezseg"].Value;
                //Levels of difficulty
                if(nehezseg == "1")
                {
                    item.SubItems.Add("Könnyű");
                }
                else if (nehezseg == "2")
                {
                    item.SubItems.Add("Közepes");
                }
                else
                {
                    item.SubItems.Add("Nehéz");
                }
                //steps
                string lepes = minta.Attributes["lepes"].Value;
                item.SubItems.Add(lepes);
                //Store information. If we click one item we got XmlElement
                item.Tag = minta;
                // The LightGray colour is the marker that listView1_SelectedIndexChanged checks to
                // disable OK.
                if (Common.d && !dMinta.Contains(minta.Attributes["nev"].Value))
                {
                    item.ForeColor = Color.LightGray;
                }
                listView1.Items.Add(item);
            }
            //Load saved pattern
            string mintaMappa = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Varázsvonal";
            
            // If the folder does not exist, only built-in patterns are listed.
            if (System.IO.Directory.Exists(mintaMappa))
            {
                XmlDocument doc = new XmlDocument();
                // Keeps the loader from fetching external resources (such as DTDs) referenced by
                // user files. The same document is reused, and each Load replaces its content.
                doc.XmlResolver = null;

                //Iterate through the files
                foreach (string file in System.IO.Directory.GetFiles(mintaMappa, "*.vvm"))
                {
                    // Any failure for one file shows a message and the loop moves on to the next
                    // file. Causes include malformed XML, no /minta root (null xmlelem), or a
                    // missing attribute.
                    try
                    {
                        doc.Load(file);
                        XmlElement xmlelem = (XmlElement)doc.SelectSingleNode("/minta");

                        // Filtering is done in code here. A saved file without a kategoria
                        // attribute fails only while a specific category is active.
                        if ((kategoria != "*") && (xmlelem.Attributes["kategoria"].Value != kategoria))
                            continue;
                        //Pattern names
                        item = new ListViewItem(xmlelem.Attributes["nev"].Value);
                        string nehezseg = xmlelem.Attributes["nehezseg"].Value;
                        //Levels of difficulty
                        if (nehezseg == "1")
                        {
                            item.SubItems.Add("Könnyű");
                        }
                        else if (nehezseg == "2")
                        {
                            item.SubItems.Add("Közepes");
                        }
                        else
                        {
                            item.SubItems.Add("Nehéz");
                        }
                        //steps
                        string lepes = xmlelem.Attributes["lepes"].Value;
                        item.SubItems.Add(lepes);
                        //Store information. If we click one item we got this file's name.
                        item.Tag = file;
                        // The list sorts ascending by name, so saved and built-in patterns are
                        // interleaved.
                        listView1.Items.Add(item);
                    }
                    catch
                    {
                        MessageBox.Show("A " + file + " nevü mintát nem sikerült betölteni!");
                    }
                }
            }
            //Selected the first pattern
            if (listView1.Items.Count > 0) listView1.Items[0].Selected = true;

            Cursor.Current = Cursors.Default;
        }
        //Handel DoubleClick event
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            //Check selection
            if (listView1.SelectedItems.Count == 0) return;
            // Blocks greyed patterns, because SelectedIndexChanged disables OK for them when
            // Common.d is set.
            if (imbOk.Enabled == false) return;
            //Save pattern's data and close form
            DialogResult = DialogResult.OK;
            Close();
        }
        //Handel click event on cancel button
        private void imbMegse_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        //Handel click event on Ok button
        private void imbOk_Click(object sender, EventArgs e)
        {
            //Check selection
            if (listView1.SelectedItems.Count == 0) return;
            // Prints the Minta loaded for the preview by SelectedIndexChanged. If the user answers
            // OK to the question, the dialog stays open for another print; any other answer closes
            // it with OK.
            if (tipus == Tipus.NYOMTAT)
            {
                Nyomtat(minta);
                if (frmMsg == null)
                {
                    frmMsg = new Form_Message("Akarsz még nyomtatni?", null);
                }
                // ShowDialog does not dispose a form when it closes, so the same frmMsg can be
                // shown again on the next print.
                if (frmMsg.ShowDialog() != DialogResult.OK)
                {
                    if (frmMsg != null) frmMsg.Dispose();
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
            else
            {
                // In load mode the result is just the selection, read afterwards through MintaKod
                // and Nev.
                if (frmMsg != null) frmMsg.Dispose();
                DialogResult = DialogResult.OK;
                Close();
            }

        }
        //Preview event
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // MultiSelect is off, so the count is 0 or 1. It briefly drops to 0 while the
            // selection moves between rows, which clears the preview.
            if (listView1.SelectedItems.Count == 1)
            {
                minta = new Minta();
                // A fresh Minta for each selection; it also becomes the one printed from
                // imbOk_Click.
                minta.Betolt(listView1.SelectedItems[0].Tag);
                Draw(minta);
                // Outside Common.d mode, imbOk.Enabled is left as it is.
                if (Common.d)
                {
                    if (listView1.SelectedItems[0].ForeColor == Color.LightGray)
                    {
                        imbOk.Enabled = false;
                    }
                    else
                    {
                        imbOk.Enabled = true;
                    }
                }
            }
            else
            {
                if (pcbPreview.Image != null) pcbPreview.Image.Dispose();
                pcbPreview.Image = null;
            }
        }

        //Draw patters to picturebox
        private void Draw(Minta minta)
        {
            //calculate multiply
            osztas = (float)160 / minta.width;
            // Uses the smaller of the two ratios so the whole grid fits in 160x160. Example: width
            // 20 and height 10 give 8 against 16, so osztas is 8; then eltx = (160-160)/2 = 0 and
            // elty = (160-80)/2 = 40.
            if ((float)160 / minta.height < osztas)
                osztas = (float)160 / minta.height;
            //calculate move
            eltx = ((float)160 - minta.width * osztas) / 2;
            elty = ((float)160 - minta.height * osztas) / 2;

            //Create bitmap for drawing
            Bitmap picture = new Bitmap(160, 160);
            // Frees the previous preview bitmap before replacing it.
            if (pcbPreview.Image != null) pcbPreview.Image.Dispose();
            pcbPreview.Image = picture;
            //Create graphic context
            Graphics g = Graphics.FromImage(picture);
            //Draw grid
            DrawGrid(g, minta);
            //Draw image
            DrawImage(g, minta);
            // The bitmap stays in the picture box; only the drawing context is released.
            g.Dispose();
            //Refresh picturebox
            pcbPreview.Refresh();
        }
        //Draw background grid for drawind
        private void DrawGrid(Graphics g , Minta minta)
        {
            // Inclusive bounds draw width+1 lines, the borders of width cells; the same holds for
            // rows below.
            for (int i = 0; i <= minta.width; i++)
            {
                g.DrawLine(penGrayThin, i * osztas + eltx, 0 + elty, i * osztas + eltx, minta.height * osztas + elty);
            }

            for (int i = 0; i <= minta.height; i++)
            {
                g.DrawLine(penGrayThin, 0 + eltx, i * osztas + elty, minta.width * osztas + eltx, i * osztas + elty);
            }
        }
        //Draw line
        private void DrawImage(Graphics g, Minta minta)
        {
            int x;
            int y;
            int xuj;
            int yuj;
            // Each Pontok holds a start point and a chain of step codes. KodToLepes moves xuj and
            // yuj by ref, a segment is drawn from the previous point, and the chain continues from
            // the new point.
            foreach (Pontok pont in minta.pontok)
            {
                x = pont.orig_x;
                y = pont.orig_y;
                xuj = x;
                yuj = y;
                foreach (string kod in pont.pont)
                {
                    Minta.KodToLepes(kod, ref xuj, ref yuj);
                    g.DrawLine(penBlack, x * osztas + eltx, y * osztas + elty, xuj * osztas + eltx, yuj * osztas + elty);
                    x = xuj;
                    y = yuj;
                }
            }
        }

        //Switch the categories
        private void imsAllat_Click(object sender, EventArgs e)
        {
            // Clicking the category that is already on does nothing. Otherwise the list reloads
            // first and then exactly one switch is left on; the other three handlers do the same.
            if (imsAllat.On) return;

            kategoria = "ALLAT";
            LoadMintak();
            imsAllat.On = true;
            imsNoveny.On = false;
            imsTargy.On = false;
            imsMind.On = false;
        }
        //Switch the categories
        private void imsNoveny_Click(object sender, EventArgs e)
        {
            if (imsNoveny.On) return;

            kategoria = "NOVENY";
            LoadMintak();
            imsAllat.On = false;
            imsNoveny.On = true;
            imsTargy.On = false;
            imsMind.On = false;
        }
        //Switch the categories
        private void imsTargy_Click(object sender, EventArgs e)
        {
            if (imsTargy.On) return;

            kategoria = "TARGY";
            LoadMintak();
            imsAllat.On = false;
            imsNoveny.On = false;
            imsTargy.On = true;
            imsMind.On = false;
        }

        //Switch the categories
        private void imsMind_Click(object sender, EventArgs e)
        {
            // "*" removes the category condition from both the XPath and the saved-file filter.
            if (imsMind.On) return;

            kategoria = "*";
            LoadMintak();
            imsAllat.On = false;
            imsNoveny.On = false;
            imsTargy.On = false;
            imsMind.On = true;
        }
        #region Print
        private void Nyomtat(Minta minta)
        {
            Cursor.Current = Cursors.WaitCursor;
            
            // Any error while setting up or printing ends here with a message.
            try
            {
                using (PrintDocument pd = new PrintDocument())
                {

                    // Prints through the standard controller, then pd_PrintPage draws the single
                    // page.
                    pd.PrintController = new StandardPrintController();
                    pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                
                    //Calculate scale
                    osztas = 190 / (float)minta.width;
                    // Fits the grid into 190 mm on both axes and caps cells at 10 mm. Example:
                    // width 10 and height 8 give 19 against 23.75, so 19, then the cap makes it
                    // 10; eltx = 10 + (190-100)/2 = 55.
                    if (190 / (float)minta.height < osztas)
                        osztas = 190 / (float)minta.height;
                    if (osztas > 10) osztas = 10;
                    //Calculate start position
                    eltx = 10 + ((float)190 - minta.width * osztas) / 2;
                    // The drawing area starts below the header (30 mm) plus 5 mm for each row of
                    // step codes, with codes laid out in ceil(steps/9) rows. Example: 20 steps
                    // give 3 rows, so fekves = 45, and the grid is centred vertically in 297-45-10
                    // = 242 mm.
                    float fekves = 30 + (float)Math.Ceiling(minta.Lepes() / (decimal)9) * 5 ;
                    elty = fekves + ((float)(297-fekves-10) - minta.height * osztas) / 2;

                    // Print raises PrintPage, which reads the minta, osztas, eltx and elty set
                    // here.
                    pd.Print();
                }
            }
            catch (Exception ex)
            {
                // Shows the exception text as detail, with only the OK button visible.
                Form_Message frmHiba = new Form_Message("Nem sikerült nyomtatni!", ex.Message);
                frmHiba.imbMegse.Visible = false;
                frmHiba.ShowDialog();
                frmHiba.Dispose();
            }
            Cursor.Current = Cursors.Default;
        }
        private void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            //Create pens for drawing
            Pen penRacs = new Pen(Color.Gray, 0.16f);
            penRacs.DashStyle = DashStyle.Dot;

            SolidBrush sbBrush = new SolidBrush(Color.Black);

            // Millimetre units make every coordinate on this page, including those computed in
            // Nyomtat, millimetres.
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;
            //Draw header
            e.Graphics.DrawImage(Properties.Resources.nyomtatas_fejlec_5, 10, 10, 190, 11.5f);
           
            //Draw grids
            for (int i = 0; i <= minta.width; i++)
            {
                e.Graphics.DrawLine(penRacs, i * osztas + eltx, 0 + elty, i * osztas + eltx, minta.height * osztas + elty);
            }

            for (int i = 0; i <= minta.height; i++)
            {
                e.Graphics.DrawLine(penRacs, 0 + eltx, i * osztas + elty, minta.width * osztas + eltx, i * osztas + elty);
            }

            //Draw starting points and step codes
            Font drawFont = new Font("Arial", 16, FontStyle.Bold);
            // Codes fill a column of sorok rows before moving 20 mm right, so at most 9 columns
            // fit: 10 + 9×20 = 190 mm. The last row sits at 20 + 5·sorok, 10 mm above fekves, as
            // long as Lepes() matches the number of codes.
            int sorok = (int)Math.Ceiling(minta.Lepes() / (decimal)9);
            int sor = 0;
            int oszlop = 0;
            
            foreach (Pontok pontok in minta.pontok)
            {
                // The dot's diameter is osztas/2.5 and it is shifted back by half that (osztas/5),
                // so it is centred on the start point.
                e.Graphics.FillEllipse(sbBrush, eltx + pontok.orig_x * osztas - osztas / 5, elty + pontok.orig_y * osztas - osztas / 5, osztas / 2.5f, osztas / 2.5f);
                foreach (string kod in pontok.pont)
                {
                    //Draw step code
                    // At the code's place through the world transform: libgdiplus takes a DrawString
                    // origin on a millimetre printer page in points.
                    e.Graphics.TranslateTransform(10 + oszlop * 20, 25 + sor * 5);
                    e.Graphics.DrawString(kod.ToUpper(), drawFont, sbBrush, new PointF(0, 0));
                    // Clears the translation so the next TranslateTransform is not added on top of
                    // this one.
                    e.Graphics.ResetTransform();
                    // Example with sorok = 3: the codes go to rows 0, 1, 2 of column 0, then rows
                    // 0, 1, 2 of column 1, and so on.
                    if (sor < sorok - 1)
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
            // The pen, brush and font are created for each page and released here.
            penRacs.Dispose();
            sbBrush.Dispose();
            drawFont.Dispose();
        }
        #endregion
    }
}
