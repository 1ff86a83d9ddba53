/*
 * Declares a COM dual interface that records an old topology reference id against a new id and
 * reference type, with calls to look an entry up, clear all entries, and set or query persistence.
 */
namespace Melmedex.Common.Interop.HydraMesh
{
    using Melmedex.Common.Interop.idlDSLibrary;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("f15dca7c-7a7e-4185-84db-1571658433b9"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITopologyMapping
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        void AddTopology([In] uint iOldRefId, [In] uint iNewRefId, [In] DSRefType iNewRefType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        void SetTopologyPersistent([In] bool isReferences);
        /// <summary>
        /// Both parts of the stored entry come back through out parameters instead of a return
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        void GetTopology([In] uint iOldRefId, [Out] out uint iNewRefId, [Out] out DSRefType iNewRefType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        bool IsPersistentTopoProvider();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        void Clear();
    }
}
