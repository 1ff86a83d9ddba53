/*
 * Declares a COM interface for a weld control group's settings: connection type, geometry
 * definition, tolerance, face or edge use, search scope, range, minimum distance, source assembly
 * selection, automatic mode, cylindrical face detection and edge overlap tolerance. Most settings
 * come as a get/set pair. The getter writes through a ref parameter and the setter takes the value
 * directly. Two methods report affected prototypes into a list that the caller passes in. Native
 * code calls members by vtable slot, so their order must not change.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [Guid("31e4b2ee-8b44-45a4-ad6f-ac6dae098831")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSWeldControlGroup
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getConnectionType(ref uint puiConnectionType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setConnectionType(uint uiConnectionType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getGeometryDefineBy(ref DSObjectTypes.DSGeometryDefineByType eGeomDefineBy);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getComponentSelection(ref uint compSelId);

        /// <summary>
        /// Tolerance is held as three separate settings: a type enum, an int slider position and a
        /// double value. Each has its own getter and setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getToleranceType(ref DSObjectTypes.DSContactToleranceType pToleranceType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setToleranceType(DSObjectTypes.DSContactToleranceType eToleranceType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getToleranceSlider(ref int pToleranceSlider);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setToleranceSlider(int iToleranceSlider);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getToleranceValue(ref double pToleranceValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setToleranceValue(double dToleranceValue);

        /// <summary>
        /// The thickness scale factor has only a getter on this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getThicknessScaleFactor(ref double pThickScaleFactor);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseFaceEdge(ref DSObjectTypes.DSContactFaceEdgeOption pUseFaceEdge);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseFaceEdge(DSObjectTypes.DSContactFaceEdgeOption eUseFaceEdge);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSearchingType(ref ProximityDetection.ProxySearchScopeEnum pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSearchingType(ProximityDetection.ProxySearchScopeEnum newVal);

        /// <summary>
        /// The list is passed as an interface pointer rather than by ref, so the caller must create
        /// it before the call. The unsuppressed variant takes the same kind of list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getAffectedProtos([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPrototypeList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUnsuppressedAffectedProtos([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPrototypeList);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getUseRange(ref int pUseRange);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setUseRange(int iUseRange);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinDistanceSlider(ref int pToleranceSlider);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMinDistanceSlider(int iToleranceSlider);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getMinDistanceValue(ref double pMinDistanceValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setMinDistanceValue(double dMinDistanceValue);

        /// <summary>
        /// The selection crosses as a BSTR. Its setter sits further down the interface at its own
        /// vtable slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getSourceAssemblySelection([MarshalAs(UnmanagedType.BStr)] ref string pbsSelection);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setAutomatic(sbyte bIsAutomatic);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void isAutomatic(ref sbyte bIsAutomatic);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDetectCylindricalFacesType(ref ProximityDetection.ProxyCylinderScopeEnum pDetectCylindricalFacesType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setDetectCylindricalFacesType(ProximityDetection.ProxyCylinderScopeEnum eDetectCylindricalFacesType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getEdgeOverlapTolerance(ref double pToleranceValue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setEdgeOverlapTolerance(double eToleranceType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setSourceAssemblySelection([MarshalAs(UnmanagedType.BStr)] string bsSelection);

        /// <summary>
        /// Takes a uint, and this interface has no matching getter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setValidChildren(uint uiChildren);

        /// <summary>
        /// Has the same shape as isSuppressed on IDSVirtualCell, but belongs to a separate
        /// interface with its own GUID and slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void isSuppressed(ref sbyte pbIsSuppressed);
    }
}
