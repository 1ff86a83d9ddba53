/*
 * Declares an IUnknown-based COM interface with one call. The call takes an original mesh and a
 * refined mesh as IUnknown pointers, four int lists passed by reference to their first elements,
 * and a depth, and it writes a status key.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSMesher
{
	[ComImport]
	[Guid("8d1b8f62-fedb-4a94-b470-596c8a8593c2")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMeshAdaptivityService
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void refineMesh([In, MarshalAs(UnmanagedType.IUnknown)] object iOriginalMesh,
										[In] ref int pElementRefinementList,
										[In] ref int pNodeRefinementList,
										[In] ref int pElementExclusionList,
										[In] ref int pNodeExclusionList,
										[In, MarshalAs(UnmanagedType.IUnknown)] object iRefinedMesh,
										out int statusKey, 
										[In] int iRefineDepth);
	}
}
