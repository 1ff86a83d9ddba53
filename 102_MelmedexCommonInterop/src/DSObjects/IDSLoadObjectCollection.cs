/*
 * Exposes per-node data from a native object over COM: a list of node ids, plus each node's three
 * rotation angles and its X, Y and Z constraint flags, both looked up by node id.
 */
namespace Melmedex.Common.Interop.DSObjects
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Melmedex.Common.Interop;
	
	[Guid("ab17998e-96d7-4e30-a5d2-5d09e0441f3f"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDSLoadObjectCollection
	{
		/// <summary>
		/// The count comes back as out, but the ids are written through a caller-owned unmanaged
		/// pointer passed by value. The caller allocates and frees that buffer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), EditorBrowsable(EditorBrowsableState.Never)]
		void getNodeIds(out uint pulNumNodes, [Out] IntPtr pulNodeIds);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void getNodeRotation([In] uint ulNodeId, out double pdThetaXY, out double pdThetaYZ, out double pdThetaZX);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void getConstraints([In] uint ulNodeId, out bool bIsX, out bool bIsY, out bool bIsZ);
	}
}
