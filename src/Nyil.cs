/*
 * Shows one of two pictures in a PictureBox: On displays OnImage and Off displays OffImage, both
 * settable in the designer under Behavior. Setting either property does not refresh the shown
 * image until On or Off is called again.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace tortevio
{
	public class Nyil : System.Windows.Forms.PictureBox
	{
		private System.ComponentModel.IContainer components;

		private System.Drawing.Image onImage;
		private System.Drawing.Image offImage;


		protected override void Dispose( bool disposing )
		{
			// Disposes only the container made in InitializeComponent before the base PictureBox
			// cleanup.
			if (disposing && components != null) components.Dispose();
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
		}
		#region Nyil osztaly
		[
			Category("Behavior"),
			Description("The picture shown after On is called."),
			Browsable( true ),
			EditorBrowsable( EditorBrowsableState.Always )
		]
		public System.Drawing.Image OnImage
		{
			get {return this.onImage;}
			set {this.onImage = value;}
		}

		[
			Category("Behavior"),
			Description("The picture shown after Off is called."),
			Browsable( true ),
			EditorBrowsable( EditorBrowsableState.Always )
		]
		public System.Drawing.Image OffImage
		{
			get {return this.offImage;}
			set {this.offImage = value;}
		}

		/// <summary>
		/// CTor.
		/// </summary>
		public Nyil()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// No setter can have run yet, so onImage is still null and the control starts blank.
			this.Image = this.onImage;


		}


		public void On()
		{
			this.Image = this.onImage;
		}

		public void Off()
		{
			this.Image = this.OffImage;
		}
		#endregion
	}
}
