/*
 * Gives managed code a view of a native COM interface for reading and changing an analysis
 * environment's settings: reference temperature, sequence step index, simulation, physics and
 * coupled-physics types, and many yes/no queries. The interface is IUnknown-based, so each call
 * goes through the native vtable in declaration order, and methods must not be reordered, inserted
 * or removed. Each void method stands for a native method that returns an HRESULT, and a failing
 * HRESULT surfaces as a COMException. Results come back through ref or out parameters.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    using System;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.idlDSLibrary;

    /// <summary>
    /// The GUID is the interface identifier requested when a COM object is cast to this interface;
    /// if the object does not expose it, the cast throws InvalidCastException.
    /// </summary>
    [ComImport, Guid("1fb270c4-ac0f-48b2-8649-6acbb70debbf"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSEnvironment
    {
        void getRefTemperature(ref double pTref);
        void setRefTemperature(double tref);
        /// <summary>
        /// Fills two values in one call, the state enum and a numeric error; both are ref, so C#
        /// requires callers to initialize them first.
        /// </summary>
        void getDefinedState(ref DSObjectTypes.eObjectState pVal, ref uint error);
        void getUseInertialRelief(ref bool pTref);
        void setUseInertialRelief(bool tref);
        void getSequenceSteps(ref uint pulVal);
        void getCurrentSequenceStepIndex(ref uint pulVal);
        void setCurrentSequenceStepIndex(uint ulNewVal);
        void getSimulationType(ref DSObjectTypes.DSSimulationType pSimType);
        void getSequenceType(ref DSObjectTypes.DSSimulationSequenceType pSeqType);
        void migrateFunctionForUpgradeDatabase();
        /// <summary>
        /// The caller creates and passes the list object, and with no return or out parameter the
        /// ids can only arrive by being added to it.
        /// </summary>
        void getLinkedSolutionSummaryIds([MarshalAs(UnmanagedType.Interface)] IDSListWrapper idlist);
        void getChildrenClsids([MarshalAs(UnmanagedType.Interface)] IDSListWrapper clsidChildren);
        /// <summary>
        /// The migrate flag is a one-byte sbyte rather than bool, so it crosses the boundary as a
        /// plain byte, not a VARIANT_BOOL.
        /// </summary>
        void commonChangeSimulationType(DSObjectTypes.DSSimulationType simType, sbyte bMigrate);
        void getPhysicsType(ref DSObjectTypes.DSPhysicsType pVal);
        void setPhysicsType(DSObjectTypes.DSPhysicsType newVal);
        void getAnalysisType(ref DSObjectTypes.DSSimulationType pVal);
        void setAnalysisType(DSObjectTypes.DSSimulationType newVal);
        /// <summary>
        /// This flag comes back as a four-byte int rather than bool, so it must be compared as a
        /// number.
        /// </summary>
        void getIsRigidDynamic(ref int bIsRigidDynamic);
        void getIsUpstreamTypeActiveInDA(DSObjectTypes.DSSimulationType SolCombType, ref int bIsUpstreamTypeActiveInDA);
        void getSolverTargetName([MarshalAs(UnmanagedType.BStr)] ref string bsSolverTargetName);
        void getCoupledPhysicsType(ref DSObjectTypes.DSCoupledPhysicsType pVal);
        void setCoupledPhysicsType(DSObjectTypes.DSCoupledPhysicsType newVal);
        /// <summary>
        /// This is the only member here that returns its result directly; the marshaler turns the
        /// native BSTR into a managed string and frees the native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string getSystemCaption();
        void setSystemCaption([MarshalAs(UnmanagedType.BStr), In] string bsSystemCaption);
        void setCleanResultsOnResumeFlag([In] bool newVal);
        /// <summary>
        /// Declared out rather than ref, so no value goes in and callers need not initialize the
        /// variable.
        /// </summary>
        void getCleanResultsOnResumeFlag([Out] out bool pVal);
        void IsMSupHarmonicBasedOnModalInitialCond(ref bool vbVal);
        void LoadDesignAssessmentXMLFile([MarshalAs(UnmanagedType.BStr), In] string fileName);
        void GetDAData([Out] out bool AllowDAData, [Out] out bool AllowCombination);
        void AddInitialConditionToEnvironmentForMigrate();
        void IsMSupTransientBasedOnModalInitialCond(ref bool vbVal);
        void IsPipeIdealizationCompatible(ref bool vbVal);
        void IsModalFollowonAnySpectrum(ref bool vbVal);
        void IsBucklingBasedOnNonlinearPrestress(ref bool vbVal);
        void getCoupledSystemToTopoOpt(ref uint uiCoupledEnvId);
        void UpdatePhysicsTypeOnMultiphysics();
        void AddPhysicsRegions();
        void getIsMultiphysics(ref bool vbVal);
        void setIsMultiphysics(bool vbVal);
        void getPhysicsTypeOfSelectedEntities([MarshalAs(UnmanagedType.IDispatch)] object pSelMgr, ref DSObjectTypes.DSPhysicsType pVal);
        void DoesAnalysisHaveBodiesWithoutPhysicsRegions(ref bool vbVal);
        void DoesAnalysisHaveBodiesWithMultiplePhysicsRegions(ref bool vbVal);
        void GetMaximumFluidDensity(ref double pVal);
        void GetProgramControlledMaxwellReferences([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSurfRefList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pInsideBodyRefList);
        void getHasMultipleRpms(ref bool vbVal);
        void setHasMultipleRpms(bool vbVal);
        void IsMSupHarmonic(ref bool vbVal);
        void AddCoupledPhysicsHeatingObjects();
        void IsMSUPEnvWithLoadsWhichCreatesLV(ref bool vbVal);
        void AreElementalResultsPresentInModalModeFile(uint idModalEnv, ref bool vbFlag);
        void getIsStructuralAcoustics(ref bool vbVal);
        void setIsStructuralAcoustics(bool vbVal);
        void HasNonCyclicLoading(ref bool vbHasNonCyclicLoad, ref bool vbHasNonCycSectorLoad, ref bool vbHasRegularLoad);
    }
}
