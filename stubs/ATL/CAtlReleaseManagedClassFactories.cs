// Stand-in for the Active Template Library (ATL, atlbase.h/atlcom.h) that the native code of the graphics layer is built
// with: the object that releases the module's managed class factories at exit. Opaque: the glue reads it only through pointers.
using System.Runtime.InteropServices;

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct CAtlReleaseManagedClassFactories
	{
		long alignment;
	}
}
