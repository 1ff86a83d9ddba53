/*
 * Keeps a registry of mesh objects inside a COM object and pairs each added object with a uint ID.
 * Add returns the ID, GetId and GetItem translate between an object and its ID, and Remove and
 * Clear drop entries. SaveToFile and LoadFromFile move the contents through a file named by a BStr
 * path. The interface is IUnknown-only, so the gaps in the DispIds have no effect on binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;


namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b0749d40-12b9-4e36-a3b4-6049939320df")]
	public interface IWBMeshManager
	{
		/// <summary>
		/// The mesh is passed as a bare IUnknown object, so any COM object is accepted at compile
		/// time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
		uint Add([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.IUnknown)] object piAsmMesh);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Remove([System.Runtime.InteropServices.In] uint ID);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void SaveToFile([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void LoadFromFile([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		uint GetId([System.Runtime.InteropServices.In, MarshalAs(UnmanagedType.IUnknown)] object piAsmMesh);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object GetItem([System.Runtime.InteropServices.In] uint ID);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void Clear();

		[DispId(10)]
		int AcmoMeshCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }

		[DispId(11)]
		IAnsUINTColl AcmoMeshIds { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
