/*
 * Exposes import and export services of a native COM object. A mesh is imported either from a
 * collection of import-info objects plus a unit-system string, or from a single
 * IFECInputMeshImportInfo. The object can also export an HDF5 file and run a materials-only import
 * between an input and an output path. Document returns an IFEDocument, and OnProgress and
 * OnStatus return IDispatch objects.
 */
namespace Melmedex.Common.Interop.FEControllerObjects
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [ComImport, Guid("ec7c7c21-63b4-4a89-a145-c947f3923ee1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFEServices
    {
        /// <summary>
        /// No member here carries a DispId, so managed calls use vtable slots in declaration order,
        /// and that order must match the native interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Import([In, MarshalAs(UnmanagedType.Interface)] IAnsIDispColl pIFECInputMeshImportInfoDispColl, [In, MarshalAs(UnmanagedType.BStr)] string bsUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Import2([In, MarshalAs(UnmanagedType.Interface)] IFECInputMeshImportInfo pIFECInputMeshImportInfo);
        IFEDocument Document { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        object OnProgress { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        object OnStatus { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportHdf5File([In, MarshalAs(UnmanagedType.IDispatch)] object pIFECInputMeshImportInfoDisp);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ImportMaterialsOnly([MarshalAs(UnmanagedType.BStr)] string bsInputFilePath, [MarshalAs(UnmanagedType.BStr)] string bsUnitSystem, [MarshalAs(UnmanagedType.BStr)] string bsOutputFilePath);
    }
}
