using System;
using System.Drawing;
using System.Windows.Forms;

namespace DxWrapper
{
	/// <summary>
	/// A second view of a zoom box's images: the whole image (after Fit), or a magnifier that
	/// follows the point the zoom box reports (OnCtrlUpdateMark) at its own zoom, which the mouse
	/// wheel changes. It shows the images the zoom box shows, each dimmed to its Dimm*Value when its
	/// Dimm* flag is set, and the zoom box's marks while the box shows them.
	/// </summary>
	public class ZoomBoxView : UserControl
	{
		private const float DefaultZoom = 4f;
		private const float WheelZoomStep = 1.25f;

		private ZoomBoxCtrl ctrl;
		private float zoom = DefaultZoom;
		private PointF center;
		private bool fitted;

		public bool ShowNewImage { get; set; }

		public bool ShowOldImage { get; set; }

		public bool ShowDifImage { get; set; }

		public bool DimmNewImage { get; set; }

		public bool DimmOldImage { get; set; }

		public bool DimmDifImage { get; set; }

		public float DimmNewValue { get; set; } = 0.5f;

		public float DimmOldValue { get; set; } = 0.5f;

		public float DimmDifValue { get; set; } = 0.5f;

		public bool MarkEnabled { get; set; }

		public void Initialize(ZoomBoxCtrl ctrl)
		{
			this.ctrl = ctrl;
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		/// <summary>
		/// Shows the whole image at the given fraction of the view; the view then stays on the whole
		/// image until the mouse wheel zooms it.
		/// </summary>
		public void Fit(float fraction)
		{
			Size size = ctrl?.ImageSize ?? Size.Empty;
			if (size.IsEmpty || ClientSize.Width <= 0 || ClientSize.Height <= 0)
				return;

			zoom = fraction * Math.Min((float)ClientSize.Width / size.Width, (float)ClientSize.Height / size.Height);
			center = new PointF(size.Width / 2f, size.Height / 2f);
			fitted = true;
			Invalidate();
		}

		/// <summary>
		/// The zoom box's point changed: the view takes the box's image flags and, unless it shows
		/// the whole image, centres on the point.
		/// </summary>
		public void OnCtrlUpdateMark(ZoomBoxCtrl sender, PointF imagePoint)
		{
			ShowNewImage = sender.ShowNewImage;
			ShowOldImage = sender.ShowOldImage;
			ShowDifImage = sender.ShowDifImage;
			DimmNewImage = sender.DimmNewImage;
			DimmOldImage = sender.DimmOldImage;
			DimmDifImage = sender.DimmDifImage;
			if (!fitted)
				center = imagePoint;
			Invalidate();
		}

		/// <summary>
		/// A mouse wheel message (WM_MOUSEWHEEL) while the cursor is over the view zooms it in or
		/// out; returns whether the view took it.
		/// </summary>
		public bool OnMouseWheel(ref Message m)
		{
			if (!Visible || !IsHandleCreated || !ClientRectangle.Contains(PointToClient(Cursor.Position)))
				return false;

			int delta = (short)(((long)m.WParam >> 16) & 0xFFFF);
			zoom = delta > 0 ? zoom * WheelZoomStep : zoom / WheelZoomStep;
			fitted = false;
			Invalidate();
			return true;
		}

		private RectangleF ToClient(RectangleF image)
		{
			return new RectangleF(ClientSize.Width / 2f + (image.X - center.X) * zoom,
				ClientSize.Height / 2f + (image.Y - center.Y) * zoom,
				image.Width * zoom, image.Height * zoom);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Size size = ctrl?.ImageSize ?? Size.Empty;
			if (size.IsEmpty)
				return;

			RectangleF destination = ToClient(new RectangleF(PointF.Empty, size));
			ZoomBoxDrawing.DrawImages(e.Graphics, destination,
				ShowOldImage ? ctrl.OldImage : null, DimmOldImage ? DimmOldValue : 1f,
				ShowNewImage ? ctrl.NewImage : null, DimmNewImage ? DimmNewValue : 1f,
				ShowDifImage ? ctrl.DifImage : null, DimmDifImage ? DimmDifValue : 1f);

			if (ctrl.ShowMark)
			{
				foreach (RectangleF mark in ctrl.Marks)
					ZoomBoxDrawing.DrawMark(e.Graphics, ToClient(mark));
			}
		}
	}
}
