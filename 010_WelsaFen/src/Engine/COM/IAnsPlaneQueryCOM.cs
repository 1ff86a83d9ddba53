using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using WelsaFen.ReferenceManager.COM;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// This is the primarily used to interact with Ans.ModelManager Planes.
    /// </summary>
    [Guid("d4d31958-bb66-4056-a02a-2e26c4d9485c"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsPlaneQueryCOM
    {
        /// <summary>
        /// Returns the display name of the plane.
        /// </summary>
        /// <param name="planeReference">An Ans.ModelManager plane reference</param>
        /// <returns>String containing the display name of the Ans.ModelManager plane</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string 
        GetDisplayName([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference);

        /// <summary>
        /// Get the persistence key of the plane.
        /// </summary>
        /// <param name="planeReference">An Ans.ModelManager plane reference</param>
        /// <returns>Persistence key of the Ans.ModelManager plane</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string 
        GetPersistenceKey([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference);
        
        /// <summary>
        /// Returns the origin vector of a given plane
        /// </summary>
        /// <param name="planeReference">An Ans.ModelManager plane reference</param>
        /// <param name="origin">Origin of the reference plane in AnsPlaneVector</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
        GetOrigin([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference, out AnsPlaneVector origin);

        /// <summary>
        /// Returns the normal vector of a given plane
        /// </summary>
        /// <param name="planeReference">An Ans.ModelManager plane reference</param>
        /// <param name="normal">Normal of the reference plane in AnsPlaneVector</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void 
        GetNormal([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference, out AnsPlaneVector normal);

        /// <summary>
        /// Returns the topoid of a given plane. If an error occurs, returns UInt32.MaxValue.
        /// </summary>
        /// <param name="planeReference">An Ans.ModelManager plane reference</param>
        /// <returns>An Ans.ModelManager plane id</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        uint
        GetPlaneId([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference);

        /// <summary>
        /// Returns state of a given plane.
        /// </summary>
        /// <param name="planeReference">An Ans.ModelManager plane reference</param>
        /// <returns>eEntityState of the specified plane reference</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        eEntityState 
        GetEntityState([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference);

        /// <summary>
        /// Returns the component associated with a given plane.
        /// </summary>
        /// <param name="planeReference">An Ans.ModelManager plane reference</param>
        /// <returns>IMelvirenModelerReferenceCOM object for the parent component</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM 
        GetOwnerComponent([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM planeReference);
    }
}
