using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace tortevio
{
	/// <summary>
	/// Picture box used as a button. It shows separate pictures for the idle, hover, pressed and
	/// disabled states.
	/// </summary>
	public class ImageButton : System.Windows.Forms.PictureBox
	{
		#region Osztalyvaltozok & Tulajdonsagok
		private System.Drawing.Bitmap disabledImage;
		/// <summary>
		/// These properties are write-only and only store the picture. A new picture appears on the
		/// next enabled change or mouse event, not when it is assigned.
		/// </summary>
		public System.Drawing.Bitmap DisabledImage
		{
			set {disabledImage = value;}
		}

		private System.Drawing.Bitmap defaultImage;
		public System.Drawing.Bitmap DefaultImage
		{
			set {defaultImage = value;}
		}

		private System.Drawing.Bitmap hoverImage;
		public System.Drawing.Bitmap HoverImage
		{
			set {hoverImage = value;}
		}

		private System.Drawing.Bitmap pushedImage;
		public System.Drawing.Bitmap PushedImage
		{
			set {pushedImage = value;}
		}
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region CTor
		/// <summary>
		/// Constructor of Control
		/// </summary>
		public ImageButton()
		{
			this.InitializeComponent();

			// A transparent background lets the parent show through around pictures that do not
			// fill the control.
			this.BackColor = Color.Transparent;
		}
		#endregion

		#region OnPaint
		/// <summary>
		/// Overriding default paint method
		/// </summary>
		/// <param name="pe">Paint event arguments</param>
		protected override void OnPaint( PaintEventArgs pe )
		{
			base.OnPaint( pe );
		}
		#endregion

		#region Enabled Modosul
		/// <summary>
		/// Called when EnabledChanged event is rised
		/// </summary>
		/// <param name="e">Event argument</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			// The base call raises EnabledChanged before the picture is swapped, so handlers still
			// see the previous picture.
			base.OnEnabledChanged (e);
			// Re-enabling always shows the idle picture, even when the pointer is over the
			// control.
			if(this.Enabled)
				this.Image = this.defaultImage;
			else
				this.Image = this.disabledImage;
		}
		#endregion

		#region MouseEvent Kezeles
		/// <summary>
		/// Mouse enter event handler
		/// </summary>
		/// <param name="sender">Source of event</param>
		/// <param name="e">Event argument</param>
		private void ImageButton_MouseEnter(object sender, System.EventArgs e)
		{
			// The mouse handlers do nothing while disabled, so the disabled picture stays shown.
			if(this.Enabled)
				this.Image = this.hoverImage;
		}

		/// <summary>
		/// Mouse leave event handler
		/// </summary>
		/// <param name="sender">Source of event</param>
		/// <param name="e">Event argument</param>
		private void ImageButton_MouseLeave(object sender, System.EventArgs e)
		{
			if(this.Enabled)
				this.Image = this.defaultImage;
		}

		/// <summary>
		/// Mouse down event handler
		/// </summary>
		/// <param name="sender">Source of event</param>
		/// <param name="e">Event argument</param>
		private void ImageButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.Enabled)
				this.Image = this.pushedImage;
		}
		/// <summary>
		/// Mouse up event handler
		/// </summary>
		/// <param name="sender">Source of event</param>
		/// <param name="e">Event argument</param>
		private void ImageButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Releasing the button returns to the hover picture rather than the idle one.
			if(this.Enabled)
				this.Image = this.hoverImage;
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// ImageButton
			// 
			this.MouseLeave += new System.EventHandler(this.ImageButton_MouseLeave);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ImageButton_MouseDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ImageButton_MouseUp);
			this.MouseEnter += new System.EventHandler(this.ImageButton_MouseEnter);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
