using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DxWrapper
{
	/// <summary>
	/// The drawing the zoom box and its views share: the three images laid over each other, each at
	/// its opacity, with the image pixels kept sharp, and a mark as a red frame.
	/// </summary>
	internal static class ZoomBoxDrawing
	{
		public static void DrawImages(Graphics graphics, RectangleF destination,
			Bitmap oldImage, float oldOpacity, Bitmap newImage, float newOpacity, Bitmap difImage, float difOpacity)
		{
			graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
			graphics.PixelOffsetMode = PixelOffsetMode.Half;
			DrawImage(graphics, destination, oldImage, oldOpacity);
			DrawImage(graphics, destination, newImage, newOpacity);
			DrawImage(graphics, destination, difImage, difOpacity);
		}

		public static void DrawMark(Graphics graphics, RectangleF mark)
		{
			using (var pen = new Pen(Color.Red, 1f))
				graphics.DrawRectangle(pen, mark.X, mark.Y, mark.Width, mark.Height);
		}

		private static void DrawImage(Graphics graphics, RectangleF destination, Bitmap image, float opacity)
		{
			if (image == null)
				return;

			if (opacity >= 1f)
			{
				graphics.DrawImage(image, destination);
				return;
			}

			var matrix = new ColorMatrix { Matrix33 = opacity };
			using (var attributes = new ImageAttributes())
			{
				attributes.SetColorMatrix(matrix);
				PointF[] corners =
				{
					destination.Location,
					new PointF(destination.Right, destination.Top),
					new PointF(destination.Left, destination.Bottom)
				};
				graphics.DrawImage(image, corners, new RectangleF(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, attributes);
			}
		}
	}
}
