// Stand-in for the Active Template Library (ATL, atlbase.h/atlcom.h) that the native code of the graphics layer is built
// with: a VARIANT holder (VARIANT, 24 bytes on x64). Opaque: the glue reads it only through pointers.
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	internal struct CComVariant
	{
		long alignment;
	}
}
