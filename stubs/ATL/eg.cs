// Stand-in for the Active Template Library (ATL, atlbase.h/atlcom.h) that the native code of the graphics layer is built
// with: a COM pointer holder (CComPtr) or the interface it points at: one pointer. Opaque: the glue reads it only through pointers.
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct eg
	{
		long alignment;
	}
}
