/*
 * Declares a COM-imported interface through which managed code reads and writes the properties of
 * a native prototype object. No logic runs here: every member is an InternalCall stub that the
 * runtime forwards to the native object's vtable. Many members come as get/set pairs, with getters
 * writing into ref parameters and setters taking plain values, while some return their value
 * directly. Strings cross as BSTRs, and flags cross as signed bytes, 32-bit integers or
 * VARIANT_BOOL booleans depending on the member. Because the interface derives only from IUnknown,
 * each call is bound by its position in the declaration, so member order is part of the contract
 * with the native side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// ComImport makes a cast of a COM object to this type run QueryInterface with the Guid below,
    /// so the Guid must equal the native IID or the cast throws InvalidCastException.
    /// InterfaceIsIUnknown binds calls by raw vtable slot rather than IDispatch: getComments is
    /// zero-based slot 3 after QueryInterface, AddRef and Release, setComments is slot 4, and so
    /// on. Inserting, removing or reordering any member shifts every later slot by one and silently
    /// calls the wrong native method.
    /// </summary>
    [ComImport()]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9854d106-1413-452a-a11d-980a1b9f2fc0")]
    public interface IDSPrototype
    {
        /// <summary>
        /// PreserveSig is not set on any member, so the runtime hides each HRESULT and turns a
        /// failing one into a managed exception. With ref and BStr, the caller's current string is
        /// also converted to a BSTR and sent in. The BSTR that comes back is copied into a managed
        /// string and freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getComments([MarshalAs(UnmanagedType.BStr)] ref string ps);

        /// <summary>
        /// The managed string is copied into a BSTR allocated for this call only, and the marshaler
        /// frees it after the native method returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setComments([MarshalAs(UnmanagedType.BStr)] string s);

        /// <summary>
        /// DSRefData goes by reference, so the native side fills the caller's struct in place. The
        /// managed struct's field layout must match the native definition exactly, or fields are
        /// read at the wrong offsets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getPart(ref Melmedex.Common.Interop.idlDSLibrary.DSRefData pPartId);

        /// <summary>
        /// The struct is copied by value onto the call, so later changes to the caller's copy do
        /// not reach the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setPart(Melmedex.Common.Interop.idlDSLibrary.DSRefData partId);

        /// <summary>
        /// The refresh time crosses as an unsigned 32-bit value, 0 to 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getRefreshTime(ref UInt32 pRefreshTime);

        /// <summary>
        /// A negative managed int needs an explicit cast before it can be passed here, and the cast
        /// wraps it; for example, unchecked((uint)-1) arrives as 4294967295.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setRefreshTime(System.UInt32 refreshTime);

        /// <summary>
        /// The flag crosses as a single signed byte, not a bool, so the caller chooses the byte
        /// values and does any conversion from bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setSuppressedState(SByte bIsSuppressed);

        /// <summary>
        /// The result is written into the caller's sbyte using the same one-byte encoding as
        /// setSuppressedState. The caller turns it into a bool, for example by comparing with zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isSuppressed(ref SByte pbIsSuppressed);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getThickness(ref double pVal);

        /// <summary>
        /// Two values come back: the state enum and a separate unsigned error code. That code
        /// travels apart from the HRESULT, so a call that raises no exception still leaves error to
        /// be read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getDefinedState(ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pVal, ref System.UInt32 error);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isHidden(ref SByte pbIsHidden);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getGeometryType(ref Melmedex.Common.Interop.DSObjectTypes.DSGeometryType pGeoType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getRefIdOfBody(ref UInt32 pulRefId);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getPartId(ref UInt32 pulPartId);

        /// <summary>
        /// Seven outputs come back in one call. Both string outputs are BSTRs converted to managed
        /// strings, and piUnits is a signed 32-bit integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCrossSectionData(ref double pdVector, [MarshalAs(UnmanagedType.BStr)] ref string bsType, ref double pdArea, ref double pdIYY, ref double pdIZZ, ref int piUnits, [MarshalAs(UnmanagedType.BStr)] ref string bsCrossSectionName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCellId(ref UInt32 pulRefId);

        /// <summary>
        /// Like getCrossSectionData, this returns a BSTR type string alongside a double written
        /// through ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCrossSectionOffsetData([MarshalAs(UnmanagedType.BStr)] ref string bsType, ref double pdUserValues);

        /// <summary>
        /// index is passed through unchecked as a signed 32-bit value.
        /// getCrossSectionAlignDataCount reports an unsigned count, so looping from that count
        /// needs a cast to int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCrossSectionAlignData(int index, ref UInt32 ulTopoId, ref double pdOrigin, ref double pdOrientDir, ref double pdBeamAxisDir);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCrossSectionControlData(ref double pdTxy, ref double pdTxz);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCrossSectionRefData(int index, ref Melmedex.Common.Interop.idlDSLibrary.DSRefData refData);

        /// <summary>
        /// The count is an unsigned 32-bit value written into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCrossSectionAlignDataCount(ref UInt32 pulCount);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setMaterialById(System.UInt32 matId);

        /// <summary>
        /// With no MarshalAs, a bool in a COM interface is marshaled as a two-byte VARIANT_BOOL,
        /// where true is -1. That differs from the one-byte sbyte flags used by most other members
        /// here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isGeneralizedBody(ref System.Boolean pbVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getBrickIntegrationScheme(ref Melmedex.Common.Interop.DSObjectTypes.DSBrickIntegrationScheme pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setBrickIntegrationScheme(Melmedex.Common.Interop.DSObjectTypes.DSBrickIntegrationScheme newVal);

        /// <summary>
        /// The In attribute fixes the direction, so the BSTR built from the managed string is only
        /// sent and never copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] System.String s);

        /// <summary>
        /// This is the only member with a managed string return value. The runtime maps it to the
        /// native method's trailing retval BSTR, and a failing HRESULT raises an exception instead
        /// of producing a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String getName();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getModel2DBehavior(ref Melmedex.Common.Interop.DSObjectTypes.DS2DModelBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setModel2DBehavior(Melmedex.Common.Interop.DSObjectTypes.DS2DModelBehavior newVal);

        /// <summary>
        /// The selection ID is an unsigned 32-bit value. hasCoordinateSystemSelection reports
        /// separately, as an sbyte, whether one exists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCoordinateSystemSelection(ref System.UInt32 CSSystemSelectionID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setCoordinateSystemSelection(System.UInt32 CSSystemSelectionID);

        /// <summary>
        /// This flag and the thermal strain flag below both use the same sbyte get-by-ref and
        /// set-by-value pattern as suppression.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getNonlinearMaterialEffects(ref System.SByte pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setNonlinearMaterialEffects(System.SByte newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getThermalStrainCalculation(ref System.SByte pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setThermalStrainCalculation(System.SByte newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isWindingBody(ref System.SByte bVal);

        /// <summary>
        /// The turn count is an unsigned 32-bit value written through ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getNumTurns(ref System.UInt32 pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMaterialPolarizationDirection(ref Melmedex.Common.Interop.DSObjectTypes.DSMaterialPolarizationDirection pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setMaterialPolarizationDirection(Melmedex.Common.Interop.DSObjectTypes.DSMaterialPolarizationDirection newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getBoundingBox(ref double minmax);

        /// <summary>
        /// Takes no arguments, so its only visible effect is on native state. Compare
        /// UpdateDataAfterResume, which takes an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setDataAfterResume();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void hasCoordinateSystemSelection(ref SByte pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getStiffnessBehavior(ref Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setStiffnessBehavior(Melmedex.Common.Interop.DSObjectTypes.DSStiffnessBehavior newVal);

        /// <summary>
        /// The mass and the centroid and moment of inertia getters below each return one double
        /// through ref, so reading all seven values takes seven separate native calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMass(ref double dMass);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassCentroidX(ref double dMassCentroidX);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassCentroidY(ref double dMassCentroidY);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassCentroidZ(ref double dMassCentroidZ);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassMomentOfInertiaX(ref double dMassMomentOfInertiaX);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassMomentOfInertiaY(ref double dMassMomentOfInertiaY);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassMomentOfInertiaZ(ref double dMassMomentOfInertiaZ);

        /// <summary>
        /// The interface pointer is marshaled as IDispatch and handed back as a runtime callable
        /// wrapper. Typed access needs a cast to a ComImport interface, which runs QueryInterface,
        /// or late binding. Marshal.ReleaseComObject releases the wrapper without waiting for
        /// garbage collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getBeamSection([MarshalAs(UnmanagedType.IDispatch)] ref object ppIBeamSection);

        /// <summary>
        /// Despite the pp prefix, this parameter is passed by value. A managed object passed here
        /// must be exposable as IDispatch, and the runtime wraps a managed object in a COM callable
        /// wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void putBeamSection([MarshalAs(UnmanagedType.IDispatch)] object ppIBeamSection);

        /// <summary>
        /// The three angles come back through separate ref doubles in a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassMomentOfInertiaEulerAngleSequence(ref double pdThetaXYDegrees, ref double pdThetaYZDegrees, ref double pdThetaZXDegrees);

        /// <summary>
        /// This ID getter and the setter below use a lower-case uint, the same type as
        /// System.UInt32 elsewhere in this interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassMomentOfInertiaCoordinateSystemId(ref uint CSSystemID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setMassMomentOfInertiaCoordinateSystemId(uint CSSystemID);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getVolume(ref double dVolume);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getShellOffsetType(ref Melmedex.Common.Interop.DSObjectTypes.DSShellOffsetType shellOffsetType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setShellOffsetType(Melmedex.Common.Interop.DSObjectTypes.DSShellOffsetType shellOffsetType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getShellOffsetData([MarshalAs(UnmanagedType.BStr)] ref string bsType, ref double pdUserValue);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMaterialId(ref uint materialId);

        /// <summary>
        /// The result is marshaled as IUnknown and arrives as a plain object wrapper. Casting it to
        /// a ComImport interface runs QueryInterface and throws InvalidCastException if that
        /// interface is not supported.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object getEDAMaterial();

        /// <summary>
        /// The flag is returned directly as an sbyte, the retval form, rather than written through
        /// ref like isSuppressed. The setter below marks its argument In.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        System.SByte getUseReferenceTemperature();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setUseReferenceTemperature([System.Runtime.InteropServices.In] System.SByte bUseReferenceTemperature);

        /// <summary>
        /// The reference temperature is returned and set as a double, one native call each.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double getReferenceTemperature();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setReferenceTemperature([System.Runtime.InteropServices.In] double dReferenceTemperature);

        /// <summary>
        /// Unlike the sbyte flags, this answer comes back as a 32-bit int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        System.Int32 isInfluenceBody();

        /// <summary>
        /// Returns the mass directly for the given environment, while the three moment of inertia
        /// variants below take the same envId but write into ref doubles. Failures raise exceptions
        /// in both forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double getMassUsingEnvironment([System.Runtime.InteropServices.In] System.UInt32 envId);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassMomentOfInertiaXUsingEnvironment(uint envId, ref double dMassMomentOfInertiaX);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassMomentOfInertiaYUsingEnvironment(uint envId, ref double dMassMomentOfInertiaY);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getMassMomentOfInertiaZUsingEnvironment(uint envId, ref double dMassMomentOfInertiaZ);

        /// <summary>
        /// The enum crosses as its underlying integer. The managed enum's underlying type and
        /// values must match the native definition, or the wrong member is read.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getModelType(ref Melmedex.Common.Interop.DSObjectTypes.EPrototypeModelType pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setModelType(Melmedex.Common.Interop.DSObjectTypes.EPrototypeModelType newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getLinkTrussBehavior(ref Melmedex.Common.Interop.DSObjectTypes.EprototypeLinkBehavior pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setLinkTrussBehavior(Melmedex.Common.Interop.DSObjectTypes.EprototypeLinkBehavior newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getReferenceFrame(ref Melmedex.Common.Interop.DSObjectTypes.DSReferenceFrameType pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setReferenceFrame(Melmedex.Common.Interop.DSObjectTypes.DSReferenceFrameType newVal);

        /// <summary>
        /// The parameter name is the only difference from isGasket; both fill a single sbyte
        /// through ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isFlexible(ref System.SByte pbIsFlexibleOrGasket);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isGasket(ref System.SByte pbIsGasket);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isRigidOrBeam(ref System.SByte pbIsRigidOrBeam);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isGeneralAxisymmetric(ref System.SByte pbIsGeneralAxisymmetric);

        /// <summary>
        /// The cross-section description returns as one BSTR, converted to a managed string by the
        /// marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCrossSectionXML([MarshalAs(UnmanagedType.BStr)] ref string xmlText);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCellsAlongCircumference(ref System.UInt32 pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCellsThroughThickness(ref System.UInt32 pVal);

        /// <summary>
        /// The result is a signed 32-bit int written through ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetPhaseUserOrCalculated(ref System.Int32 piVal);

        /// <summary>
        /// Unlike setDataAfterResume, this takes an int argument marked In, so the value is sent
        /// and never written back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateDataAfterResume([In]System.Int32 iNewVal);

        /// <summary>
        /// The answer is written as a 32-bit int rather than an sbyte.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isPlanarXYZPlane(ref System.Int32 pVal);

        /// <summary>
        /// Although this is a setter, the three doubles go by ref, so the caller's variables are
        /// passed by address and any native write to them is visible after the call. It takes a
        /// topology ID where the getter takes an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setCrossSectionAlignData(System.UInt32 ulTopoId, ref double pdOrigin, ref double pdOrientDir, ref double pdBeamAxisDir);

        /// <summary>
        /// The transfer ID is read and written as a BSTR. The getter also sends the caller's
        /// current string in, because the parameter is ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getTransferId([MarshalAs(UnmanagedType.BStr)] ref string pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void putTransferId([MarshalAs(UnmanagedType.BStr)] string pVal);

        /// <summary>
        /// This mixes directions: bLayeredSolid is an output written through ref, while
        /// bIgnoreState is an input passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getIsComposite(ref System.SByte bLayeredSolid, System.SByte bIgnoreState);

        /// <summary>
        /// Marshaled as an interface pointer and wrapped as IBodyMesh. Because the parameter is
        /// ref, any non-null object the caller holds is also passed in before being replaced.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetBodyMeshFromPrototype([MarshalAs(UnmanagedType.Interface)] ref Melmedex.Common.Interop.VelmeLia.IBodyMesh ppiBody);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isRemainSuppressed(ref System.SByte pbRemainSuppressed);

        /// <summary>
        /// The source type is a plain signed int in both directions, with no enum to restrict
        /// values on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getSourceType(ref int pSourceType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void putSourceType(int sourceType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setSuppressedParameterized(System.SByte newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setUserStateChange(System.SByte newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getUserStateChange(ref System.SByte newVal);

        /// <summary>
        /// This takes an sbyte flag by value, the same encoding as setSuppressedState and
        /// setSuppressedParameterized.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void MakeSuppressed(System.SByte newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getFluidBodyCrossArea(ref double pVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getFluidDiscretization(ref int pVal);

        /// <summary>
        /// The visibility flag is passed as an sbyte by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void UpdateReferenceManagerVisibility(System.SByte bVisible);

        /// <summary>
        /// The condensed part ID and the stage ID below are each written into an unsigned 32-bit
        /// variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getCondensedPart(ref uint CPId);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getStage(ref uint StageId);

        /// <summary>
        /// The beam type enum is written through ref and must match the native enum's values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getBeamSolverCrossSectionType(ref Melmedex.Common.Interop.BeamEnums.eBeamType peType);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isConstructionBody(ref System.Int32 piVal);

        /// <summary>
        /// The gap is returned directly as a double, and the setter marks its argument In.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double getGasketInitialGap();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setGasketInitialGap([System.Runtime.InteropServices.In] double initialGap);

        /// <summary>
        /// Returns a 32-bit int directly instead of writing through ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        System.Int32 isSkippedBody();

        /// <summary>
        /// The enum is returned directly, marshaled as its underlying integer type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSObjectTypes.DSShellThermalVariation getShellThermalVariation();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setShellThermalVariation([System.Runtime.InteropServices.In] Melmedex.Common.Interop.DSObjectTypes.DSShellThermalVariation shellThermalVariation);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void getShellBodyDimension(ref Melmedex.Common.Interop.DSObjectTypes.DSShellBodyDimension eDimension);

        /// <summary>
        /// This call and migrateCrossSectionData take no arguments and return nothing; their
        /// effects show only through later getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void determineUserModelTypeChange();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void migrateCrossSectionData();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isAMBuildBody(ref System.Int32 piVal);

        /// <summary>
        /// The three fiber properties each use a direct double return for the getter and an In
        /// double for the setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double getFiberCrossSectionArea();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setFiberCrossSectionArea([System.Runtime.InteropServices.In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double getFiberSpacing();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setFiberSpacing([System.Runtime.InteropServices.In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double getFiberAngle();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setFiberAngle([System.Runtime.InteropServices.In] double newVal);

        /// <summary>
        /// Here the sbyte flag goes in by value and comes back as a direct sbyte return, rather
        /// than through a ref parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setHasImportedRigidStiffnessBehavior([System.Runtime.InteropServices.In] sbyte newVal);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        sbyte getHasImportedRigidStiffnessBehavior();

        /// <summary>
        /// The answer fills a single sbyte through ref.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IsSpotWeldGeneratedBody(ref System.SByte pbIsGeneratedBody);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void isExtraMeshBody(ref System.Int32 piVal);

        /// <summary>
        /// This and isMeshDependentBody return bool directly, marshaled as VARIANT_BOOL through the
        /// retval slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        System.Boolean IsPullGeneratedBody();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        System.Boolean isMeshDependentBody();

        /// <summary>
        /// The result is an sbyte written through ref, like isHidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void IsInActiveBody(ref System.SByte pVal);

        /// <summary>
        /// The ID is returned directly as an unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        uint getExtraMeshId();

        /// <summary>
        /// This is the last vtable slot. A new member must be added after it to keep every earlier
        /// slot in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void setExtraMeshId([System.Runtime.InteropServices.In] uint idVal);
    }
}
