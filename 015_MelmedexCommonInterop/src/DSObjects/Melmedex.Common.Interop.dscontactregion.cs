/*
 * Declares the managed binding to a native COM contact-region object; calls go through the
 * interface pointer the runtime obtains by QueryInterface with the Guid below. Most members come
 * in get/set pairs: getters write through ref parameters, which must be initialised before the
 * call, and setters take values by value. As with any IUnknown-based ComImport interface, slots
 * are matched by declaration order, so new methods can only be appended at the end. Since
 * PreserveSig is not set, a failing HRESULT from any method surfaces as an exception.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.idlDSLibrary;

using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [Guid("78c30e0c-adc3-4bbf-bfbb-8ea6fd0e7062")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSContactRegion
    {
        void   defineRegion([In] Double dist);
        /// <summary>
        /// Only the three scalars are ref and written back. The two list wrappers are plain
        /// interface-pointer arguments, so the call cannot replace the caller's wrapper objects,
        /// and any results can only appear inside the objects supplied.
        /// </summary>
        void   getRegion([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSurfList1, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSurfList2, ref DSContactType conType, ref Double fricCoeff, ref Double dist);
        void   setAutomatic();
        void   setManual();
        /// <summary>
        /// Flags in this interface travel as a single signed byte through a ref pointer, unlike
        /// isScoping2DEdge, which uses Boolean. Callers read whatever byte value the native side
        /// writes.
        /// </summary>
        void   isAutomatic(ref SByte bIsAutomatic);
        void   isManual(ref SByte bIsManual);
        void   clearContactPairs();
        void   changeContactType([In] DSContactType newType, Double newCoeff);
        /// <summary>
        /// selMgr is marshaled as a bare IUnknown pointer, so the managed signature accepts any
        /// COM-visible object and leaves it to the native side to query for the interface it needs.
        /// </summary>
        void   setSourceGeometry([MarshalAs(UnmanagedType.IUnknown)] Object selMgr);
        void   setTargetGeometry([MarshalAs(UnmanagedType.IUnknown)] Object selMgr);
        void   getContactType(ref DSContactType conType, ref Double fricCoeff);
        void   setSuppressedState([In] SByte bIsSuppressed);
        void   isSuppressed(ref SByte pbIsSuppressed);
        void   getNormalStiffness(ref Double pNormalStiffness);
        /// <summary>
        /// The unit category type is written with its full namespace because that namespace is not
        /// among this file's using directives.
        /// </summary>
        void   getNormalStiffnessUnits(ref Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType unitCategory);
        void   getSymmetricContact(ref DSContactBehavior eSymmetricContact);
        void   getNormalStiffnessValueType(ref DSStiffnessValueType pVal);
        void   setNormalStiffnessValueType([In] DSStiffnessValueType val);
        void   getUserOffset(ref Double dUserOffset);
        void   setUserOffset([In] Double dUserOffset);
        void   getThermalConductance(ref Double dThermalConductance);
        void   setThermalConductance([In] Double dThermalConductance);
        void   getContactFormulation(ref DSContactFormulation eContactFormulation);
        void   setContactFormulation([In] DSContactFormulation eContactFormulation);
        void   getContactBeamBeamModel(ref DSContactBeamBeamModel eContactBeamBeamModel);
        void   setContactBeamBeamModel([In] DSContactBeamBeamModel eContactBeamBeamModel);
        void   getInitialEffect(ref DSContactInitialEffect eContactInitialEffect);
        void   setInitialEffect([In] DSContactInitialEffect eContactInitialEffect);
        void   getUseAutoThermalConductance(ref SByte bIsAutomatic);
        void   setUseAutoThermalConductance([In] SByte bIsAutomatic);
        void   getPinballType(ref DSContactPinballType pVal);
        void   getPinballFactor(ref Double pVal);
        void   getPinballRadius(ref Double pVal);
        void   getPinballValueForGraphics(ref Double pVal);
        void   getExpandEdgesAsFaces(ref SByte bVal);
        void   setExpandEdgesAsFaces([In] SByte bVal);
        void   getSearchDirection(ref DSContactSearchDirection pVal);
        void   migrateFunctionForUpgradeDatabase();
        void   isProtoUsed([In] UInt32 protoId, ref SByte pbProtoIsUsed);
        /// <summary>
        /// Topology and part lists come in pairs for the two sides, each as an interface pointer
        /// the caller provides. As with getRegion, the wrappers themselves are never replaced by
        /// the call.
        /// </summary>
        void   getRegionTopos([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pTopoList1, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pPartList1, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pTopoList2, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pPartList2);
        void   getUpdateContactStiffness(ref DSUpdateContactStiffness eUpdateContactStiffness);
        void   getPenetrationTolerance(ref Double pVal);
        void   getUseAutoPenetrationTolerance(ref DSContactPenetrationToleranceType ePenetrationToleranceType);
        void   getTrimContact(ref DSContactTrimContactType eTrimContactType);
        /// <summary>
        /// Grouping type is exchanged as a raw Int32 here and in getContactGroupingType rather than
        /// as an enum, so nothing on the managed side limits the values passed or returned.
        /// </summary>
        void   setContactGroupingType([In] Int32 eVal);
        void   IsGroupedContact(ref SByte bIsGroupedContact);
        void   getGeometryDefineBy(ref DSGeometryDefineByType pDefineBy);
        void   getAutoContactDistance(ref Double pVal);
        void   getElectricConductance(ref Double dElectricConductance);
        void   setElectricConductance([In] Double dElectricConductance);
        void   getUseAutoElectricConductance(ref SByte bIsAutomatic);
        void   setUseAutoElectricConductance([In] SByte bIsAutomatic);
        void   getContactShellFaceEnum(ref DSShellFaceEnum pShellFace);
        void   setContactShellFaceEnum([In] DSShellFaceEnum shellFace);
        void   getTargetShellFaceEnum(ref DSShellFaceEnum pShellFace);
        void   setTargetShellFaceEnum([In] DSShellFaceEnum shellFace);
        void   getConstraintType(ref DSContactConstraintType pVal);
        void   getContactGroupingType(ref Int32 eVal);
        void   hasVirtualCells(ref SByte bHasVirtualCells);
        void   getThermalConductanceUnits(ref Melmedex.Common.Interop.WBUnitTypes.WBUnitCategoryType unitCategory);
        /// <summary>
        /// With BStr marshaling on an [In] string, the marshaler allocates a BSTR copy for the call
        /// and frees it afterwards, so the native side cannot rely on the pointer after returning.
        /// </summary>
        void   ChangeTypeForSolverTarget([In, MarshalAs(UnmanagedType.BStr)] String bsSolverTargetName, [In] DSContactType newType);
        void   getSourceGeometryMask(ref UInt32 puiSourceGeometryMask);
        void   getTargetGeometryMask(ref UInt32 puiTargetGeometryMask);
        void   getDampingFactor(ref Double dDampingFactor);
        void   getDetectionMethod(ref DSContactDetectionPoint eDetectionMethod);
        void   getElasticSlipTolerance(ref Double pVal);
        void   getUseAutoElasticSlipTolerance(ref DSContactElasticSlipToleranceType eElasticSlipToleranceType);
        void   getShellThicknessEffect(ref SByte blShellThicknessEffect);
        void   setShellThicknessEffect([In] SByte blShellThicknessEffect);
        void   getTrimTolerance(ref Double pVal);
        void   getPenetrationToleranceFactor(ref Double pVal);
        void   getElasticSlipToleranceFactor(ref Double pVal);
        void   getContactCorrection(ref DSContactCorrection pVal);
        void   getBoltDiameter(ref Double pVal);
        void   getBoltPitch(ref Double pVal);
        void   getBoltAngle(ref Double pVal);
        void   getBoltThreadType(ref DSContactBoltThreadType pVal);
        void   getBoltThreadHand(ref DSContactBoltThreadHand pVal);
        void   getMelteMexrientation(ref DSMelteMexrientation pVal);
        void   getTargetCorrection(ref DSTargetCorrection pVal);
        void   getTargetOrientation(ref DSTargetOrientation pVal);
        /// <summary>
        /// Each endpoint array is marshaled as a pointer to a C-style array sized at three doubles
        /// by SizeConst. which_side is a by-value selector placed between the two arrays and
        /// numpoints is a ref Int32, so argument order must match the native slot exactly.
        /// </summary>
        void   getProgramControlledCorrectionPoints([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] Double[] endpoint1, [In] Int32 which_side, [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] Double[] endpoint2, ref Int32 numpoints);
        void   getBeamRadius(ref Double pVal);
        void   getBeamMaterialId(ref UInt32 materialId);
        /// <summary>
        /// As a ref BStr, the current string is sent as a BSTR and whatever BSTR comes back is
        /// converted into a new managed string assigned to the caller's variable.
        /// </summary>
        void   getBeamMaterialName([MarshalAs(UnmanagedType.BStr)] ref String pMaterialName);
        void   setBeamMaterialById([In] UInt32 iVal);
        /// <summary>
        /// Point references are exchanged as UInt32 identifiers, read through ref and written by
        /// value, for the contact and target sides alike.
        /// </summary>
        void   getContactCenterPoint(ref UInt32 pVal);
        void   getContactStartingPoint(ref UInt32 pVal);
        void   getContactEndingPoint(ref UInt32 pVal);
        void   getTargetCenterPoint(ref UInt32 pVal);
        void   getTargetStartingPoint(ref UInt32 pVal);
        void   getTargetEndingPoint(ref UInt32 pVal);
        void   setContactCenterPoint([In] UInt32 newVal);
        void   setContactStartingPoint([In] UInt32 newVal);
        void   setContactEndingPoint([In] UInt32 newVal);
        void   setTargetCenterPoint([In] UInt32 newVal);
        void   setTargetStartingPoint([In] UInt32 newVal);
        void   setTargetEndingPoint([In] UInt32 newVal);
        void   getRBDContactDetection(ref DSRBDContactDetection eRBDContactDetection);
        void   setRBDContactDetection([In] DSRBDContactDetection eRBDContactDetection);
        void   setContactConstraintTypeUponResume();
        void   getSmallSliding(ref DSContactSmallSliding pVal);
        void   setSmallSliding([In] DSContactSmallSliding val);
        void   getCreateDuplicatePairForAutoAssymmetric(ref SByte pbCreateDuplicate);
        void   setCreateDuplicatePairForAutoAssymmetric([In] SByte bCreateDuplicate);
        void   getBeamBeamDetection(ref DSBeamBeamDetection eBeamBeamDetection);
        void   setBeamBeamDetection([In] DSBeamBeamDetection eBeamBeamDetection);
        void   getPressureAtZeroPenetrationValue(ref Double pVal);
        void   setPressureAtZeroPenetrationValue([In] Double newVal);
        void   getInitialClearanceValue(ref Double pVal);
        void   setInitialClearanceValue([In] Double newVal);
        /// <summary>
        /// Unlike the SByte flags elsewhere, this result is a Boolean, which COM interop marshals
        /// as a two-byte VARIANT_BOOL by default. subset is a by-value Int32 selector.
        /// </summary>
        void   isScoping2DEdge([In] Int32 subset, ref Boolean vbIs2DEdge);
        void   getElectricChargeCapacitance(ref Double dElectricChargeCapacitance);
        void   setElectricChargeCapacitance([In] Double dElectricChargeCapacitance);
        void   getUseAutoElectricChargeCapacitance(ref SByte bIsAutomatic);
        void   setUseAutoElectricChargeCapacitance([In] SByte bIsAutomatic);
        void   getEdgeContactType(ref DSEdgeContactType eEdgeContactType);
        void   setEdgeContactType([In] DSEdgeContactType eEdgeContactType);
        /// <summary>
        /// Both shared-reference checks take an id by value and report the answer in a one-byte
        /// flag. The shared proto id getters that follow return UInt32 ids through ref.
        /// </summary>
        void   isSourceSharedRef([In] UInt32 iRefId, ref SByte pbIsSharedRef);
        void   isTargetSharedRef([In] UInt32 iRefId, ref SByte pbIsSharedRef);
        void   getSharedSourceProtoId(ref UInt32 protoId);
        void   getSharedTargetProtoId(ref UInt32 protoId);
    }
}
