/*
 * Exposes a native pin object to managed code through an IUnknown-based COM interface, matched by
 * its GUID. Each call hands its value back through a ref or out argument. No method preserves its
 * signature, so a failing HRESULT becomes a managed exception.
 */
using System;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("97764088-bb3a-464f-a92d-62ac6de8fb93")]
    public interface IDSSimplorerPin
    {
        void isSuppressed(ref sbyte pbIsSuppressed);
        void setSuppressedState([In] sbyte bIsSuppressed);
        void getJointType([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSJointType pVal);
        void getEnityId([MarshalAs(UnmanagedType.U4)] ref uint pVal);
        void getPinBehavior([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSSimplorerPinBehavior pVal);
        /// <summary>
        /// The flag comes back as a single byte through out, so the caller need not set any value
        /// before the call.
        /// </summary>
        void isJointDOFFree([In, MarshalAs(UnmanagedType.I4)] Melmedex.Common.Interop.DSObjectTypes.DSKinematicDOF kJointDOF, [Out, MarshalAs(UnmanagedType.I1)] out sbyte bIsFree);
        void getPinInputOrOutput([MarshalAs(UnmanagedType.I4)] ref int pVal);
        void getDOF([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSKinematicDOF pVal);
        void getLocationMethod([MarshalAs(UnmanagedType.I4)] ref Melmedex.Common.Interop.DSObjectTypes.DSLocationDefinitionMethod pVal);
        void getVertexId([MarshalAs(UnmanagedType.U4)] ref uint pVal);
    }
}
