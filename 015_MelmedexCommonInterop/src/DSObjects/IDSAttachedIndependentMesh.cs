/*
 * Declares a separate one-method COM interface, reached from the native object through
 * QueryInterface with its own GUID. Its void call can deliver results only through the passed list
 * wrapper.
 */
using Ans.ComponentSystem.Interop;
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
	[Guid("e480cb0a-7bd4-48c4-bb12-adfd956e82fa")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComImport]
	public interface IDSAttachedIndependentMesh
	{
		void getAttachedIndependentMeshRefs(
		  [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pRefList,
		  uint skipFilter,
		  int subset);
	}
}
