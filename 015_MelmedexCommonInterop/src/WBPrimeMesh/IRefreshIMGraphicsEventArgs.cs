/*
 * Declares the COM interface for refresh event data. GetAffectedList returns the event's part ids,
 * zonelet ids and zonelet types as three shared arrays created by the callee.
 * GetAssociatedBrepRefIds maps one part and zonelet id pair to a face and a body reference id.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.WBPrimeMesh
{
	[Guid("E1E9CEF5-4EA9-4960-9838-03064BCABADC")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRefreshIMGraphicsEventArgs
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAffectedList([MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppPartIds, [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppZoneletIds, [MarshalAs(UnmanagedType.Interface)] out ISharedIntArray ppZoneletType);

		/// <summary>
		/// Both results are uint out parameters, while the inputs are signed ints like the zonelet
		/// ids elsewhere.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void GetAssociatedBrepRefIds([In] int partId, [In] int zoneletId, out uint faceRefId, out uint bodyRefId);
	}

}
