using System;
using System.Runtime.InteropServices;
using System.Security;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// The Win32 GDI and user calls the masked edit box paints its background and prompt text with. The RECT and
	/// SIZE structures are passed as the byte arrays the callers fill (16 and 8 bytes).
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static class SafeNativeMethods
	{
		[DllImport("gdi32.dll")]
		public static extern bool DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr hObject);

		[DllImport("gdi32.dll")]
		public static extern int SetBkMode(IntPtr hdc, int mode);

		[DllImport("gdi32.dll")]
		public static extern int SetTextColor(IntPtr hdc, int color);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreatePatternBrush(IntPtr hBitmap);

		[DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
		public static extern bool GetTextExtentPoint32(IntPtr hdc, string text, int length, byte[] size);

		[DllImport("gdi32.dll", CharSet = CharSet.Unicode)]
		public static extern bool TextOut(IntPtr hdc, int x, int y, string text, int length);

		[DllImport("user32.dll")]
		public static extern int FillRect(IntPtr hdc, byte[] rect, IntPtr hBrush);

		[DllImport("user32.dll")]
		public static extern bool MessageBeep(int type);
	}
}
