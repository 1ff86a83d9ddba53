// Stand-in for DirectShowNative, the program's own native video player (C++ over Microsoft DirectShow, not here) that
// 048's glue class DirectShow owns by pointer. Only the members the glue calls. New and Delete take and give back a
// block of the process heap, as operator new and delete do (stubs/std); Create, the native constructor, sets up no
// filter graph (no DirectShow is here, so no video plays) and answers the block it was given; Destroy has nothing to
// tear down.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace DirectShow
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 80)]
	internal unsafe struct DirectShowNative
	{
		private long data;

		internal static DirectShowNative* New(ulong size)
		{
			return (DirectShowNative*)Marshal.AllocHGlobal((IntPtr)(long)size);
		}

		internal static DirectShowNative* Create(DirectShowNative* self)
		{
			return self;
		}

		internal static void Destroy(DirectShowNative* self)
		{
		}

		internal static void Delete(DirectShowNative* self)
		{
			Marshal.FreeHGlobal((IntPtr)self);
		}
	}
}
