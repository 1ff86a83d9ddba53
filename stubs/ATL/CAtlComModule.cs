// Stand-in for the Active Template Library (ATL, atlbase.h/atlcom.h) that the native code of the graphics layer is built
// with: the COM module object (_AtlComModule); reached only through its native constructor, Term and destructor. Opaque: the glue reads it only through pointers.
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential)]
	internal struct CAtlComModule
	{
		long alignment;
	}
}
