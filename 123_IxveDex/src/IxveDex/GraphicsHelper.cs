#define TRACE

using System;
using System.Diagnostics;
using System.Drawing;
using Renderer = OblaLio.Renderer;

namespace DxWrapper
{
	public class Gx
	{
		public static Device Device;
		/// <summary>
		/// The scene's SetTransform(index) for the world transform last pushed (1: the top of the push stack), to go
		/// back to after drawing items under their own transform.
		/// </summary>
		public const int TransformWorld = 1;
		/// <summary>
		/// The coordinate systems a scene's SetTransform(index) goes back to: Device, the transform last pushed
		/// before items were drawn under their own transforms (as TransformWorld).
		/// </summary>
		public static class CoordinateSystem
		{
			public const int Device = TransformWorld;
		}
		public static Stopwatch Stopwatch;
		static Gx()
		{
			// Measures time from the first use of this class.
			Gx.Stopwatch = new Stopwatch();
			Gx.Stopwatch.Start();
		}
		/// <summary>
		/// The bytes of a bitmap file made of the clipboard's device-independent bitmap (a DIB: its
		/// header, colour table and bits, read from the stream's start): the DIB with a bitmap file
		/// header before it, which image readers decode as a .bmp file.
		/// </summary>
		public static byte[] GetDibData(System.IO.MemoryStream dibStream)
		{
			byte[] dib = dibStream.ToArray();
			int headerSize = BitConverter.ToInt32(dib, 0);
			int bitCount = BitConverter.ToInt16(dib, 14);
			int compression = headerSize >= 20 ? BitConverter.ToInt32(dib, 16) : 0;
			int colorsUsed = headerSize >= 36 ? BitConverter.ToInt32(dib, 32) : 0;
			int colorTableEntries = colorsUsed != 0 ? colorsUsed : (bitCount <= 8 ? 1 << bitCount : 0);
			// A 40-byte header with BI_BITFIELDS (3) is followed by the three colour masks.
			int masksSize = headerSize == 40 && compression == 3 ? 12 : 0;
			int bitsOffset = 14 + headerSize + masksSize + colorTableEntries * 4;

			byte[] file = new byte[14 + dib.Length];
			file[0] = (byte)'B';
			file[1] = (byte)'M';
			BitConverter.GetBytes(file.Length).CopyTo(file, 2);
			BitConverter.GetBytes(bitsOffset).CopyTo(file, 10);
			dib.CopyTo(file, 14);
			return file;
		}

		/// <summary>
		/// Compares two images pixel by pixel. A pixel differs when one of its color channels differs by more than
		/// colorTolerance (0 to 255); the images differ in their pixels when more than pixelTolerance pixels differ.
		/// result shows the differing pixels in red over a faded copy of the actual image.
		/// </summary>
		public static ImageCompareResult CompareBitmaps(Bitmap actual, Bitmap baseline, double colorTolerance, int pixelTolerance, out Bitmap result, out int diffPixelCount)
		{
			diffPixelCount = 0;
			ImageCompareResult compareResult = ImageCompareResult.Equal;
			int width = Math.Max(actual.Width, baseline.Width);
			int height = Math.Max(actual.Height, baseline.Height);
			if (actual.Width != baseline.Width || actual.Height != baseline.Height)
				compareResult |= ImageCompareResult.DifferentSize;
			result = new Bitmap(width, height);
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					bool inActual = x < actual.Width && y < actual.Height;
					bool inBaseline = x < baseline.Width && y < baseline.Height;
					Color a = inActual ? actual.GetPixel(x, y) : Color.Empty;
					bool differs = inActual != inBaseline;
					if (inActual && inBaseline)
					{
						Color b = baseline.GetPixel(x, y);
						int delta = Math.Max(Math.Max(Math.Abs(a.R - b.R), Math.Abs(a.G - b.G)), Math.Max(Math.Abs(a.B - b.B), Math.Abs(a.A - b.A)));
						differs = delta > colorTolerance;
					}
					if (differs)
					{
						diffPixelCount++;
						result.SetPixel(x, y, Color.Red);
					}
					else if (inActual)
						result.SetPixel(x, y, Color.FromArgb(255, (a.R + 510) / 3, (a.G + 510) / 3, (a.B + 510) / 3));
				}
			}
			if (diffPixelCount > pixelTolerance)
				compareResult |= ImageCompareResult.DifferentPixels;
			return compareResult;
		}

		/// <summary>
		/// Compares two analysis images with the tolerances given (see CompareBitmaps).
		/// </summary>
		public static ImageCompareResult CompareAnalysisBitmaps(Bitmap actual, Bitmap baseline, ref AnalysisImageCompareTolerance tolerance, out Bitmap result, out int diffPixelCount)
		{
			return CompareBitmaps(actual, baseline, tolerance.ColorTolerance, tolerance.PixelCountTolerance, out result, out diffPixelCount);
		}

		public static event EventHandler DeviceCreated;
		public static void OnDeviceCreated()
		{
			EventHandler eventHandler = DeviceCreated;
			if (eventHandler != null) eventHandler(Device, EventArgs.Empty);
		}
		public static bool CreateDevice(Renderer type, IntPtr handle, Int32 width, Int32 height, Int32 quality, out Device device)
		{
			Exception xC = null, xW = null;
			device = null;
			try
			{
				if (type == Renderer.DirectX11 || type == Renderer.WARP)
				{
					device = Device.Create(handle, type, width, height, quality);
				}
			}
			catch (Exception e1)
			{
				xC = e1;
				Trace.WriteLine(String.Format("\n!Error creating {0}: {1}", type, xC.Message));
			}
			// Renderer types other than DirectX_11 and WARP skip the first attempt and go straight
			// to WARP.
			if (device == null)
			{
				// A failed WARP request is not retried.
				if (type != Renderer.WARP)
				{
					try
					{
						device = Device.Create(handle, Renderer.WARP, width, height, quality);
					}
					catch (Exception e1)
					{
						xW = e1;
						Trace.WriteLine(String.Format("\n!Error creating {0}: {1}", Renderer.WARP, xW.Message));
					}
				}
				if (device == null)
				{
					return false;
				}
			}
			// The static Device is set only on success and before the event, so handlers can read
			// it.
			Device = device;
			OnDeviceCreated();
			return true;
		}
		/// <summary>
		/// Gives an index from 0 to 3; test on and write off gives 2.
		/// </summary>
		public static Int32 DepthState(bool depthTest, bool depthWrite)
		{
			return (depthTest ? 1 : 0) * 2 + (depthWrite ? 1 : 0);
		}
		/// <summary>
		/// The depth buffer on or off as a whole: test and write both follow depthTest.
		/// </summary>
		public static Int32 DepthState(bool depthTest)
		{
			return DepthState(depthTest, depthTest);
		}
		public static Int32 BlendState(bool blend, bool colorWrite)
		{
			return (blend ? 1 : 0) * 2 + (colorWrite ? 1 : 0);
		}
		public static Int32 BlendState(bool blend)
		{
			return (blend ? 1 : 0) * 2 + 1; // always colorWrite
		}
		/// <summary>
		/// The sampler state of a material texture addressed as u and v: linear filtering, anisotropy 8, each of u and v
		/// wrapped or held at the border (the device's SamplerStateU?V?FlA8 states; any other mode wraps).
		/// </summary>
		public static Int32 SamplerState(TextureAddress u, TextureAddress v)
		{
			bool uBorder = u == TextureAddress.BorderOne;
			bool vBorder = v == TextureAddress.BorderOne;
			if (uBorder)
				return vBorder ? DxWrapper.Device.SamplerStateUbVbFlA8 : DxWrapper.Device.SamplerStateUbVwFlA8;
			return vBorder ? DxWrapper.Device.SamplerStateUwVbFlA8 : DxWrapper.Device.SamplerStateUwVwFlA8;
		}
		public static void Delete<T>(T[] disposable) where T : IDisposable // allow null element
		{
			if (disposable != null)
			{
				for (Int32 index = 0; index < disposable.Length; ++index)
				{
					(disposable[index] as IDisposable)?.Dispose();
				}
			}
		}
		public static void Delete<T>(ref T[] disposable) where T : IDisposable // allow null element
		{
			if (disposable != null)
			{
				for (Int32 index = 0; index < disposable.Length; ++index)
				{
					(disposable[index] as IDisposable)?.Dispose();
				}
				// Nulling the caller's reference makes a repeated call do nothing, so nothing is
				// disposed twice.
				disposable = null;
			}
		}
		public static void Delete<T>(ref T disposable) where T : IDisposable // allow null element
		{
			if (disposable != null)
			{
				(disposable as IDisposable)?.Dispose();
				disposable = default(T);
			}
		}
		unsafe internal static bool IsTif(byte* ptBytes, Int32 size)
		{
			// Reads the first four bytes as one native-order word, so the buffer must hold at
			// least four readable bytes. On a little-endian host "II*\0" reads as 0x002A4949.
			switch (*(UInt32*)ptBytes)
			{
				case 0x002A4949: // little-endian TIFF
				case 0x2A004D4D: // big-endian TIFF
					return true;
			}
			return false;
		}
	}
}
