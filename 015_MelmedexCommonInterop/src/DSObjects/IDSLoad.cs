/*
 * Declares the managed view of a native COM load object, reached through IUnknown and identified
 * by its GUID, so managed code can read and change a load's suppression, definition mode,
 * selections by numeric ID, geometry, variation data and many scalar parameters. Because the
 * interface is IUnknown-based, the runtime calls each method by its vtable slot in declaration
 * order, so members must stay in the native order: adding, removing or reordering one shifts every
 * later slot. None of the members use PreserveSig, so each one maps to a native call that returns
 * an HRESULT, and a failure code is raised as an exception. Most getters return values through ref
 * parameters, so callers must initialize the variable before the call.
 */
using System;
using System.Runtime.InteropServices;


namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// COM interface of a load object.
    /// </summary>
    [ComImport]
    [Guid("f9ceb9fa-47f2-4db2-ae9c-51bed9f15e20")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSLoad
    {
        /// <summary>
        /// The uint return is marshaled from the native method's final out parameter, not from its
        /// HRESULT.
        /// </summary>
        uint getType();
        
        /// <summary>
        /// Flags here are sbyte, a one-byte type, while later members such as isSupport use bool;
        /// each type must match the native width, so swapping one for the other changes what is
        /// marshaled.
        /// </summary>
        void setSuppressedState(sbyte bIsSuppressed);
        
        void isSuppressed(ref sbyte pbIsSuppressed);
        
        void getDefineBy(ref DSObjectTypes.DefineByType pDefineBy);
        
        void setDefineBy(DSObjectTypes.DefineByType defineBy);
        
        /// <summary>
        /// Returns both the object state and an error code in one call; the caller must initialize
        /// both ref variables.
        /// </summary>
        void getDefinedState(ref DSObjectTypes.eObjectState pVal, ref uint error);
        
        void getPhaseAngle(ref double pPhaseAngle);
        
        void setPhaseAngle(double phaseAngle);
        
        uint getReactionType();
        
        void getBoltLoadDefineBy(ref DSObjectTypes.DSBoltLoadDefineByType pDefineBy);
        
        void setBoltLoadDefineBy(DSObjectTypes.DSBoltLoadDefineByType defineBy);
        
        /// <summary>
        /// Selections such as coordinate system, component, remote point and body are exchanged as
        /// numeric IDs, not as object references.
        /// </summary>
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);
        
        void setCoordinateSystemSelection(uint CSSystemSelectionID);
        
        void getComponentSelection(ref uint ComponentSelectionID);
        
        void setComponentSelection(uint ComponentSelectionID);
        
        void updateLoadBasedOnComponent();
        
        /// <summary>
        /// The array must hold at least three doubles (SizeConst = 3); it is declared without an
        /// [Out] attribute, unlike the arrays of getPathStartEndLoc.
        /// </summary>
        void getLocInUserUnits(
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location);
        
        
        void getRotationComponents(
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] rotation);
        
        void getVectorMask(ref uint ulMask);

        void getBehavior(ref DSObjectTypes.DSLoadBehavior pBehavior);
        
        void getNumSequenceEntries(ref uint pulVal);
        
        void getSimulationType(ref DSObjectTypes.DSSimulationType pSimType);
        
        void getSequenceType(ref DSObjectTypes.DSSimulationSequenceType pSeqType);
        
        void getGeometryType(ref Int32 geomType);

        void getVariationType(ref DSObjectTypes.kLoadVariationType pVal);
        
        void setVariationType(DSObjectTypes.kLoadVariationType pVal);
        
        /// <summary>
        /// The object crosses as an IDispatch pointer, so it must be a COM object exposing
        /// IDispatch; passing it by ref lets the native side return a different object.
        /// </summary>
        void getVariationData(
            [MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
        
        void setVariationData([MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        void isSupport(ref bool pFlag);
        
        void isThermalLoad(ref bool pFlag);

        void isEmagLoad(ref bool pFlag);

        void getTemperatureLoadType(ref DSObjectTypes.kLoadVariationType pVal);
        
        void setTemperatureLoadType(DSObjectTypes.kLoadVariationType pVal);
        
        void getTemperatureLoadData(
            [MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
        
        void setTemperatureLoadData([MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// The string is marshaled as a BSTR, and passing it by ref lets the native side hand back
        /// a new string.
        /// </summary>
        void getStringIDForType(
            [MarshalAs(UnmanagedType.BStr)] ref string bsTypeStr);
        
        void getShellFaceEnum(ref DSObjectTypes.DSShellFaceEnum pShellFace);
        
        void setShellFaceEnum(DSObjectTypes.DSShellFaceEnum shellFace);
        
        /// <summary>
        /// Returns three rotation values in the three-element array, plus the unit label as a BSTR.
        /// </summary>
        void getRotationComponentsInUserUnits(
            [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] rotation, [MarshalAs(UnmanagedType.BStr)] ref string unitStr);
        
        /// <summary>
        /// Reports the scoping kind and the number of scoped items together.
        /// </summary>
        void getScopedType(
            ref DSObjectTypes.DSScopingType type, ref Int32 iNumItemsScoped);
        
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC);
        
        void updateBasedOnCADSystem(int iOldSystem, int iNewSystem);
        
        void getBodyAssignedTo(ref uint BodyAssignedToID);
        
        void setBodyAssignedTo(uint BodyAssignedToID);
        
        void getTheMagnitudeAtCurrentTime(ref double magValue);
        
        void getRemotePointSelection(ref uint pRemotePointSelectionID);
        
        void setRemotePointSelection(uint remotePointSelectionID);

        void isElectricLoad(ref bool pFlag);

        void getHydrostaticPressureInternalCSSelection(ref uint CSID);

        void setHydrostaticPressureInternalCSSelection(uint CSID);

        void migrateDataToRemotePoint();

        void getLoadPinballSize(ref double pVal);

        void updateAfterResume();

        /// <summary>
        /// Uses out parameters, so callers need not initialize x, y and z, unlike the ref-based
        /// getters.
        /// </summary>
        void getLocation(
            [Out]out double x, [Out]out double y, [Out]out double z);

        void getMaterialImpedance(ref double pVal);

        void getReferenceVelocity(ref double pVal);

        void getReferencePressure(ref double pVal);

        void createDefaultRemotePoint();

        void migrateSuppressionToRemotePoint();

        void useInternalNodes(ref bool pFlag);

        /// <summary>
        /// Both arrays carry [Out] with SizeConst = 3, so each must be a three-element buffer whose
        /// contents are marshaled back to the caller.
        /// </summary>
        void getPathStartEndLoc(                [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dStartLoc,
            [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dEndLoc);

        void getPathStartNode(                [Out]out Int32 iStartNode,
            [Out]out Int32 iDirectionNode);

        void fixLoadScopingInReferenceMgr();

        void getLocationInLocalCoordinatesAndCADUnits(                [Out]out double x,
            [Out]out double y,
            [Out]out double z);

        void getFEFlagValue(ref Int32 iVal);

        /// <summary>
        /// Mixes a ref scalar for the radius with a three-element [Out] array for the hit point.
        /// </summary>
        void getRotatingRadiusAndHitPoint(                ref double dRotatingRadius,
            [Out][MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] dHitPointLoc);

        /// <summary>
        /// The list wrapper is passed in as a COM interface pointer, and the caller supplies the
        /// list instance.
        /// </summary>
        void getBodyScopingProtos(
            [MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPrototypeList);

        void getUseAutoNormalStiffness(ref sbyte bIsAutomatic);

        void getUpdateContactStiffness(ref DSObjectTypes.DSUpdateContactStiffness eUpdateContactStiffness);

        void getNormalStiffness(ref double pNormalStiffness);

        void isTabular(ref sbyte pFlag);

        void getFollowerLoad(ref bool pVal);

        void setFollowerLoad(bool pVal);

        void getPrimaryCoordinateSysIDForXYZ(ref uint CSSystemSelectionID);

        /// <summary>
        /// Takes two coordinate system IDs in one call.
        /// </summary>
        void setCSForMigratePre15(uint CS1, uint CS2);

        void isTabularAndSpatiallyVarying(ref sbyte pFlag);

        /// <summary>
        /// The first sbyte is an input flag and the second is returned by ref.
        /// </summary>
        void upgradeLoadForComplexDefinition(sbyte migratePhaseAngleParameters, ref sbyte bFireMessage);

        void isBaseExcitation(ref sbyte pbIsBaseExcitation);

        void isAbsoluteResult(ref sbyte pbIsAbsoluteResult);

        void getBoundaryConditionSelection(ref int BCSelectionID);

        void setBoundaryConditionSelection(int BCSelectionID);

        void getBaseExcitationDirection(ref DSObjectTypes.NormalOrientationType pVal);

        void getIsSpringBC(ref sbyte pbIsSpringBC);

        void getSpringReferenceNodeID(ref int piSpringReferenceNodeID);

        void getAppliedBy(ref DSObjectTypes.LoadAppliedByType pVal);

        void setAppliedBy(DSObjectTypes.LoadAppliedByType pVal);

        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT, so newVal must be a value the
        /// runtime can convert to one.
        /// </summary>
        void updateMagnitudeOfAcousticMassSource([MarshalAs(UnmanagedType.Struct)] object newVal, sbyte pIsScopingChanged);

        void getMaximumIncidentAngle(ref double pPhaseAngle);

        void setMaximumIncidentAngle(double phaseAngle);

        void getPressureAmplitudeOfIncidentWave(ref double pVal);

        void getVelocityAmplitudeOfIncidentWave(ref double pVal);

        void getAnglePhi(ref double pVal);

        void getAngleTheta(ref double pVal);

        void getRadiusOfReferenceSphere(ref double pVal);

        void getReferencePowerSpectralDensity(ref double pVal);

        void getFluidDensity(ref double pVal);

        void getRadiusOfPulsatingSphere(ref double pVal);

        void getDipoleLength(ref double pVal);

        void getXComponentOfUnitDipoleVector(ref double pVal);

        void getYComponentOfUnitDipoleVector(ref double pVal);

        void getZComponentOfUnitDipoleVector(ref double pVal);

        void getWidth(ref double pVal);

        void getHeight(ref double pVal);

        void getRadius(ref double pVal);

        void getInnerRadius(ref double pVal);

        void getOuterRadius(ref double pVal);

        void getLimitBCMin(ref double pVal);

        void getLimitBCMax(ref double pVal);

        void getLimitBCMinX(ref double pVal);

        void getLimitBCMaxX(ref double pVal);

        void getLimitBCMinY(ref double pVal);

        void getLimitBCMaxY(ref double pVal);

        void getLimitBCMinZ(ref double pVal);

        void getLimitBCMaxZ(ref double pVal);

        void getIsValidForFollowerLoad(ref bool pVal);

        void getAllowLoadDataSendByConstant(ref bool pVal);

        void updateAnsBCForConstantLoad();

        void getLoadingApplicationType(ref DSObjectTypes.DSLoadingApplicationType pDSLoadingApplicationType);

        void getRpmVarying(ref bool pVal);

        void getRpmSelection(ref double pVal);

        void renumberInternalRemotePointIdBasedOnMaxNodeId();

        /// <summary>
        /// This is also a three-element array without [Out], like getLocInUserUnits.
        /// </summary>
        void getCentroidFromScoping(
        [MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] location);

        void isElectricChargeLoad(ref bool pFlag);

        void getLoadedAreaType(ref DSObjectTypes.DSLoadedAreaType pVal);

        void setLoadedAreaType(DSObjectTypes.DSLoadedAreaType pVal);

        void getFromSystemCoupling(ref bool pVal);

        void getVoltageCouplingCondition(ref uint ComponentSelectionID);

        void setVoltageCouplingCondition(uint ComponentSelectionID);

        void getCyclicNumberOfSectorsFromMesh(ref int pVal);

        /// <summary>
        /// Takes the reference ID by value and returns the answer through the ref sbyte.
        /// </summary>
        void isSharedRef(uint iRefId, ref sbyte pbIsSharedRef);

        void getSharedRefProtoId(ref uint protoId);
    }
}
