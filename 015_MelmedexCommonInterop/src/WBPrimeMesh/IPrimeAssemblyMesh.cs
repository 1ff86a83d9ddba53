/*
 * Declares the COM interface for an assembly mesh: it reports its part mesh count, returns one
 * part mesh by uint id or the collection of ids, and saves or loads itself by file name. To walk
 * the parts, fetch the id list and pass each id to GetPartMesh, whose IPrimePartMesh result leads
 * down to body meshes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.WBPrimeMesh
{
	[Guid("1DFC4220-0EA3-4702-9D1E-7C6A0EFE194F")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IPrimeAssemblyMesh
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		uint NumPartMesh();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimePartMesh GetPartMesh([In] uint id);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsUINTColl GetPartMeshIdList();

		/// <summary>
		/// The file name crosses the COM boundary as a BSTR, for both saving and loading.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SaveToFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void LoadFromFile([In][MarshalAs(UnmanagedType.BStr)] string iFileName);
	}
}
