/*
 * A dual COM interface for reading physics objects from a file: Load takes a path and a unit
 * system, and the other methods address objects by an AIMPhysicsObjectType plus an index. Member
 * order fixes the vtable slots, so reordering or inserting members breaks early-bound calls.
 */
namespace Melmedex.Common.Interop.ModelAssembly
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.idlDSLibrary;
    using System;
    using System.Runtime;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("d12921c8-dc41-474a-9d56-a2007ed8e89f"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
    public interface IAIMPhysicsDataHelper
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Load([In, MarshalAs(UnmanagedType.BStr)] string bsFilePath, [In, MarshalAs(UnmanagedType.IDispatch)] object pUnitSystem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsBSTRColl GetObjects([In] AIMPhysicsObjectType type);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FillObject([In] AIMPhysicsObjectType type, [In] int idxOneBased, [In, MarshalAs(UnmanagedType.IDispatch)] object pObject);
        /// <summary>
        /// The IntPtr outputs are raw addresses: the marshaler copies nothing from them, so the
        /// data must be read with Marshal.Copy or unsafe code, and the signature gives no element
        /// type for them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetScoping([In] AIMPhysicsObjectType type, [In] int idxOneBased, [In] int subset, out DSRefType pType, out IntPtr pIds, out IntPtr pPartIds, out int pNumIds);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FreeMemory();
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        string GetSubObject([In] AIMPhysicsObjectType type, [In] int idxOneBased, [In] int subType);
    }
}
