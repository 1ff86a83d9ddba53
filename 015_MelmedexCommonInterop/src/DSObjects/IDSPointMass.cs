/*
 * Declares a COM interface, reached through IUnknown, onto a native point mass object: its name,
 * suppression flag, mass and inertia values, location, coordinate system, remote point and
 * component selections, and a set of migration and update operations that act on native state.
 * Calls dispatch by vtable slot in declaration order, so this member list must mirror the native
 * interface exactly. Values come back through ref parameters or return values, and an error
 * HRESULT becomes a thrown exception, so callers never see the failure code directly.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using Melmedex.Common.Interop.DSObjectTypes;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("26aeec43-48cc-4069-b4d2-279fb1a8fdae"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSPointMass
    {
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSystem(ref int pUnitSystem);
        
        
        /// <summary>
        /// The string crosses as a BSTR that the marshaler allocates for the call; because of the
        /// In attribute, any change made on the native side is not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setName([In, MarshalAs(UnmanagedType.BStr)] string s);
        
        
        /// <summary>
        /// The native side hands back a BSTR that the marshaler turns into a managed string and
        /// then frees, so callers receive an ordinary string and have no cleanup of their own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getName();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState(sbyte bIsSuppressed);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMagnitude(ref double dMagnitude);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getThermalCapacitance(ref double dThermalCapacitance);
        
        
        /// <summary>
        /// The array crosses as a pointer to its first element with no length. SizeConst of 3
        /// states the expected size but does not size the managed array, so the caller supplies an
        /// array of at least three doubles. Because double is blittable, the array is pinned and
        /// written in place, which lets results appear without ref. The meaning of unitsFlag is
        /// decided by the native code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getLocation([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] location, int unitsFlag);
        
        
        /// <summary>
        /// Follows the same array contract as getLocation, with at least three doubles supplied by
        /// the caller, but takes no units argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getLocInUserUnits([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] location);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getCadUnitSystem(ref int cadUnitSystem);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setCoordinateSystemSelection(uint CSSystemSelectionID);
        
        
        /// <summary>
        /// Two outputs come back from one call, the object state and an unsigned error value, and
        /// the caller reads them together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDefinedState(ref eObjectState pVal, ref uint error);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSelectedGeomType(ref GeometryType geomType);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBehavior(ref DSLoadBehavior pBehavior);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMassMomentOfInertiaX(ref double dMassMomentOfInertiaX);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMassMomentOfInertiaY(ref double dMassMomentOfInertiaY);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMassMomentOfInertiaZ(ref double dMassMomentOfInertiaZ);
        
        
        /// <summary>
        /// The result is marshaled as an IDispatch pointer and surfaces as an object wrapping it;
        /// because the parameter is ref, whatever object the caller passes in is also handed to the
        /// native side as IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void updateBasedOnCADSystem(int iOldSystem, int iNewSystem);
        
        
        /// <summary>
        /// This and the other parameterless operations below return nothing to managed code, so
        /// their effect can be seen only through the getters afterward.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateDataToRemotePoint();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getRemotePointSelection(ref uint pRemotePointSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setRemotePointSelection(uint remotePointSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getComponentSelection(ref uint ComponentSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setComponentSelection(uint ComponentSelectionID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void createDefaultRemotePoint();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateSuppressionToRemotePoint();
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNodeID(ref uint nodeID);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTotalMass(ref double dTotalMass);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMassPerUnitArea(ref double dMassPerUnitArea);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setMassPerUnitArea(double dMassPerUnitArea);
        
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setDOFMask();
    }
}
