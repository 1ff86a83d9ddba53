/*
 * Declares a COM interface that gives a node zonelet's coordinate by filling a shared float array
 * passed by ref, in the same style as the face zonelet getters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.WBPrimeMesh
{
	[Guid("f070b05e-07d3-11ea-8d71-362b9e155667")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface INodeZonelet
	{
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		void getCoordinate([MarshalAs(UnmanagedType.Interface)] ref ISharedFloatArray coordinate);
	}
}
