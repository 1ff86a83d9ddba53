using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZaltaVex.Licensing.v3;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A double-buffered panel that fills itself with a gradient from BackColor to BackColor2 and draws an image
	/// over it. GradientScale gives the gradient's size in percent of the panel's, GradientOffset moves it.
	/// </summary>
	internal class GradientPanel : BufferedPanel
	{
		private Color _backColor2 = Color.White;
		private float _gradientAngle;
		private Point _gradientOffset = Point.Empty;
		private Point _gradientScale = new Point(100, 100);
		private GradientStyle _gradientStyle = GradientStyle.Linear;
		private Image _image;
		private Point _imageOffset = Point.Empty;
		private bool _offsetBackgroundImage;

		public GradientPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public Color BackColor2
		{
			get { return _backColor2; }
			set { _backColor2 = value; Invalidate(); }
		}

		[DefaultValue(0F)]
		public float GradientAngle
		{
			get { return _gradientAngle; }
			set { _gradientAngle = value; Invalidate(); }
		}

		public Point GradientOffset
		{
			get { return _gradientOffset; }
			set { _gradientOffset = value; Invalidate(); }
		}

		/// <summary>The gradient's width and height in percent of the panel's.</summary>
		public Point GradientScale
		{
			get { return _gradientScale; }
			set { _gradientScale = value; Invalidate(); }
		}

		[DefaultValue(GradientStyle.Linear)]
		public GradientStyle GradientStyle
		{
			get { return _gradientStyle; }
			set { _gradientStyle = value; Invalidate(); }
		}

		/// <summary>An image drawn over the gradient at ImageOffset.</summary>
		[DefaultValue(null)]
		public Image Image
		{
			get { return _image; }
			set { _image = value; Invalidate(); }
		}

		public Point ImageOffset
		{
			get { return _imageOffset; }
			set { _imageOffset = value; Invalidate(); }
		}

		/// <summary>
		/// When set, the background image is drawn shifted by the panel's location, so it lines up with the same
		/// image drawn on the parent.
		/// </summary>
		[DefaultValue(false)]
		public bool OffsetBackgroundImage
		{
			get { return _offsetBackgroundImage; }
			set { _offsetBackgroundImage = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Rectangle client = ClientRectangle;
			if (client.Width <= 0 || client.Height <= 0)
				return;

			Rectangle area = new Rectangle(
				client.X + _gradientOffset.X,
				client.Y + _gradientOffset.Y,
				Math.Max(1, client.Width * _gradientScale.X / 100),
				Math.Max(1, client.Height * _gradientScale.Y / 100));

			using (SolidBrush back = new SolidBrush(_gradientStyle == GradientStyle.Radial ? BackColor : BackColor2))
				e.Graphics.FillRectangle(back, client);

			if (_gradientStyle == GradientStyle.Radial)
			{
				using (GraphicsPath path = new GraphicsPath())
				{
					path.AddEllipse(area);
					using (PathGradientBrush brush = new PathGradientBrush(path))
					{
						brush.CenterColor = BackColor2;
						brush.SurroundColors = new Color[] { BackColor };
						e.Graphics.FillPath(brush, path);
					}
				}
			}
			else
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(area, BackColor, BackColor2, _gradientAngle))
				{
					if (_gradientStyle == GradientStyle.Reflected)
						brush.SetBlendTriangularShape(0.5f);
					brush.WrapMode = WrapMode.TileFlipXY;
					e.Graphics.FillRectangle(brush, client);
				}
			}

			if (BackgroundImage != null)
			{
				Point at = _offsetBackgroundImage ? new Point(-Left, -Top) : Point.Empty;
				if (BackgroundImageLayout == ImageLayout.Stretch)
					e.Graphics.DrawImage(BackgroundImage, new Rectangle(at, client.Size));
				else
					e.Graphics.DrawImage(BackgroundImage, at.X, at.Y, BackgroundImage.Width, BackgroundImage.Height);
			}

			if (_image != null)
				e.Graphics.DrawImage(_image, _imageOffset.X, _imageOffset.Y, _image.Width, _image.Height);
		}
	}
}
