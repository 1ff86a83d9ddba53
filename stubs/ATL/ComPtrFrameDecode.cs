// Stand-in for the COM pointer holders (ComPtr) that the native code of the graphics layer is built with: the holder of
// an IWICBitmapFrameDecode, as its constructor makes it: one pointer. Opaque: the glue reads it only through pointers.
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ComPtrFrameDecode
	{
		long alignment;
	}
}
