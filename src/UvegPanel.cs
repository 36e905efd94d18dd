using System.Drawing;
using System.Windows.Forms;

namespace tortevio
{
    //Custom area. Can contain controls, paint semi-transparent image.
    public class UvegPanel : Panel
    {
        private System.ComponentModel.IContainer components;
        
        //Background image with three elements. Left, center stretched and right.
        private Image imgLeft = Properties.Resources.uveglap2_n1;
        /// <summary>
        /// The three slices form one strip: the left and right images keep their size and the
        /// middle one repeats between them.
        /// </summary>
        private Image imgFill = Properties.Resources.uveglap2_n2;
        private Image imgRight = Properties.Resources.uveglap2_n3;
        
        //Constructor
        public UvegPanel()
        {
            // Double buffering with all painting in WM_PAINT keeps the semi-transparent strip from
            // flickering when it is repainted.
            InitializeComponent();

            //Improve graphic's performance
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer, true);
        }
        //Render background image at the control
        protected override void OnPaint(PaintEventArgs pe)
        {
            //left image
            pe.Graphics.DrawImage(imgLeft, new Rectangle(0, 0, imgLeft.Width, imgLeft.Height), 0, 0, imgLeft.Width, imgLeft.Height, GraphicsUnit.Pixel);
            //right image
            pe.Graphics.DrawImage(imgRight, new Rectangle(Width - imgRight.Width, 0, imgRight.Width, imgRight.Height), 0, 0, imgRight.Width, imgRight.Height, GraphicsUnit.Pixel);
            //create and draw texturebrush for centered
            using (TextureBrush tbrush = new TextureBrush(imgFill, new Rectangle(0, 0, imgFill.Width, imgFill.Height)))
            {
                // Tile repeats the middle slice across the whole gap instead of stretching it.
                tbrush.WrapMode = System.Drawing.Drawing2D.WrapMode.Tile;
                // The gap is the control width minus both end slices, for example 584 - (20 + 20)
                // = 544 pixels. The height is the slice's own height, not the control's.
                pe.Graphics.FillRectangle(tbrush, imgLeft.Width, 0, Width - (imgLeft.Width + imgRight.Width), imgFill.Height);
            }
            //Call the base class 
            base.OnPaint(pe);
        }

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
            this.SuspendLayout();
            // 
            // UvegPanel
            // 
            this.Size = new System.Drawing.Size(50, 50);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
