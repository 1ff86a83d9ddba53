/*
 * Declares the managed view of a native COM file manager, so that .NET code can call it through
 * runtime-callable wrappers instead of through a managed implementation. Files are registered
 * under a FileManagerType and a name, or also under a caller-supplied user id. They can then be
 * looked up, unregistered or deleted by name, by the returned id or by user id. The manager also
 * exposes a project directory and a temporary directory for meshing, generates unique file names,
 * and can save its contents to, or restore them from, an IAnsMultiplatformStream.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because the interface is dual, callers can reach it through the vtable or through IDispatch.
    /// Vtable slots follow the order in which members are declared here, so reordering or inserting
    /// members sends calls to the wrong native method.
    /// </summary>
    [ComImport, Guid("81d864a5-8bf0-49a1-a845-9cee05bc6ed5"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFileManager
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Clear();
        [DispId(2)]
        string MeshingTempDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The getter and setter share DispId 3, which is how a COM property get/put pair sits
        /// under one dispatch id. Strings cross the boundary as BSTR in both directions.
        /// </summary>
        [DispId(3)]
        string ProjectDirectory { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The uint returned here has the same type as the iFileId argument that the ById members
        /// take.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        uint RegisterFile([In] Melmedex.Common.Interop.MelvirenMeshingDriver.FileManagerType iFileType, [In, MarshalAs(UnmanagedType.BStr)] string iFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        uint RegisterFileByUserId([In] Melmedex.Common.Interop.MelvirenMeshingDriver.FileManagerType iFileType, [In, MarshalAs(UnmanagedType.BStr)] string iFileName, [In] uint iUserId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void UnregisterFile([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void UnregisterFileById([In] uint iFileId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void UnregisterFileByUserId([In] uint iUserId);
        /// <summary>
        /// The default of 1000 for iAllowedAttempts is compiled into each C# call site that omits
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void DeleteFile([In, MarshalAs(UnmanagedType.BStr)] string fileName, [In] int iAllowedAttempts = 1000);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void DeleteFileById([In] uint iFileId);
        /// <summary>
        /// The file type comes back as the return value, while the name arrives through the out
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        Melmedex.Common.Interop.MelvirenMeshingDriver.FileManagerType GetFileNameById([In] uint iFileId, [MarshalAs(UnmanagedType.BStr)] out string oFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileNameByUserId([In] uint iUserId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateUniqueFileName([In, MarshalAs(UnmanagedType.BStr)] string iFilePrefix, [In, MarshalAs(UnmanagedType.BStr)] string iFileExt);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void SaveToStream([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void LoadFromStream([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pStream);
    }
}
