/*
 * Declares the managed view of a native COM load object. .NET code can read and change its
 * suppression, definition mode, time and variation data, scoping, coordinate systems, remote
 * points and contact stiffness through it, and can trigger its in-place data migrations. Every
 * call goes through the runtime's COM interop layer to the native object, and the managed side
 * holds no state of its own. Most getters fill ref or out parameters, while getType and
 * getReactionType return their value directly. Each get and set pair uses identical parameter
 * types.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSObjectTypes;


    /// <summary>
    /// ComImport with InterfaceIsIUnknown binds this interface to the native object by the GUID and
    /// by declaration order. Each method takes the next vtable slot after the three IUnknown slots,
    /// so inserting, removing or reordering members, even within a get and set pair, makes calls
    /// land on the wrong native function. No member uses PreserveSig, so each native call returns
    /// an HRESULT that the runtime turns into an exception on failure.
    /// </summary>
    [Guid("f9ceb9fa-47f2-4db2-ae9c-51bed9f15e20"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSLoad
    {
        /// <summary>
        /// The uint result is the native method's final out parameter, which the runtime returns as
        /// the method's value. Callers get no HRESULT to inspect.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint getType();
        /// <summary>
        /// Suppression is passed as a raw one-byte integer, not a bool, so any mapping to true or
        /// false is up to the caller. Changing the parameter type would change how the runtime
        /// marshals it to the native signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setSuppressedState([In] sbyte bIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSuppressed(ref sbyte pbIsSuppressed);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDefineBy(ref DefineByType pDefineBy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setDefineBy([In] DefineByType defineBy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getDefinedState(ref eObjectState pVal, ref uint error);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTimeType(ref DSTimeType pTimeType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setTimeType([In] DSTimeType timeType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getPhaseAngle(ref double pPhaseAngle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setPhaseAngle([In] double phaseAngle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        uint getReactionType();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBoltLoadDefineBy(ref DSBoltLoadDefineByType pDefineBy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setBoltLoadDefineBy([In] DSBoltLoadDefineByType defineBy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getCoordinateSystemSelection(ref uint CSSystemSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setCoordinateSystemSelection([In] uint CSSystemSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getComponentSelection(ref uint ComponentSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setComponentSelection([In] uint ComponentSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void updateLoadBasedOnComponent();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getLocInUserUnits([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] location);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getRotationComponents([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] rotation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getVectorMask(ref uint ulMask);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBehavior(ref DSLoadBehavior pBehavior);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNumSequenceEntries(ref uint pulVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSimulationType(ref DSSimulationType pSimType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSequenceType(ref DSSimulationSequenceType pSeqType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getGeometryType(ref int geomType);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getVariationType(ref kLoadVariationType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setVariationType([In] kLoadVariationType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getVariationData([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setVariationData([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isSupport(ref bool pFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isThermalLoad(ref bool pFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isEmagLoad(ref bool pFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTemperatureLoadType(ref kLoadVariationType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setTemperatureLoadType([In] kLoadVariationType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTemperatureLoadData([MarshalAs(UnmanagedType.IDispatch)] ref object pDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setTemperatureLoadData([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getStringIDForType([MarshalAs(UnmanagedType.BStr)] ref string bsTypeStr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getShellFaceEnum(ref DSShellFaceEnum pShellFace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setShellFaceEnum([In] DSShellFaceEnum shellFace);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getRotationComponentsInUserUnits([MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] rotation, [MarshalAs(UnmanagedType.BStr)] ref string unitStr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getScopedType(ref DSScopingType type, ref int iNumItemsScoped);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateDataToAnsBC();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void convertLegacyDataToRamped();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void convertDataForLegacySingleStepBoltLoad();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void updateBasedOnCADSystem([In] int iOldSystem, [In] int iNewSystem);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBodyAssignedTo(ref uint BodyAssignedToID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setBodyAssignedTo([In] uint BodyAssignedToID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getTheMagnitudeAtCurrentTime(ref double magValue);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getRemotePointSelection(ref uint pRemotePointSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setRemotePointSelection([In] uint remotePointSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isElectricLoad(ref bool pFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getHydrostaticPressureInternalCSSelection(ref uint CSID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setHydrostaticPressureInternalCSSelection([In] uint CSID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateDataToRemotePoint();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateHydrostaticPressure();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getLoadPinballSize(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void updateAfterResume();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getLocation(out double x, out double y, out double z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getMaterialImpedance(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getReferenceVelocity(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getReferencePressure(ref double pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void createDefaultRemotePoint();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void migrateSuppressionToRemotePoint();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void useInternalNodes(ref bool pFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getPathStartEndLoc([Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dStartLoc, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dEndLoc);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getPathStartNode(out int iStartNode, out int iDirectionNode);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void fixLoadScopingInReferenceMgr();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getLocationInLocalCoordinatesAndCADUnits(out double x, out double y, out double z);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getFEFlagValue(ref int iVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getRotatingRadiusAndHitPoint(ref double dRotatingRadius, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] dHitPointLoc);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBodyScopingProtos([In, MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pPrototypeList);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getUseAutoNormalStiffness(ref sbyte bIsAutomatic);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getUpdateContactStiffness(ref DSUpdateContactStiffness eUpdateContactStiffness);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getNormalStiffness(ref double pNormalStiffness);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isTabular(ref sbyte pFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getFollowerLoad(ref bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setFollowerLoad([In] bool pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getPrimaryCoordinateSysIDForXYZ(ref uint CSSystemSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setCSForMigratePre15([In] uint CS1, [In] uint CS2);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isTabularAndSpatiallyVarying(ref sbyte pFlag);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void upgradeLoadForComplexDefinition([In] sbyte migratePhaseAngleParameters, ref sbyte bFireMessage);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isBaseExcitation(ref sbyte pbIsBaseExcitation);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void isAbsoluteResult(ref sbyte pbIsAbsoluteResult);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBoundaryConditionSelection(ref int BCSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setBoundaryConditionSelection([In] int BCSelectionID);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getBaseExcitationDirection(ref NormalOrientationType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getIsSpringBC(ref sbyte pbIsSpringBC);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getSpringReferenceNodeID(ref int piSpringReferenceNodeID);
        
        /// <summary>
        /// New members belong after this last pair, at the end of the interface, so that every
        /// earlier vtable slot keeps its position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void getAppliedBy(ref LoadAppliedByType pVal);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void setAppliedBy([In] LoadAppliedByType pVal);
    }
}
