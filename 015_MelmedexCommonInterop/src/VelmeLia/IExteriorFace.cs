/*
 * Describes one exterior face as a COM dual interface, exposing its node count and node list plus
 * a settable index, type and topology id. Faces are reached through IExteriorFaceCollection, which
 * IIndependentMesh.get_ExteriorFacesEZ returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
	[Guid("c6e17dbf-0edb-41bf-a324-3fbfc468b3b3")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IExteriorFace
	{
		[DispId(1)]
		int NumNodes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }

		[DispId(2)]
		INodeCollection Nodes { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Each settable property is a get and a put under one DispId, told apart by the dispatch
		/// invoke kind.
		/// </summary>
		[DispId(3)]
		int Index { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] [param: In] set; }

		[DispId(4)]
		int Type { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] [param: In] set; }

		[DispId(5)]
		int TopologyId { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] [param: In] set; }
	}
}
