/*
 * Declares a vtable-only COM store of objects passed as raw IUnknown and referred to by uint IDs:
 * Add and GetId yield an ID, Remove and GetItem take one, and SaveToFile, LoadFromFile and Clear
 * act on the store as a whole.
 */
using System;
using System.Runtime.InteropServices;

using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Summary description for IWBMeshManager.
	/// </summary>
	[ComImport]
	[Guid("B0749D40-12B9-4E36-A3B4-6049939320DF")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IWBMeshManager
	{
        [DispId(1)]
		uint Add([In][MarshalAs(UnmanagedType.IUnknown)]object piAsmMesh);
        [DispId(2)]
		void Remove(uint ID);
    
        [DispId(5)]
		void SaveToFile([In][MarshalAs(UnmanagedType.BStr)]string bsFileName);
        [DispId(6)]
		void LoadFromFile([In][MarshalAs(UnmanagedType.BStr)]string bsFileName);
        [DispId(7)]
		uint GetId([In][MarshalAs(UnmanagedType.IUnknown)]object piAsmMesh);
        /// <summary>
        /// The item comes back as a plain object marshaled from IUnknown, so cast it to the
        /// interface you expect.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
		object GetItem([In]uint ID);
        [DispId(9)]
		void Clear();

        [DispId(10)]
		int AcmoMeshCount
		{
            [DispId(10)]
			get;
		}

        [DispId(11)]
		IAnsUINTColl AcmoMeshIds
		{
            [DispId(11)]
			get;
		}
	}
}
