using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DxWrapper
{
	/// <summary>
	/// Shows three images of one size laid over each other (the new image, the old image and their
	/// difference), zoomed and panned. Each image can be hidden or dimmed (drawn at half opacity);
	/// the old image is drawn first, then the new one, then the difference. The left mouse button
	/// pans, or, while marking is enabled, draws a mark rectangle (kept with the earlier ones while
	/// marks accumulate). Every change of the shown point raises OnUpdateMark, so views can follow.
	/// </summary>
	public class ZoomBoxCtrl : UserControl
	{
		private const float DimmValue = 0.5f;
		private const float WheelZoomStep = 1.25f;

		private Bitmap newImage;
		private Bitmap oldImage;
		private Bitmap difImage;

		// Screen pixels per image pixel, and the image point shown at the control's centre.
		private float zoom = 1f;
		private PointF center;

		private readonly List<RectangleF> marks = new List<RectangleF>();
		private bool dragging;
		private Point dragStart;
		private PointF dragStartCenter;
		private RectangleF? dragMark;

		public event TOnUpdateMark OnUpdateMark;

		public bool ShowNewImage { get; set; }

		public bool ShowOldImage { get; set; }

		public bool ShowDifImage { get; set; }

		public bool DimmNewImage { get; set; }

		public bool DimmOldImage { get; set; }

		public bool DimmDifImage { get; set; }

		public bool MarkEnabled { get; set; }

		public bool ShowMark { get; set; }

		public bool AccumulateMarks { get; set; }

		internal Bitmap NewImage => newImage;

		internal Bitmap OldImage => oldImage;

		internal Bitmap DifImage => difImage;

		/// <summary>
		/// The marks drawn so far, in image pixels.
		/// </summary>
		internal IList<RectangleF> Marks => marks;

		/// <summary>
		/// The size of the images (of the first one set), or empty when none is set.
		/// </summary>
		internal Size ImageSize
		{
			get
			{
				Bitmap image = newImage ?? oldImage ?? difImage;
				return image == null ? Size.Empty : image.Size;
			}
		}

		public void Initialize()
		{
			DoubleBuffered = true;
			ResizeRedraw = true;
		}

		public void SetImages(Bitmap newImage, Bitmap oldImage, Bitmap difImage)
		{
			this.newImage = newImage;
			this.oldImage = oldImage;
			this.difImage = difImage;
			Size size = ImageSize;
			center = new PointF(size.Width / 2f, size.Height / 2f);
			RaiseUpdateMark(center);
		}

		/// <summary>
		/// Zooms so the whole image fills the given fraction of the control, centred.
		/// </summary>
		public void Fit(float fraction)
		{
			Size size = ImageSize;
			if (size.IsEmpty || ClientSize.Width <= 0 || ClientSize.Height <= 0)
				return;

			zoom = fraction * Math.Min((float)ClientSize.Width / size.Width, (float)ClientSize.Height / size.Height);
			center = new PointF(size.Width / 2f, size.Height / 2f);
			RaiseUpdateMark(center);
		}

		/// <summary>
		/// Sets the zoom (screen pixels per image pixel; 1 shows the image's own pixels), keeping the
		/// shown centre.
		/// </summary>
		public void Zoom(float factor)
		{
			if (factor <= 0)
				return;

			zoom = factor;
			RaiseUpdateMark(center);
		}

		/// <summary>
		/// Scrolls by count tenths of the control's width.
		/// </summary>
		public new void HScroll(ScrollCode code, int count)
		{
			float step = count * ClientSize.Width / 10f / zoom;
			center.X += code == ScrollCode.More ? step : -step;
			Invalidate();
			RaiseUpdateMark(center);
		}

		/// <summary>
		/// Scrolls by count tenths of the control's height.
		/// </summary>
		public new void VScroll(ScrollCode code, int count)
		{
			float step = count * ClientSize.Height / 10f / zoom;
			center.Y += code == ScrollCode.More ? step : -step;
			Invalidate();
			RaiseUpdateMark(center);
		}

		/// <summary>
		/// A mouse wheel message (WM_MOUSEWHEEL) while the cursor is over the control zooms in or
		/// out around the cursor; returns whether the control took it.
		/// </summary>
		public bool OnMouseWheel(ref Message m)
		{
			if (!Visible || !IsHandleCreated)
				return false;

			Point cursor = PointToClient(Cursor.Position);
			if (!ClientRectangle.Contains(cursor))
				return false;

			int delta = (short)(((long)m.WParam >> 16) & 0xFFFF);
			PointF before = ToImage(cursor);
			zoom = delta > 0 ? zoom * WheelZoomStep : zoom / WheelZoomStep;
			PointF after = ToImage(cursor);
			center.X += before.X - after.X;
			center.Y += before.Y - after.Y;
			Invalidate();
			RaiseUpdateMark(before);
			return true;
		}

		public void ClearMarks()
		{
			marks.Clear();
			dragMark = null;
			RaiseUpdateMark(center);
		}

		/// <summary>
		/// Lets the images go and clears the marks, for the next comparison.
		/// </summary>
		public void Reset()
		{
			newImage = null;
			oldImage = null;
			difImage = null;
			marks.Clear();
			dragMark = null;
			dragging = false;
			zoom = 1f;
			center = PointF.Empty;
			Invalidate();
		}

		internal PointF ToImage(Point client)
		{
			return new PointF(center.X + (client.X - ClientSize.Width / 2f) / zoom,
				center.Y + (client.Y - ClientSize.Height / 2f) / zoom);
		}

		private RectangleF ToClient(RectangleF image)
		{
			return new RectangleF(ClientSize.Width / 2f + (image.X - center.X) * zoom,
				ClientSize.Height / 2f + (image.Y - center.Y) * zoom,
				image.Width * zoom, image.Height * zoom);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;

			dragging = true;
			dragStart = e.Location;
			dragStartCenter = center;
			if (MarkEnabled)
				dragMark = new RectangleF(ToImage(e.Location), SizeF.Empty);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging && MarkEnabled && dragMark.HasValue)
			{
				PointF start = ToImage(dragStart);
				PointF end = ToImage(e.Location);
				dragMark = RectangleF.FromLTRB(Math.Min(start.X, end.X), Math.Min(start.Y, end.Y),
					Math.Max(start.X, end.X), Math.Max(start.Y, end.Y));
				Invalidate();
			}
			else if (dragging)
			{
				center = new PointF(dragStartCenter.X - (e.X - dragStart.X) / zoom,
					dragStartCenter.Y - (e.Y - dragStart.Y) / zoom);
				Invalidate();
			}

			RaiseUpdateMark(ToImage(e.Location));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!dragging)
				return;

			dragging = false;
			if (MarkEnabled && dragMark.HasValue && dragMark.Value.Width > 0 && dragMark.Value.Height > 0)
			{
				if (!AccumulateMarks)
					marks.Clear();
				marks.Add(dragMark.Value);
			}

			dragMark = null;
			Invalidate();
			RaiseUpdateMark(ToImage(e.Location));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Size size = ImageSize;
			if (size.IsEmpty)
				return;

			RectangleF destination = ToClient(new RectangleF(PointF.Empty, size));
			ZoomBoxDrawing.DrawImages(e.Graphics, destination,
				ShowOldImage ? oldImage : null, DimmOldImage ? DimmValue : 1f,
				ShowNewImage ? newImage : null, DimmNewImage ? DimmValue : 1f,
				ShowDifImage ? difImage : null, DimmDifImage ? DimmValue : 1f);

			if (ShowMark)
			{
				foreach (RectangleF mark in marks)
					ZoomBoxDrawing.DrawMark(e.Graphics, ToClient(mark));
			}

			if (dragMark.HasValue)
				ZoomBoxDrawing.DrawMark(e.Graphics, ToClient(dragMark.Value));
		}

		private void RaiseUpdateMark(PointF imagePoint)
		{
			OnUpdateMark?.Invoke(this, imagePoint);
		}
	}
}
