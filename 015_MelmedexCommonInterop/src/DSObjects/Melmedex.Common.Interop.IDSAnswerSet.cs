/*
 * Declares a COM interface through which managed code reads and changes the settings and state of
 * a native answer-set object and asks it to build result objects. The interface is imported and
 * derives from IUnknown only, so each member maps to a native vtable slot in declaration order.
 * Most getters hand back their value through a ref parameter instead of a return value: the caller
 * declares a local, passes it by ref and reads it after the call. PreserveSig is not set on any
 * member, so a failing HRESULT from any call is raised as an exception instead of being returned.
 */
namespace Melmedex.Common.Interop.DSObjects
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Melmedex.Common.Interop.AnsCoreObjects;
  using Melmedex.Common.Interop.DSObjects;
  using Melmedex.Common.Interop.DSObjectTypes;
  using Melmedex.Common.Interop.idlDSLibrary;
  
  /// <summary>
  /// The GUID has to match the native interface's IID, or casting a COM object to this interface
  /// fails when QueryInterface rejects it. Calls are dispatched by slot position, not by name, so
  /// moving, removing or inserting a member sends every later call to the wrong native method.
  /// </summary>
  [Guid("49449F86-B130-4C6C-8CF3-AA73D5BF665D")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport()]
  public interface IDSAnswerSet
  {
    
    /// <summary>
    /// InternalCall together with ComImport means the runtime supplies the call stub. Because the
    /// parameter is ref and not out, C# requires the caller's double to be assigned before the
    /// call; the callee's write then replaces it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getAssemWeight(ref double pdWeight);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setMaxRefineLoops(int iNum);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMaxRefineLoops(ref int piNum);
    
    /// <summary>
    /// Flags in this interface travel as sbyte, not bool, so no conversion to bool happens and the
    /// caller has to test the raw value itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSaveMelmedexDB(ref sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void putSaveMelmedexDB(sbyte newVal);
    
    /// <summary>
    /// The BStr attribute marshals the string as a BSTR in both directions, so the BSTR the callee
    /// leaves behind is converted back into a managed string on return.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSaveMelmedexDBFileName([MarshalAs(UnmanagedType.BStr)] ref string ps);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSaveMelmedexDBFileName([MarshalAs(UnmanagedType.BStr)] string s);
    
    /// <summary>
    /// Both objects cross as IDispatch, so piSelectMgr must be a COM-visible object that exposes
    /// IDispatch; the caller reads ppVal after the call to get whatever object the callee wrote
    /// back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddResult([MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, uint resType, [MarshalAs(UnmanagedType.IDispatch)] ref object ppVal);
    
    /// <summary>
    /// State and error code come back together from one call, so the caller must pass both locals
    /// even when it needs only one.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getDefinedState(ref eObjectState pVal, ref uint error);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSolverType(ref DSSolverType pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSolverType(DSSolverType newVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUseLargeDeformation(ref sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseLargeDeformation(sbyte newVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUseWeakSprings(ref DSWeakSpringsType pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseWeakSprings(DSWeakSpringsType newVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSolverMessage([MarshalAs(UnmanagedType.BStr)] string s, int iFeedBackCode);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSolutionState(ref eObjectState pVal, ref uint error);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUseAutoTimeStepping(ref DSAutoTimeSteppingType pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getInitialSteps(ref uint pulVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMaximumSteps(ref uint pulVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMinimumSteps(ref uint pulVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNumberOfSteps(ref uint pulVal);
    
    /// <summary>
    /// This getter takes ref bool instead of the sbyte used by the flags above. In COM calls, the
    /// default marshaling treats bool as a VARIANT_BOOL.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getHasSolverErrors(ref bool pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getReturnIncompleteSolution(ref DSIncompleteSolutionType pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getRefinementDepth(ref int piNum);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSolveInductance(ref sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNumberOfProcessesToUse(ref int iVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCalculateStress(ref sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setCalculateStress(sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCalculateStrain(ref sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setCalculateStrain(sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCalculateContact(ref sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setCalculateContact(sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCalculateError(ref sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setCalculateError(sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCalculateThermalFlux(ref sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setCalculateThermalFlux(sbyte pVal);
    
    /// <summary>
    /// The five list wrappers are passed by value, not by ref. The caller therefore creates each
    /// one beforehand, and the callee can return data only by changing those objects.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSolutionSequenceTable([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSeqAutoTimeSteppingList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSeqInitialStepsList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSeqMinimumStepsList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSeqMaximumStepsList, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pSeqNumberOfStepsList);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTransientEndTime(ref double pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getNonLinearFormulation(ref DSNonlinearFormulationType pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getReformulationTolerance(ref double pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTimeStepDefineby(ref DSTimeStepDefineByType pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getInitialTimeStep(ref double pulVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMaximumTimeStep(ref double pulVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMinimumTimeStep(ref double pulVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTimeStep(ref double pulVal);
    
    /// <summary>
    /// This member returns its value directly. With PreserveSig off, the managed return value maps
    /// to the native method's final out parameter, and the runtime checks the HRESULT itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    DSSpringsStiffnessType getUseWeakSpringsStiffness();
    
    /// <summary>
    /// For a by-value enum, [In] only restates the default direction and changes nothing in
    /// marshaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseWeakSpringsStiffness([In()] DSSpringsStiffnessType newVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    double getUseWeakSpringsFactor();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseWeakSpringsFactor([In()] double newVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    double getUseWeakSpringsValue();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseWeakSpringsValue([In()] double newVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSimulationType(ref DSSimulationType pSimType);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSequenceType(ref DSSimulationSequenceType pSeqType);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void get90ResumedState(ref eObjectState pObjectState);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getUseMemorySettings(ref DSMemorySettingsType pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseMemorySettings(DSMemorySettingsType newVal);
    
    /// <summary>
    /// This uses the same direct-return form as the stiffness getter, here with an int.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    int getUseMemorySettingsManualWSValue();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseMemorySettingsManualWSValue([In()] int iVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    int getUseMemorySettingsManualDBValue();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setUseMemorySettingsManualDBValue([In()] int iVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getDistributedSolve(ref sbyte pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setResultIntelligentName(uint idResult, uint resType);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSelectionControlType(ref DSConvergenceControlType pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSelectionControlType(DSConvergenceControlType newVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSelectionEnergyBased(ref double dVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSelectionEnergyBased(double val);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSelectionErrorBased(ref double dVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSelectionErrorBased(double val);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsEnvironmentLinked(ref bool pVal);
    
    /// <summary>
    /// Only the address of modeValues reaches native code. To pass several values, a caller passes
    /// a reference to the first element of a uint array (ref arr[0]); the array is contiguous and
    /// stays pinned for the call, and the count is sent separately in iNumModes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateDeformationForFrequencyModes(int iNumModes, ref uint modeValues);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void IsRunningPostWhileSolving(ref bool pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CanRunSolveUsingSolutionManager(ref bool pVal);
    
    /// <summary>
    /// Again a direct return, so the bool is the native retval and a failing HRESULT still becomes
    /// an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool HasAnyResultObjects();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    uint GetResultIdByIndex([In()] int iVal);
    
    /// <summary>
    /// Both buffers are given by the address of their first element and share the single count
    /// iNumModes.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateDeformationForFrequencyModesCyclic(int iNumModes, ref uint modeValues, ref uint harmonicIndexValues);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateResultForFrequencyModesCyclic(int iNumModes, uint resId, ref uint modeValues, ref uint harmonicIndexValues);
    
    /// <summary>
    /// Set numbers and time values follow the same first-element convention and share iNumTimes. If
    /// the native side reads iNumTimes entries from each address, both arrays need at least that
    /// many elements.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateTotalDeformationForResultSet(int iNumTimes, ref uint setNumbers, ref double timeValues);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateTemperatureForResultSet(int iNumTimes, ref uint setNumbers, ref double timeValues);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateEqvStrainForResultSet(int iNumTimes, ref uint setNumbers, ref double timeValues);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateEqvStressForResultSet(int iNumTimes, ref uint setNumbers, ref double timeValues);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getLinkedEnvironmentParents([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pList);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getLinkedEnvironmentChildren([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pList);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getLastSolveHadConvergence(ref bool pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setLastSolveHadConvergence(bool newVal);
    
    /// <summary>
    /// The file name and each [In, Out] ref collection go out with their current values and may
    /// come back replaced by different objects. Callers should read the variables again after the
    /// call instead of keeping earlier references.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCDBGenerationInfo([MarshalAs(UnmanagedType.BStr)] ref string pbsResultFileName, [MarshalAs(UnmanagedType.Interface)] [In, Out] ref IAnsBSTRColl pbsOutputFileColl, [MarshalAs(UnmanagedType.Interface)] [In, Out] ref IAnsDoubleColl pdTimeColl, [MarshalAs(UnmanagedType.Interface)] [In, Out] ref IAnsIntColl piModeColl, [MarshalAs(UnmanagedType.Interface)] [In, Out] ref IAnsDoubleColl pdScaleFactorColl);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSolverReturnCode([MarshalAs(UnmanagedType.BStr)] string s);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getEnvironmentList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pEnvList);
    
    /// <summary>
    /// Unlike the other list methods, this one marks its list [In] explicitly, although a by-value
    /// interface parameter already marshals inward.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setEnvironmentList_LegacyResumeForTopoOpt([In()] [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pEnvList);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void CreateResultFromTabularDataGrid(int numResults, uint resId, ref double selectedValues);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getDoMeshRefinement(ref bool pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setDoMeshRefinement(bool newVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getMeshRefinementType(ref DSMeshRefinementType pVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setMeshRefinementType(DSMeshRefinementType newVal);
    
    /// <summary>
    /// Both bounds come back from a single call, while each bound is set by its own method below.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getRefinementBound(ref double dLowerVal, ref double dUpperVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setRefinementLower(double val);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setRefinementUpper(double val);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void addNumNodesElemsForTopo(int numNodes, int numElems);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void put_IOBound(bool newVal);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getTopoOptCurrentRestartFile([MarshalAs(UnmanagedType.BStr)] ref string bsFileName);
    
    /// <summary>
    /// Because these are out parameters, the caller may pass unassigned ints; the runtime copies
    /// back what the native side writes for both values.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetAMBuildStepInfo([In()] uint currentObjectId, out int iEndOfBuildStepLocation, out int iStepsInBuildStep);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetStepsBeforeAMBuildStep([In()] uint currentObjectId, out int iStepsBeforeBuildStep);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCriterionList([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pCriList);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void migrateSolutionTrackingDatabase();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getCAEIntTransientPrefixName([MarshalAs(UnmanagedType.BStr)] ref string ps);
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void migrateResultTrackingDatabase();
    
    [MethodImpl(MethodImplOptions.InternalCall)]
    void migrateResultTrackingMapKeys();
    
    /// <summary>
    /// This is the last vtable slot, so a member appended after it leaves the slot position of
    /// every earlier member unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void setMDOFReducedBySolver(sbyte newVal);
  }
}
