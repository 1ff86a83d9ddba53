/*
 * Declares a COM interface, bound by its GUID and called through vtable slots in declared order,
 * whose get and put methods exchange id and location lists through caller-supplied IDSListWrapper
 * objects, plus one getter that returns an object.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Interface description IDSSpotWeldConnection
    /// </summary>
    [ComImport(), Guid("702ad6f3-f5a3-4b97-b509-889246f9a991"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSpotWeldConnection
    {
        /// <summary>
        /// The list goes in as an [In] interface pointer, so the caller must create it before
        /// calling and any ids can only be written into it.
        /// </summary>
        void getPartIds([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pPartIds);

        void putPartIds([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pPartIds);

        void getSpotWeldPointIds([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSpotWeldPointIds);

        void putSpotWeldPointIds([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSpotWeldPointIds);

        void getSpotWeldPointLocations([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSpotWeldPointLocations);

        void putSpotWeldPointLocations([In, MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSpotWeldPointLocations);

        /// <summary>
        /// pMeshControl is a ref IUnknown, so the caller's object goes in and the returned pointer
        /// replaces it, wrapped as a runtime callable wrapper.
        /// </summary>
        void getMeshControl([MarshalAs(UnmanagedType.IUnknown)] ref object pMeshControl);
    }
}
