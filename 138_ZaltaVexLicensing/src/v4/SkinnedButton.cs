using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// A button painted with a Skin: the skin's corners unscaled, its edges and centre stretched to the button's
	/// size, its text colour and text offsets. With UseVisualStyle set, or without a skin image, it paints as a
	/// plain button.
	/// </summary>
	internal class SkinnedButton : Button
	{
		private Skin _skin;
		private bool _acceptsFocus = true;
		private bool _shouldDrawFocus = true;
		private bool _useVisualStyle;
		private bool _pressed;

		public SkinnedButton()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.SupportsTransparentBackColor, true);
		}

		[DefaultValue(null)]
		public Skin Skin
		{
			get { return _skin; }
			set
			{
				if (_skin != null) _skin.Changed -= Skin_Changed;
				_skin = value;
				if (_skin != null) _skin.Changed += Skin_Changed;
				Invalidate();
			}
		}

		private void Skin_Changed(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>Whether the button can take the focus.</summary>
		[DefaultValue(true)]
		public bool AcceptsFocus
		{
			get { return _acceptsFocus; }
			set { _acceptsFocus = value; SetStyle(ControlStyles.Selectable, value); TabStop = value; }
		}

		/// <summary>Whether the focus rectangle is drawn when the button has the focus.</summary>
		[DefaultValue(true)]
		public bool ShouldDrawFocus
		{
			get { return _shouldDrawFocus; }
			set { _shouldDrawFocus = value; Invalidate(); }
		}

		protected override bool ShowFocusCues
		{
			get { return _shouldDrawFocus && base.ShowFocusCues; }
		}

		/// <summary>Whether the button paints as a plain system button instead of with its skin.</summary>
		[DefaultValue(false)]
		public bool UseVisualStyle
		{
			get { return _useVisualStyle; }
			set { _useVisualStyle = value; Invalidate(); }
		}

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			if (mevent.Button == MouseButtons.Left) _pressed = true;
			base.OnMouseDown(mevent);
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			_pressed = false;
			base.OnMouseUp(mevent);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Bitmap image = _skin == null ? null : (FlatStyle == FlatStyle.Flat && _skin.FlatImage != null ? _skin.FlatImage : _skin.Image);
			if (_useVisualStyle || image == null)
			{
				base.OnPaint(e);
				return;
			}

			Graphics g = e.Graphics;
			Rectangle rect = ClientRectangle;
			if (Parent != null)
				using (SolidBrush back = new SolidBrush(Parent.BackColor))
					g.FillRectangle(back, rect);

			int l = Math.Min(_skin.EdgeLeftWidth, image.Width / 2), r = Math.Min(_skin.EdgeRightWidth, image.Width / 2);
			int t = Math.Min(_skin.EdgeTopHeight, image.Height / 2), b = Math.Min(_skin.EdgeBottomHeight, image.Height / 2);
			if (rect.Width >= l + r && rect.Height >= t + b)
			{
				int iw = image.Width, ih = image.Height, cw = rect.Width, ch = rect.Height;
				// corners
				g.DrawImage(image, new Rectangle(0, 0, l, t), new Rectangle(0, 0, l, t), GraphicsUnit.Pixel);
				g.DrawImage(image, new Rectangle(cw - r, 0, r, t), new Rectangle(iw - r, 0, r, t), GraphicsUnit.Pixel);
				g.DrawImage(image, new Rectangle(0, ch - b, l, b), new Rectangle(0, ih - b, l, b), GraphicsUnit.Pixel);
				g.DrawImage(image, new Rectangle(cw - r, ch - b, r, b), new Rectangle(iw - r, ih - b, r, b), GraphicsUnit.Pixel);
				// edges and centre, stretched
				g.DrawImage(image, new Rectangle(l, 0, cw - l - r, t), new Rectangle(l, 0, iw - l - r, t), GraphicsUnit.Pixel);
				g.DrawImage(image, new Rectangle(l, ch - b, cw - l - r, b), new Rectangle(l, ih - b, iw - l - r, b), GraphicsUnit.Pixel);
				g.DrawImage(image, new Rectangle(0, t, l, ch - t - b), new Rectangle(0, t, l, ih - t - b), GraphicsUnit.Pixel);
				g.DrawImage(image, new Rectangle(cw - r, t, r, ch - t - b), new Rectangle(iw - r, t, r, ih - t - b), GraphicsUnit.Pixel);
				g.DrawImage(image, new Rectangle(l, t, cw - l - r, ch - t - b), new Rectangle(l, t, iw - l - r, ih - t - b), GraphicsUnit.Pixel);
			}
			else
			{
				g.DrawImage(image, rect);
			}

			Rectangle textRect = rect;
			textRect.Offset(_skin.TextOffsetX, _skin.TextOffsetY);
			if (_pressed)
				textRect.Offset(_skin.DownTextDeltaX, _skin.DownTextDeltaY);

			if (Image != null)
				g.DrawImage(Image, textRect.X + (textRect.Width - Image.Width) / 2, textRect.Y + (textRect.Height - Image.Height) / 2, Image.Width, Image.Height);

			TextFormatFlags flags = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
			if (TextAlign == ContentAlignment.MiddleLeft || TextAlign == ContentAlignment.TopLeft || TextAlign == ContentAlignment.BottomLeft)
				flags = TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
			TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? _skin.TextColor : SystemColors.GrayText, flags);

			if (Focused && ShowFocusCues)
				ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(rect, -3, -3));
		}
	}
}
