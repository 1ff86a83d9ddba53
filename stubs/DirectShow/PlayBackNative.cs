// Stand-in for PlayBackNative, the program's own native playback of one video file (C++ over Microsoft DirectShow,
// not here) that 048's glue class PlayBack owns by pointer. Only the members the glue calls. No video plays: Stop and
// Destroy have nothing to stop or tear down; Delete gives the block back to the process heap, as operator delete does.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DirectShow
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal unsafe struct PlayBackNative
	{
		private long data;

		internal static void Stop(PlayBackNative* self)
		{
		}

		internal static void Destroy(PlayBackNative* self)
		{
		}

		internal static void Delete(PlayBackNative* self)
		{
			Marshal.FreeHGlobal((IntPtr)self);
		}
	}
}
