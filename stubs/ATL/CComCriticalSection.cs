// Stand-in for the Active Template Library (ATL, atlbase.h/atlcom.h) that the native code of the graphics layer is built
// with: a critical section (CRITICAL_SECTION, 40 bytes on x64). Opaque: the glue reads it only through pointers.
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 40)]
	internal struct CComCriticalSection
	{
		long alignment;
	}
}
