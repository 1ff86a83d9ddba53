/*
 * Exposes a native spring object to managed code through COM. Callers can read its type,
 * stiffness, damping, preload, end locations, bodies, node ids and material, and can change its
 * coordinate-system and remote-point selections, suppression and behavior. The interface derives
 * from IUnknown only, so the runtime calls each method through the vtable slot that matches its
 * position here; reordering, inserting or removing a member sends calls to the wrong native
 * function. No method uses PreserveSig, so a failing HRESULT comes back as a managed exception,
 * and results return through ref parameters, caller-supplied arrays or caller-supplied lists.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("c6381774-2fba-4230-840f-502195eeb80b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSpring
    {
        /// <summary>
        /// The COM return value is taken by the HRESULT, so each result comes back through a ref
        /// argument: the caller's variable is passed by address and the native side writes into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringType(ref DSObjectTypes.DSSpringType pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringScopingType(ref DSObjectTypes.DSSpringScopingType pVal);

        /// <summary>
        /// Selection ids are plain uint values. The reference end and the mobile end each have
        /// their own getter and setter, and the remote-point selections below follow the same
        /// pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceCoordinateSystemSelection(ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setReferenceCoordinateSystemSelection(uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileCoordinateSystemSelection(ref uint CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMobileCoordinateSystemSelection(uint CSSystemSelectionID);

        /// <summary>
        /// The flag crosses as one signed byte, not as a marshaled bool, so the caller gives the
        /// byte value directly; isSuppressed returns it in the same form.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSuppressedState(sbyte bIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);

        /// <summary>
        /// Returns both ends in one call. The two list wrappers are passed as interface pointers,
        /// so whatever the native side puts into them is visible to the caller afterwards. The two
        /// selection ids come back through the ref arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpring([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pSurfList1, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pSurfList2, ref uint CSSystemSelectionID, ref uint CSSystemSelection2ID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringLongStiffness(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringTorsStiffness(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringLongDamping(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringTorsDamping(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringPreloadType(ref DSObjectTypes.DSSpringPreloadType pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringPreloadLoad(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringPreloadTorque(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringPreloadLength(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringPreloadRotation(ref double pVal);

        /// <summary>
        /// The array goes across as a pointer to its elements, so the caller must allocate at least
        /// three doubles. Because double is blittable, values written by the native side land
        /// directly in the caller's array. These two take an int unitsFlag that the InUserUnits
        /// variants below do not.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRefLocation([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location, int unitsFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobLocation([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location, int unitsFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getRefLocInUserUnits([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobLocInUserUnits([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getCadUnitSystem(ref int cadUnitSystem);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMeshReferenceID(ref uint refID);

        /// <summary>
        /// The list wrapper is passed by value as an interface pointer, not by ref. The native side
        /// can change the list's contents but cannot hand back a different list object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceBodies([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper idlist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileBodies([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper idlist);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringReferenceBehavior(ref DSObjectTypes.DSLoadBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringMobileBehavior(ref DSObjectTypes.DSLoadBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringReferencePinballSize(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringMobilePinballSize(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void resetSpringLocations([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pRefList, [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPartList, int subset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSpringPreloadValid(ref sbyte pbIsValid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getReferenceRemotePointSelection(ref uint pRemotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setReferenceRemotePointSelection(uint remotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMobileRemotePointSelection(ref uint pRemotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMobileRemotePointSelection(uint remotePointSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void migrateDataToRemotePoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void createDefaultRemotePoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void migrateSuppressionToRemotePoint();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringBehavior(ref DSObjectTypes.DSSpringBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSpringBehavior(DSObjectTypes.DSSpringBehavior newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSpringLength(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateAfterResume();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeReferences(ref uint referenceNode, ref uint mobileNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getNodeIDs(ref uint referenceNode, ref uint mobileNode);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaterialId(ref uint materialId);

        /// <summary>
        /// With a ref BStr string, the caller's string is marshaled in, and the BSTR that comes
        /// back is turned into a managed string and its native copy freed. Passing null sends no
        /// input string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMaterialName([MarshalAs(UnmanagedType.BStr)] ref string pMaterialName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void updateSpringParameter();
    }
}
