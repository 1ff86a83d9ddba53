using System;
using System.Runtime.InteropServices;

namespace OblaLioPreviewHandler
{
	// The Windows message (winuser.h MSG) the host passes to IPreviewHandler.TranslateAccelerator.
	[StructLayout( LayoutKind.Sequential )]
	struct MSG
	{
		public IntPtr hwnd;
		public uint message;
		public IntPtr wParam;
		public IntPtr lParam;
		public uint time;
		public int ptX;
		public int ptY;
	}
}
