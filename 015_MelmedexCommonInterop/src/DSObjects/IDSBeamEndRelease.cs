/*
 * Declares a COM interface over a native beam end release. It reads and sets how the geometry is
 * defined, reads and writes the coordinate-system selection, and reads a node DOF mask, the
 * connection behaviour and the suppression state. As an IUnknown-based interface, its slots follow
 * the declaration order, so members must not be reordered. Outputs come back through [In, Out] ref
 * parameters, which the caller initialises before each call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.AnsElem;
using Melmedex.Common.Interop.CAERepObjects;
using Melmedex.Common.Interop.CommonObjects;
using Melmedex.Common.Interop.CoreDSOptObjects;
using Melmedex.Common.Interop.DSAPLICore;
using Melmedex.Common.Interop.DSMesh;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.DSOpt;
using Melmedex.Common.Interop.idlDSLibrary;
using Melmedex.Common.Interop.ResultGuts;
using Melmedex.common.interop.appcommunication;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("cffcf666-e667-4b8a-b1e0-0423dbb5b15b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBeamEndRelease
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy([In] [Out] ref DSGeometryDefineByType pDefineBy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setGeometry([In] [MarshalAs(UnmanagedType.IUnknown)] object selMgr,
          [In] int iSubset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCoordinateSystemSelection([In] [Out] ref uint idCoordSysttem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setCoordinateSystemSelection([In] uint idCoordSysttem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeDOFMask([In] [Out] ref uint puiNodeDOFMask);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConnectionBehavior([In] [Out] ref DSBeamEndReleaseBehavior peConnectionBehavior);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed([In] [Out] ref sbyte pbIsSuppressed);
    }
}
