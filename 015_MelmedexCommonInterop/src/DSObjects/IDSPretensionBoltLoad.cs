/*
 * Declares a COM interface, reached through IUnknown, onto a native pretension bolt load. It
 * covers suppression, coordinate system and component selections, how the load is defined overall
 * and per step, tolerance, pretension node IDs, cylinder detection from finite element selections,
 * and the bolt's location and direction. Members are runtime stubs bound by declaration order to
 * native vtable slots, so the list must match the native interface. Several methods exchange data
 * through interface objects rather than arrays, so the caller supplies or receives wrapper objects
 * instead of buffers.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.DSObjectTypes;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("009c6f27-13c7-4b60-9679-075a899a1d84")]
    public interface IDSPretensionBoltLoad
    {
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getComponentSelection(ref uint ComponentSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void updateLoadBasedOnComponent();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBoltLoadDefineBy(ref DSBoltLoadDefineByType pDefineBy);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setCSForMigratePre15(uint locationCS);
        
        
        /// <summary>
        /// uiStep picks which step's definition is reported, unlike getBoltLoadDefineBy above,
        /// which takes no step.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBoltLoadStepDefineBy(uint uiStep, ref DSBoltLoadDefineByType pDefineBy);
        
        
        /// <summary>
        /// The caller supplies the list wrapper, which is passed in as an interface pointer; any
        /// node IDs end up in that object, not in a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getPretensionNodeIds([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pVal);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateToIndependentMesh();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setTolerance(double dTolerance);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTolerance(ref double pTolerance);
        
        
        /// <summary>
        /// Center, axis and radius each arrive through a ref double, which is the address of a
        /// single double with no length attached; the detection flag uses the default bool
        /// marshaling rather than the signed-byte form used for suppression.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getCylinderDataFromFESelection([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pMeshRefList, ref bool vbCylinderDetected, ref double dCenterLoc, ref double dAxisVector, ref double dRadius);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getValidCylinderSelectionFE(ref bool vbValidCylinder);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setBoltLoadCoordinateSystemBehavior(DSBoltLoadCoordinateSystemBehavior newVal);
        
        
        /// <summary>
        /// Both arrays come back as new interface references through out parameters, so any value
        /// the caller held in those variables is not passed to the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBoltLoadLocationAndDirection([MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray pointLoc, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedDoubleArray directionVec);
    }
}
