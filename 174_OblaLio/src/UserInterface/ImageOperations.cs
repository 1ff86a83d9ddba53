/*
 * Bitmap helpers for the user interface. The per-pixel colour edits lock the whole bitmap as
 * 32-bit ARGB and walk width×height PixelData records through a pointer. Each record is turned
 * into ColorHls, adjusted, written back in place, and the bitmap is unlocked. The resize helpers
 * draw into a new bitmap that the caller owns, except ScaleImageToMatchDpiResolution, which may
 * return its input unchanged. CompareBitmaps checks every target pixel with IsPointError and keeps
 * only runs of errors long enough along a row.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using    System.Drawing;
using    System.Drawing.Drawing2D;
using    System.Drawing.Imaging;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using OblaLio.Win32;
using Point = System.Drawing.Point;

namespace OblaLio.UserInterface
{
	public static class ImageOperations
	{
		/// <summary>
		/// This is the result of CompareBitmaps; the location stays (0,0) when nothing differs or
		/// when the sizes differ.
		/// </summary>
		public class ImageDifferenceData
		{
			public int PixelCount;

			public Size DifferenceSize;

			public Point DifferenceLocation;
		}

		/// <summary>
		/// The byte offsets follow the B, G, R, A order in which 32-bit ARGB pixels are stored in
		/// memory, so one record covers exactly one pixel.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct PixelData
		{
			[FieldOffset(0)]
			public byte B;

			[FieldOffset(1)]
			public byte G;

			[FieldOffset(2)]
			public byte R;

			[FieldOffset(3)]
			public byte A;
		}

		public static void ApplyBackground(Bitmap bitmap, Color backColor)
		{
			if (bitmap == null)
			{
				return;
			}
			// The copy is needed because Clear wipes the bitmap first; drawing the copy back over
			// the solid colour flattens any transparent areas onto backColor.
			using (Bitmap image = new Bitmap(bitmap))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(backColor);
					graphics.DrawImage(image, 0, 0);
				}
			}
		}

		public unsafe static void IncrementHue(Bitmap bitmap, float hueDelta)
		{
			// A zero delta returns before the bits are locked, leaving the bitmap untouched.
			if (hueDelta == 0f)
			{
				return;
			}
			PixelFormat format = PixelFormat.Format32bppArgb;
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, format);
			// The walk treats the locked data as width×height pixels with no gaps between rows.
			PixelData* ptr = (PixelData*)bitmapData.Scan0.ToPointer();
			int pixelCount = bitmap.Width * bitmap.Height;
			for (int i = 0; i < pixelCount; i++)
			{
				Color color = Color.FromArgb(ptr->A, ptr->R, ptr->G, ptr->B);
				ColorHls colorHls = color;
				// A negative delta does not shift the hue: every pixel gets hue 120 and saturation
				// 0.
				if (hueDelta < 0f)
				{
					colorHls.Hue = 120f;
					colorHls.Saturation = 0f;
				}
				else
				{
					colorHls.Hue += hueDelta;
				}
				Color shifted = Color.FromArgb(color.A, colorHls);
				ptr->A = shifted.A;
				ptr->R = shifted.R;
				ptr->G = shifted.G;
				ptr->B = shifted.B;
				ptr++;
			}
			bitmap.UnlockBits(bitmapData);
		}

		/// <summary>
		/// With a negative tol, this reports false when any listed point has more than two non-zero
		/// pixels in its 3×3 neighbourhood, counting the point itself. With tol of zero or more, it
		/// reports false when any two of the first count points lie closer than tol.
		/// </summary>
		private unsafe static bool IsDifferenceWithinTolerance(BitmapData bitmapData, Point[] differentPixels, int count, int tol)
		{
			if (tol < 0)
			{
				int nonZeroCount = 0;
				int height = bitmapData.Height;
				int width = bitmapData.Width;
				uint* ptr = (uint*)bitmapData.Scan0.ToPointer();
				// The count restarts for each point, and once it passes 2 the method returns
				// false.
				for (int i = 0; i < count && nonZeroCount < 3; i++)
				{
					nonZeroCount = 0;
					Point point = differentPixels[i];
					for (int j = -1; j < 2 && nonZeroCount < 3; j++)
					{
						int rowOffset = point.Y + j;
						if (rowOffset < 0 || rowOffset >= height)
						{
							continue;
						}
						// Rows are indexed as width 32-bit values each, so the data must be 32
						// bits per pixel with rows packed one after another.
						rowOffset *= width;
						for (int k = -1; k < 2; k++)
						{
							int column = point.X + k;
							if (column >= 0 && column < width && ptr[rowOffset + column] != 0 && ++nonZeroCount > 2)
							{
								return false;
							}
						}
					}
				}
				return true;
			}
			// Comparing squared distances avoids a square root; with tol 3, points (0,0) and (2,2)
			// give 8 < 9, so the result is false.
			tol *= tol;
			for (int l = 0; l < count; l++)
			{
				Point point2 = differentPixels[l];
				for (int m = l + 1; m < count; m++)
				{
					Point point3 = differentPixels[m];
					int dx = point3.X - point2.X;
					int dy = point3.Y - point2.Y;
					if ((double)(dx * dx + dy * dy) < (double)tol)
					{
						return false;
					}
				}
			}
			return true;
		}

		public unsafe static void ChangeBitmapColor(Bitmap bitmap, Color color)
		{
			// The target hue is rounded to a whole degree and then added to each pixel's own hue,
			// not assigned.
			float hue = (int)Math.Round(color.GetHue());
			float saturation = color.GetSaturation();
			float brightness = color.GetBrightness();
			PixelFormat format = PixelFormat.Format32bppArgb;
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, format);
			PixelData* ptr = (PixelData*)bitmapData.Scan0.ToPointer();
			int pixelCount = bitmap.Width * bitmap.Height;
			for (int i = 0; i < pixelCount; i++)
			{
				Color pixel = Color.FromArgb(ptr->A, ptr->R, ptr->G, ptr->B);
				ColorHls colorHls = new ColorHls(pixel);
				// For a grey target (R = G = B), the hue is set to 0 and the lightness moves
				// halfway toward the target's brightness; for example, 0.2 toward 0.8 becomes 0.5.
				if (color.R == color.G && color.R == color.B)
				{
					colorHls.Hue = 0f;
					colorHls.Light += (brightness - colorHls.Light) * 0.5f;
				}
				else
				{
					colorHls.Hue += hue;
				}
				// This works out to the target's saturation: 0.2 + (0.6 - 0.2) = 0.6.
				colorHls.Saturation += saturation - colorHls.Saturation;
				Color tinted = Color.FromArgb(pixel.A, colorHls);
				ptr->A = tinted.A;
				ptr->R = tinted.R;
				ptr->G = tinted.G;
				ptr->B = tinted.B;
				ptr++;
			}
			bitmap.UnlockBits(bitmapData);
		}

		public unsafe static void AdjustBitmapLightnessSaturation(Bitmap bitmap, float percentLight, float percentSaturation)
		{
			PixelFormat format = PixelFormat.Format32bppArgb;
			Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
			BitmapData bitmapData = bitmap.LockBits(rect, ImageLockMode.ReadWrite, format);
			PixelData* ptr = (PixelData*)bitmapData.Scan0.ToPointer();
			int pixelCount = bitmap.Width * bitmap.Height;
			for (int i = 0; i < pixelCount; i++)
			{
				Color color = Color.FromArgb(ptr->A, ptr->R, ptr->G, ptr->B);
				ColorHls colorHls = new ColorHls(color);
				colorHls.Saturation *= percentSaturation;
				// Only midtones change lightness, so near-black and near-white pixels keep theirs;
				// lightness 0.5 at 1.2 becomes 0.6, while 0.9 is left alone.
				if (colorHls.Light > 0.2f && colorHls.Light < 0.8f)
				{
					colorHls.Light *= percentLight;
				}
				Color adjusted = Color.FromArgb(color.A, colorHls);
				ptr->A = adjusted.A;
				ptr->R = adjusted.R;
				ptr->G = adjusted.G;
				ptr->B = adjusted.B;
				ptr++;
			}
			bitmap.UnlockBits(bitmapData);
		}

		public static Image ScaleImage(Image image, double scaleFactor, PixelFormat format = PixelFormat.Format32bppPArgb)
		{
			// Sizes are truncated: an 11 px image at 1.25 becomes 13 px.
			int width = (int)(image.Width * scaleFactor);
			int height = (int)(image.Height * scaleFactor);
			Bitmap bitmap = new Bitmap(width, height, format);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				Rectangle destRect = new Rectangle(0, 0, width, height);
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
			}
			return bitmap;
		}

		public static Image PadImage(Image image, double scale)
		{
			int width = (int)(image.Width * scale);
			int height = (int)(image.Height * scale);
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// The image keeps its pixel size and is centred; 16 px at 1.5 gives a 24 px canvas
				// with a 4 px margin. With a scale below 1 the offset goes negative and the image
				// is clipped.
				int x = (width - image.Width) / 2;
				int y = (height - image.Height) / 2;
				Rectangle destRect = new Rectangle(x, y, image.Width, image.Height);
				graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
			}
			return bitmap;
		}

		public static Image ScaleImageToMatchDpiResolution(Image image, float dpiScale, double dpi)
		{
			// The option gates this branch, and resolutions are compared as whole numbers; a 192
			// dpi image with dpi 96 is halved.
			if (IncubatorOptions.ScaleImagesUsingDpiInfo && (int)image.HorizontalResolution > (int)dpi)
			{
				double scaleFactor = dpi / image.HorizontalResolution;
				return ScaleImage(image, scaleFactor);
			}
			// Above 1x, the image is padded rather than enlarged, so it keeps its pixels in a
			// larger box.
			if (dpiScale > 1.0)
			{
				return PadImage(image, dpiScale);
			}
			return image;
		}

		public static Bitmap GetScreenshot(ContainerControl control)
		{
			// The bitmap is sized to the display rectangle and filled with the back colour before
			// the window is asked to draw into the bitmap's device context.
			Rectangle displayRectangle = control.DisplayRectangle;
			Bitmap bitmap = new Bitmap(displayRectangle.Width, displayRectangle.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			using (Brush brush = new SolidBrush(control.BackColor))
			{
				graphics.FillRectangle(brush, displayRectangle);
			}
			IntPtr hdc = graphics.GetHdc();
			// As a side effect, the container's scroll position is reset to the origin before
			// capture and is not restored.
			control.AutoScrollPosition = new Point(0, 0);
			UnsafeNativeMethods.SendMessage(control.Handle, 791, hdc, (IntPtr)54);
			graphics.ReleaseHdc();
			graphics.Dispose();
			return bitmap;
		}

		public static Bitmap GetScreenshot(Control control)
		{
			Rectangle displayRectangle = control.DisplayRectangle;
			Bitmap bitmap = new Bitmap(displayRectangle.Width, displayRectangle.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			using (Brush brush = new SolidBrush(control.BackColor))
			{
				graphics.FillRectangle(brush, displayRectangle);
			}
			IntPtr hdc = graphics.GetHdc();
			UnsafeNativeMethods.SendMessage(control.Handle, 791, hdc, (IntPtr)54);
			graphics.ReleaseHdc();
			graphics.Dispose();
			return bitmap;
		}

		/// <summary>
		/// Compares the actual image with the target. A pixel of the target in unconsideredColor is not
		/// compared. A compared pixel is a point error when no pixel of the actual image within
		/// windowSize pixels of it (horizontally and vertically) differs from it by at most
		/// maximumIndividualPointError in every colour channel (0 to 255), so small shifts are not
		/// errors; the images differ only where numberOfSuccessivePointsToBeConsideredAnError point
		/// errors or more follow one another along a row. errorResult shows those pixels in red over
		/// the actual image; diffData counts them and gives the box that holds them. True when the
		/// images do not differ (images of different sizes always differ).
		/// </summary>
		public static bool CompareBitmaps(Bitmap actual, Bitmap target, int windowSize, double maximumIndividualPointError,
			int numberOfSuccessivePointsToBeConsideredAnError, Color unconsideredColor, out Bitmap errorResult, out ImageDifferenceData diffData)
		{
			diffData = new ImageDifferenceData();
			// errorResult starts as a copy of the actual image, even when the sizes differ.
			errorResult = new Bitmap(actual);
			if (actual.Width != target.Width || actual.Height != target.Height)
			{
				// On a size mismatch, every pixel of the larger bounds counts as different; for
				// 10×20 against 12×15, that is 12×20 = 240.
				diffData.PixelCount = Math.Max(actual.Width, target.Width) * Math.Max(actual.Height, target.Height);
				diffData.DifferenceSize = new Size(Math.Max(actual.Width, target.Width), Math.Max(actual.Height, target.Height));
				return false;
			}

			int minX = int.MaxValue, minY = int.MaxValue, maxX = -1, maxY = -1;
			// A minimum of 0 or less is treated as 1, so any single error counts.
			int minRun = Math.Max(1, numberOfSuccessivePointsToBeConsideredAnError);
			for (int y = 0; y < target.Height; y++)
			{
				int runStart = -1;
				// The extra step at x == Width is never an error, so it closes a run that touches
				// the right edge; with width 5, minimum 2 and errors at x 3 and 4, the run is
				// recorded at x 5.
				for (int x = 0; x <= target.Width; x++)
				{
					bool isError = x < target.Width && IsPointError(actual, target, x, y, windowSize, maximumIndividualPointError, unconsideredColor);
					if (isError)
					{
						if (runStart < 0)
							runStart = x;
						continue;
					}
					// A run shorter than the minimum is dropped and leaves no mark.
					if (runStart >= 0 && x - runStart >= minRun)
					{
						for (int errorX = runStart; errorX < x; errorX++)
							errorResult.SetPixel(errorX, y, Color.Red);
						diffData.PixelCount += x - runStart;
						minX = Math.Min(minX, runStart);
						maxX = Math.Max(maxX, x - 1);
						minY = Math.Min(minY, y);
						maxY = Math.Max(maxY, y);
					}
					runStart = -1;
				}
			}

			if (diffData.PixelCount == 0)
				return true;
			diffData.DifferenceLocation = new Point(minX, minY);
			// For runs at x 2 to 4 on row 1 and x 3 to 6 on row 3, the box starts at (2,1) with
			// size 5×3.
			diffData.DifferenceSize = new Size(maxX - minX + 1, maxY - minY + 1);
			return false;
		}

		private static bool IsPointError(Bitmap actual, Bitmap target, int x, int y, int windowSize, double maximumIndividualPointError, Color unconsideredColor)
		{
			Color expected = target.GetPixel(x, y);
			// The colour is compared as full ARGB, so a pixel with the same RGB but a different
			// alpha is still compared.
			if (expected.ToArgb() == unconsideredColor.ToArgb())
				return false;
			// A negative window acts as 0, checking only the same pixel; a window of 1 checks up
			// to a 3×3 block, clipped at the image edges.
			int window = Math.Max(0, windowSize);
			for (int wy = Math.Max(0, y - window); wy <= Math.Min(actual.Height - 1, y + window); wy++)
			{
				for (int wx = Math.Max(0, x - window); wx <= Math.Min(actual.Width - 1, x + window); wx++)
				{
					Color c = actual.GetPixel(wx, wy);
					// Each channel, alpha included, must be within the tolerance for that
					// neighbouring pixel to count as a match.
					if (Math.Abs(c.R - expected.R) <= maximumIndividualPointError && Math.Abs(c.G - expected.G) <= maximumIndividualPointError &&
						Math.Abs(c.B - expected.B) <= maximumIndividualPointError && Math.Abs(c.A - expected.A) <= maximumIndividualPointError)
						return false;
				}
			}
			return true;
		}
	}
}
