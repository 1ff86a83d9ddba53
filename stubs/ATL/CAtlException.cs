// Stand-in for the Active Template Library (ATL, atlbase.h/atlcom.h) that the native code of the graphics layer is built
// with: an ATL exception: the failing HRESULT. Opaque: the glue reads it only through pointers.
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct CAtlException
	{
		int hr;
	}
}
