/*
 * Maps an unmanaged COM solution object into managed code. It covers solver choice, step and
 * time-step controls, weak spring and memory options, output flags, result creation and linked
 * environments. IUnknown binding calls members by vtable slot in declared order, so inserting,
 * removing or reordering one shifts every later slot onto the wrong native method. Most members
 * return void and hand values back through ref parameters, and a failing HRESULT surfaces as an
 * exception.
 */
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// The runtime uses this GUID as the interface ID when querying the native object, so a cast to
    /// this interface fails if the GUID differs from the native one.
    /// </summary>
    [Guid("49449f86-b130-4c6c-8cf3-aa73d5bf665d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSAnswerSet
    {
        void getAssemWeight(ref double pdWeight);
        void setMaxRefineLoops(int iNum);
        void getMaxRefineLoops(ref int piNum);
        /// <summary>
        /// Flags travel as one signed byte. As with every ref parameter, C# requires an assigned
        /// variable before the call, and the call may overwrite its value.
        /// </summary>
        void getSaveMelmedexDB(ref sbyte pVal);
        void putSaveMelmedexDB(sbyte newVal);
        /// <summary>
        /// The marshaller converts between BSTR and managed string in both directions and handles
        /// freeing the native strings.
        /// </summary>
        void getSaveMelmedexDBFileName(
            [MarshalAs(UnmanagedType.BStr)] ref string ps);
        void setSaveMelmedexDBFileName(
            [MarshalAs(UnmanagedType.BStr)] string s);
        /// <summary>
        /// Both object arguments marshal as IDispatch. ppVal is by ref so the native side can hand
        /// back an object, which means the caller must pass a variable declared exactly as object.
        /// </summary>
        void AddResult([MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, uint resType, [MarshalAs(UnmanagedType.IDispatch)] ref object ppVal);
        /// <summary>
        /// Yields two values in one call: the object state and a separate unsigned error value,
        /// each written into the caller's variables.
        /// </summary>
        void getDefinedState(ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pVal, ref uint error);
        void getSolverType(ref Melmedex.Common.Interop.DSObjectTypes.DSSolverType pVal);
        void setSolverType(Melmedex.Common.Interop.DSObjectTypes.DSSolverType newVal);
        void getUseLargeDeformation(ref sbyte pVal);
        void setUseLargeDeformation(sbyte newVal);
        void getUseWeakSprings(ref Melmedex.Common.Interop.DSObjectTypes.DSWeakSpringsType pVal);
        void setUseWeakSprings(Melmedex.Common.Interop.DSObjectTypes.DSWeakSpringsType newVal);
        void setSolverMessage([MarshalAs(UnmanagedType.BStr)] string s, int iFeedBackCode);

        void getSolutionState(ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pVal, ref uint error);
        void getUseAutoTimeStepping(ref Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType pVal);
        void getInitialSteps(ref uint pulVal);
        void getMaximumSteps(ref uint pulVal);
        void getMinimumSteps(ref uint pulVal);
        void getNumberOfSteps(ref uint pulVal);
        /// <summary>
        /// Unlike the sbyte flags, bool here marshals by default as a two-byte VARIANT_BOOL, so the
        /// native parameter must have that size.
        /// </summary>
        void getHasSolverErrors(ref bool pVal);
        void getReturnIncompleteSolution(ref Melmedex.Common.Interop.DSObjectTypes.DSIncompleteSolutionType pVal);
        void getRefinementDepth(ref int piNum);
        void getSolveInductance(ref sbyte pVal);
        void getNumberOfProcessesToUse(ref int iVal);

        void getCalculateStress(ref sbyte pVal);
        void setCalculateStress(sbyte pVal);
        void getCalculateStrain(ref sbyte pVal);
        void setCalculateStrain(sbyte pVal);
        void getCalculateContact(ref sbyte pVal);
        void setCalculateContact(sbyte pVal);
        void getCalculateError(ref sbyte pVal);
        void setCalculateError(sbyte pVal);
        void getCalculateThermalFlux(ref sbyte pVal);
        void setCalculateThermalFlux(sbyte pVal);
        /// <summary>
        /// The five wrappers are passed by value, so the call cannot replace them. Any output lands
        /// inside the objects themselves, which the caller must create beforehand and pass in this
        /// order.
        /// </summary>
        void getSolutionSequenceTable(
           [MarshalAs(UnmanagedType.Interface)]
           Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pSeqAutoTimeSteppingList,
           [MarshalAs(UnmanagedType.Interface)]
           Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pSeqInitialStepsList,
           [MarshalAs(UnmanagedType.Interface)]
           Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pSeqMinimumStepsList,
           [MarshalAs(UnmanagedType.Interface)]
           Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pSeqMaximumStepsList,
           [MarshalAs(UnmanagedType.Interface)]
           Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pSeqNumberOfStepsList);

        /// <summary>
        /// The native side may set the interface pointer, which the runtime wraps so the caller can
        /// use the collection from managed code.
        /// </summary>
        void getLoadObjectCollection(
            [MarshalAs(UnmanagedType.Interface)]
            ref DSObjects.IDSLoadObjectCollection ulNewVal);

        void getTimeType(ref Melmedex.Common.Interop.DSObjectTypes.DSTimeType pTimeType);
        void setTimeType(Melmedex.Common.Interop.DSObjectTypes.DSTimeType timeType);
        void getTransientEndTime(ref double pVal);
        void getNonLinearFormulation(ref Melmedex.Common.Interop.DSObjectTypes.DSNonlinearFormulationType pVal);
        void getReformulationTolerance(ref double pVal);
        void getTimeStepDefineby(ref Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType pVal);
        void getInitialTimeStep(ref double pulVal);
        void getMaximumTimeStep(ref double pulVal);
        void getMinimumTimeStep(ref double pulVal);
        void getTimeStep(ref double pulVal);
        /// <summary>
        /// Because the signature is not preserved, the native method's trailing out value becomes
        /// this return value and its HRESULT is still checked for failure.
        /// </summary>
        Melmedex.Common.Interop.DSObjectTypes.DSSpringsStiffnessType
            getUseWeakSpringsStiffness();
        void setUseWeakSpringsStiffness(
            [In] Melmedex.Common.Interop.DSObjectTypes.DSSpringsStiffnessType
                newVal);
        double getUseWeakSpringsFactor();
        void setUseWeakSpringsFactor([In] double newVal);
        double getUseWeakSpringsValue();
        void setUseWeakSpringsValue([In] double newVal);
        void getSimulationType(
            ref Melmedex.Common.Interop.DSObjectTypes.DSSimulationType pSimType);
        void getSequenceType(
            ref Melmedex.Common.Interop.DSObjectTypes.DSSimulationSequenceType
                pSeqType);
        void get90ResumedState(
            ref Melmedex.Common.Interop.DSObjectTypes.eObjectState pObjectState);
        void getUseMemorySettings(
            ref Melmedex.Common.Interop.DSObjectTypes.DSMemorySettingsType
                pVal);
        void setUseMemorySettings(
            Melmedex.Common.Interop.DSObjectTypes.DSMemorySettingsType newVal);
        int getUseMemorySettingsManualWSValue();
        void setUseMemorySettingsManualWSValue([In] int iVal);
        int getUseMemorySettingsManualDBValue();
        void setUseMemorySettingsManualDBValue([In] int iVal);

        void setProbesSolved();
        void getDistributedSolve(ref sbyte pVal);
        void setResultIntelligentName(uint idResult, uint resType);
        void getSelectionControlType(
            ref Melmedex.Common.Interop.DSObjectTypes.DSConvergenceControlType
                pVal);
        void setSelectionControlType(
            Melmedex.Common.Interop.DSObjectTypes.DSConvergenceControlType
                newVal);
        void getSelectionEnergyBased(ref double dVal);
        void setSelectionEnergyBased(double val);
        void getSelectionErrorBased(ref double dVal);
        void setSelectionErrorBased(double val);
        void IsEnvironmentLinked(ref bool pVal);
        /// <summary>
        /// modeValues is meant to be the first element of a uint array passed by ref, which gives
        /// the native side its address. iNumModes is the count of entries.
        /// </summary>
        void CreateDeformationForFrequencyModes(int iNumModes,
            ref uint modeValues);
        void IsRunningPostWhileSolving(ref bool pVal);
        void CanRunSolveUsingSolutionManager(ref bool pVal);
        bool HasAnyResultObjects();
        uint GetResultIdByIndex([In] int iVal);
        /// <summary>
        /// Same array pattern, with two parallel uint arrays sharing the one count. For three
        /// modes, both arrays start at element zero and hold three entries.
        /// </summary>
        void CreateDeformationForFrequencyModesCyclic(int iNumModes,
            ref uint modeValues, ref uint harmonicIndexValues);
        /// <summary>
        /// setNumbers and timeValues are parallel arrays of iNumTimes entries, given by their first
        /// elements. For example, iNumTimes 2 lines up setNumbers[0] with timeValues[0] and
        /// setNumbers[1] with timeValues[1].
        /// </summary>
        void CreateTotalDeformationForResultSet(int iNumTimes,
            ref uint setNumbers, ref double timeValues);
        void CreateEqvStrainForResultSet(int iNumTimes, ref uint setNumbers, ref double timeValues);
        void CreateEqvStressForResultSet(int iNumTimes, ref uint setNumbers, ref double timeValues);

        void getLinkedEnvironmentParents(
            [MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pList);
        void getLinkedEnvironmentChildren(
            [MarshalAs(UnmanagedType.Interface)]
            Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pList);
        void getLastSolveHadConvergence(ref bool pVal);
        void setLastSolveHadConvergence(bool newVal);

        /// <summary>
        /// All five parameters are ref, so the native side can set each one: a BSTR file name and
        /// four collection interfaces. C# requires the passed variables to have exactly these
        /// declared types.
        /// </summary>
        void getCDBGenerationInfo(
            [MarshalAs(UnmanagedType.BStr)]
            ref String pbsResultFileName,
            [MarshalAs(UnmanagedType.Interface)]
            ref Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pbsOutputFileColl,
            [MarshalAs(UnmanagedType.Interface)]
            ref Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pdTimeColl,
            [MarshalAs(UnmanagedType.Interface)]
            ref Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piModeColl,
            [MarshalAs(UnmanagedType.Interface)]
            ref Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl pdScaleFactorColl);
    }
}
