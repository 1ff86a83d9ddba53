using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	/// <summary>
	/// ComImport class with InternalCall externs: every member forwards to the registered COM
	/// object, and DispIds must stay in step with IFileManager.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("A47B0B64-1C17-4D5B-9615-22DDCAE3A628")]
	public class _FileManagerClass : IFileManager
	{
		/// <summary>
		/// *******  BEGIN IFileManager  *******
		/// Delete all registered and un-registered files, clears out all registered file entries,
		/// and release global file-names specific to its file-type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Clear();
		/// <summary>
		/// Read-only from managed code; the engine decides where temporary meshing files go.
		/// </summary>
		[DispId(2)]
		public virtual extern string MeshingTempDirectory { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		/// <summary>
		/// Settable, so file names resolved after a change may point under the new directory.
		/// </summary>
		[DispId(3)]
		public virtual extern string ProjectDirectory { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Registers a file-name for deletion when this file-manager object is destroyed (explicit call to Delete/DeleteById).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		public virtual extern uint RegisterFile([In] global::Melmedex.Common.Interop.MelvirenMeshingDriver.FileManagerType iFileType, [In, MarshalAs(UnmanagedType.BStr)] string iFileName);
		/// <summary>
		/// Registers unique file-name with respect to one of the predefined keys defined by the enum global::Melmedex.Common.Interop.MelvirenMeshingDriver.FileManagerType.
		/// For instance, for iFileType = ODB_CONTROL_FILE, specific names can be retrieved like "assmesh", "PtMsh#", or "Reg#".
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern uint RegisterFileByUserId([In] global::Melmedex.Common.Interop.MelvirenMeshingDriver.FileManagerType iFileType, [In, MarshalAs(UnmanagedType.BStr)] string iFileName, [In] uint iUserId);
		/// <summary>
		/// Unregisters a file-name for deletion.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void UnregisterFile([In, MarshalAs(UnmanagedType.BStr)] string fileName);
		/// <summary>
		/// Unregisters a file by id for deletion.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(7)]
		public virtual extern void UnregisterFileById([In] uint iFileId);
		/// <summary>
		/// Unregisters a file by user-id for deletion.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(8)]
		public virtual extern void UnregisterFileByUserId([In] uint iUserId);
		/// <summary>
		/// Deletes the file.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void DeleteFile([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] int iAllowedAttempts = 1000);
		/// <summary>
		/// Counterpart of DeleteFile for ids returned by RegisterFile or RegisterFileByUserId.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(10)]
		public virtual extern void DeleteFileById([In] uint iFileId);
		/// <summary>
		/// Returns the file's type and gives its name through the out string, so one call yields
		/// both.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
        public virtual extern global::Melmedex.Common.Interop.MelvirenMeshingDriver.FileManagerType GetFileNameById([In] uint iFileId, [Out, MarshalAs(UnmanagedType.BStr)] out string oFileName);
		/// <summary>
		/// Looks up a name registered through RegisterFileByUserId under this user id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetFileNameByUserId([In] uint iUserId);
		/// <summary>
		/// Prefix and extension are passed separately; the engine composes the name and keeps it
		/// unique.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)] [return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GenerateUniqueFileName([In, MarshalAs(UnmanagedType.BStr)] string iFilePrefix, [In, MarshalAs(UnmanagedType.BStr)] string iFileExt);
		/// <summary>
		/// Utility function to save the file manager information to a stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void SaveToStream([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);
		/// <summary>
		/// Load the file manager information from a stream.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void LoadFromStream([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pStream);
	}
}
