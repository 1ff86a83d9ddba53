/*
 * Describes one region for proximity estimation as a COM dual interface: identifying numbers, a
 * transform and a pre-allocation size, plus lists of face and edge inputs. The New calls return
 * face or edge input objects, the Add calls take such objects, Num reports each list's length and
 * Get returns one entry by uint index. Every call is InternalCall, so all of it is forwarded to
 * the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.ProximityDetection
{
    /// <summary>
    /// IInterface to input region for proximity estimation.
    /// </summary>
    [ComImport,
    Guid("c7ce8708-7203-4b73-80a5-4332871176e3"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMeshRegionInput
    {
        [DispId(1)]
        uint RegionReference { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(2)]
        uint PersistentReference { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(3)]
        uint ConfigurationId { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// The transform crosses as an interface pointer, so the region and the caller refer to the
        /// same transform object.
        /// </summary>
        [DispId(4)]
        IAnsTransform AnsTransform { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [DispId(5)]
        uint PreAllocationSize { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceMeshRegionInput NewFaceMeshRegionInput();

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumFaceMeshRegionInput();

        /// <summary>
        /// The face input crosses as an interface pointer, not as copied mesh data.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void AddFaceMeshRegionInput([In, MarshalAs(UnmanagedType.Interface)] IFaceMeshRegionInput iFaceRegInput);

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IFaceMeshRegionInput GetFaceMeshRegionInput([In] uint iFaceIndex);

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeMeshRegionInput NewEdgeMeshRegionInput();

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        uint NumEdgeMeshRegionInput();

        /// <summary>
        /// Edge counterpart of AddFaceMeshRegionInput; it takes an IEdgeMeshRegionInput as an
        /// interface pointer.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void AddEdgeMeshRegionInput([In, MarshalAs(UnmanagedType.Interface)] IEdgeMeshRegionInput iFaceRegInput);

        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEdgeMeshRegionInput GetEdgeMeshRegionInput([In] uint iEdgeIndex);
    }
}
