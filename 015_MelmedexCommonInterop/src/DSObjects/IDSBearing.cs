/*
 * Declares a COM interface over a native bearing that joins a reference side and a mobile side. It
 * reads scoping and suppression, and it reads and writes the remote-point and coordinate-system
 * selections and the reference rotation plane. It also reads behaviours, pinball sizes, locations,
 * stiffness and damping terms, bodies and condensed-part data. The declaration order fixes the
 * vtable slots after IUnknown, so members must keep their order, and a failing HRESULT surfaces as
 * an exception.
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
    [Guid("56465ee4-8a04-473b-aba7-f4348345ddb7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSBearing
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getScopingType([In] [Out] ref DSConnectionScopingType pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed([In] [Out] ref sbyte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceRemotePointSelection([In] [Out] ref uint pRemotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setReferenceRemotePointSelection([In] uint remotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRefCoordinateSystemSelection([In] [Out] ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setRefCoordinateSystemSelection([In] uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileCoordinateSystemSelection([In] [Out] ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMobileCoordinateSystemSelection([In] uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceRotationPlane([In] [Out] ref DSRotationPlane pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setReferenceRotationPlane([In] DSRotationPlane newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceBehavior([In] [Out] ref DSLoadBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferencePinballSize([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileRemotePointSelection([In] [Out] ref uint pRemotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMobileRemotePointSelection([In] uint remotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileBehavior([In] [Out] ref DSLoadBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobilePinballSize([In] [Out] ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRefLocation([In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)] double[] location,
          [In] int unitsFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobLocation([In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)] double[] location,
          [In] int unitsFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRefLocInUserUnits([In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)] double[] location);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobLocInUserUnits([In] [Out] [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R8, SizeConst = 3)] double[] location);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStiffnessK11([MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStiffnessK12([MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStiffnessK21([MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getStiffnessK22([MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDampingC11([MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDampingC12([MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDampingC21([MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDampingC22([MarshalAs(UnmanagedType.Struct)] [In] [Out] ref object pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshReferenceID([In] [Out] ref uint refID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceBodies([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileBodies([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobVertexScopingOnBeamRefId([In] [Out] ref int piMobVertexScopingOnBeamRefId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void upgradeBearingPropertiesToTabular();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] [In] [Out] ref object pAnsBC);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isUnSymmetricBearing([In] [Out] ref sbyte pbIsUnSymmetricBearing);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCondensedPart([In] int subset, [In] [Out] ref int pCondensedPartId, [In] [Out] ref sbyte bOverlap);
    }
}
