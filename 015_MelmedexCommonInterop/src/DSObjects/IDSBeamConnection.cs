/*
 * Declares a COM interface that reads a native beam connection between a reference side and a
 * mobile side. It covers scoping, remote-point and coordinate-system selections, behaviours,
 * pinball sizes, locations, radius, material, suppression, node ids and the bodies on each side.
 * The only setters are the two coordinate-system selection setters. Because the interface derives
 * from IUnknown, its slot order follows the declaration order and must be kept. Scalar outputs use
 * [In, Out] ref, so callers assign the variable before the call and read it afterwards.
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
    [Guid("33ddfd72-5121-49f1-ba9e-1c04e85f968b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBeamConnection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScopingType([In] [Out] ref DSSpringScopingType pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceRemotePointSelection([In] [Out] ref uint pRemotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileRemotePointSelection([In] [Out] ref uint pRemotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshReferenceID([In] [Out] ref uint refID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceBehavior([In] [Out] ref DSLoadBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileBehavior([In] [Out] ref DSLoadBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRefLocation([In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)] double[] location, [In] int unitsFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobLocation([In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)] double[] location, [In] int unitsFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRefLocInUserUnits([In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)] double[] location);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobLocInUserUnits([In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)] double[] location);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceCoordinateSystemSelection([In] [Out] ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setReferenceCoordinateSystemSelection(
          [In] uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileCoordinateSystemSelection([In] [Out] ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMobileCoordinateSystemSelection(
          [In] uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferencePinballSize([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobilePinballSize([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRadius([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaterialId([In] [Out] ref uint materialId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaterialName([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string pMaterialName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed([In] [Out] ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeIDs([In] [Out] ref uint referenceNode, [In] [Out] ref uint mobileNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceBodies([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileBodies([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);
    }
}
