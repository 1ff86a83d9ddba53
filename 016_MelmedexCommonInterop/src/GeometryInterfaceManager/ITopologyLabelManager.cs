using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.DSPartMgr;

namespace Melmedex.Common.Interop.GeometryInterfaceManager
{
	/// <summary>
	/// Interface that provides access to the Topology Label Manager.
	/// </summary>
	[Guid("1a3e0081-4847-4857-9315-04d4aedc61f3"), ComImport]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ITopologyLabelManager
	{
		/// <summary>
		/// Initialize the Topology Label Manager.
		/// </summary>
		/// <param name="rootAssemblyId">The root assembly part ID.</param>
		/// <param name="partManager">The CAD side part manager.</param>
		/// <param name="clientType">The type of the client application.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Initialize([In] uint rootAssemblyId, [In, MarshalAs(UnmanagedType.Interface)] IPmPartMgr partManager, [In, MarshalAs(UnmanagedType.BStr)] string clientType);

		/// <summary>
		/// Gets the TopologyReference information from the TL ID.
		/// </summary>
		/// <param name="clientLabel">The client label.</param>
		/// <param name="partId">The part ID.</param>
		/// <param name="refId">The reference ID.</param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void GetTopologyReferenceFromLabel([In, MarshalAs(UnmanagedType.BStr)] string clientLabel, out uint partId, out uint refId);

		/// <summary>
		/// Gets the TL ID from the RefId.
		/// </summary>
		/// <param name="refId">The reference ID.</param>
		/// <returns>The client label.</returns>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLabelFromRefId([In] uint refId);

		/// <summary>
		/// Refreshes the Reference Id Table.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		void RefreshIdTable();
	}
}
