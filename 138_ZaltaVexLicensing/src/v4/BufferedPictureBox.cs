using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A double-buffered picture box. With OffsetBackgroundImage set, its background image is drawn shifted by its
	/// location, so it lines up with the same image drawn on the parent.
	/// </summary>
	internal class BufferedPictureBox : PictureBox
	{
		private bool _offsetBackgroundImage;

		public BufferedPictureBox()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
		}

		[DefaultValue(false)]
		public bool OffsetBackgroundImage
		{
			get { return _offsetBackgroundImage; }
			set { _offsetBackgroundImage = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (_offsetBackgroundImage && BackgroundImage != null)
			{
				using (SolidBrush back = new SolidBrush(BackColor))
					e.Graphics.FillRectangle(back, ClientRectangle);
				e.Graphics.DrawImage(BackgroundImage, -Left, -Top, BackgroundImage.Width, BackgroundImage.Height);
				return;
			}
			base.OnPaintBackground(e);
		}
	}
}
