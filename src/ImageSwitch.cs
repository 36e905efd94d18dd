using System;
using System.Drawing;
using System.Windows.Forms;

namespace tortevio
{
    /// <summary>
    /// Egy bekapcsolási és egy kikapcsolási képpel rendelkező kétállapotú vezérlõgomb.
    /// </summary>
    public class ImageSwitch : PictureBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A bekapcsolt állapothoz tartozó kép.
        /// </summary>
        private Bitmap onImage;

        /// <summary>
        /// A kikapcsolt állapothoz tartozó kép.
        /// </summary>
        private Bitmap offImage;

        /// <summary>
        /// A vezérlõegység bekapcsoltságát jelzõ érték.
        /// </summary>
        private bool on;

        /// <summary>
        /// When false, clicks still raise Click but leave the state and image unchanged.
        /// </summary>
        private bool change;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The on and off bitmaps are not disposed here, so whoever supplies them keeps
            // ownership.
            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Beállítja a bekapcsolt állapothoz tartozó képet.
        /// </summary>
        public Bitmap OnImage
        {
            set
            {
                // Only stores the image. The display changes on the next On assignment or toggling
                // click.
                onImage = value;
            }
        }

        /// <summary>
        /// Beállítja a kikapcsolt állapothoz tartozó képet.
        /// </summary>
        public Bitmap OffImage
        {
            set
            {
                offImage = value;
            }
        }
        public bool On
        {
            get
            {
                return on;
            }
            set
            {
                on = value;
                SetImage();
            }
        }
        public bool Change
        {
            get
            {
                return change;
            }
            set
            {
                change = value;
            }
        }
        public ImageSwitch()
            : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Set through the field, so no image is shown until On is assigned or the control is
            // clicked.
            on = false;
            change = true;
            BackColor = Color.Transparent;
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }
        protected override void OnClick(EventArgs e)
        {
            if (change)
            {
                // Toggled before base.OnClick, so Click handlers already read the new On value.
                // The image is swapped after they return.
                on = !on;
                base.OnClick(e);
                SetImage();
            }
            else
            {
                base.OnClick(e);
            }
        }
        private void SetImage()
        {
            if (on)
            {
                // A missing image leaves the previous one displayed.
                if (onImage != null)
                {
                    Image = onImage;
                }
            }
            else
            {
                if (offImage != null)
                {
                    Image = offImage;
                }
            }
            // Repaints at once rather than waiting for the next paint cycle.
            Refresh();
        }
    }
}
