/*
 * Declares managed views of native COM interfaces for simulation objects: delaminations, element
 * controls, element orientations, element results, electromagnetic conditions and mesh boundary
 * conditions, the engineering model and dependency notification targets. Each interface is
 * ComImport with a fixed GUID and an IUnknown-based layout, so the runtime calls the native object
 * through its vtable in exactly the declared method order. Adding, removing or reordering a method
 * shifts every later slot and silently calls the wrong native function. Methods return void, so a
 * failing HRESULT surfaces as an exception, and results come back through ref or out parameters.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Melmedex.Common.Interop.idlDSLibrary;

namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// Nearly every property is a get/set pair whose getter fills a ref argument, so callers must
    /// assign the variable before passing it; it is the slot position, not the name, that binds
    /// each method to native code.
    /// </summary>
    [Guid("8A9C3CAD-3598-40fb-802C-FDB20E4B1C6B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSDelamination
    {
        /// <summary>
        /// Because the parameter is ref and marked BStr, the string is marshalled as a BSTR both
        /// into and out of the call.
        /// </summary>
        void getName([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        void setName([MarshalAs(UnmanagedType.BStr)] string newVal);
        void getSystem(ref int pVal);
        void setSystem(int newVal);
        /// <summary>
        /// The flag comes back in a one-byte signed value rather than a .NET bool.
        /// </summary>
        void isSuppressed(ref sbyte pbIsSuppressed);
        void getDelaminationType(ref DSObjectTypes.DSDelaminationType pVal);
        void setDelaminationType(DSObjectTypes.DSDelaminationType eVal);
        void getDelaminationMethod(ref DSObjectTypes.DSDelaminationMethod pVal);
        void setDelaminationMethod(DSObjectTypes.DSDelaminationMethod eVal);
        void getFailureCriteriaOption(ref DSObjectTypes.DSDelaminationFailureCriteriaOption pVal);
        void setFailureCriteriaOption(DSObjectTypes.DSDelaminationFailureCriteriaOption eVal);
        void getFailureCriteriaCriticalRate(ref double pVal);
        void setFailureCriteriaCriticalRate(double newVal);
        void getMaterialId(ref uint pVal);
        void setMaterialId(uint newVal);
        void getMaterialName([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        void getGenerationMethod(ref DSObjectTypes.DSDelaminationGenerationMethod pVal);
        void setGenerationMethod(DSObjectTypes.DSDelaminationGenerationMethod eVal);
        void getGeometryDefineBy(ref DSObjectTypes.DSGeometryDefineByType pVal);
        void setGeometryDefineBy(DSObjectTypes.DSGeometryDefineByType pVal);
        void getSourceComponentId(ref uint pVal);
        void setSourceComponentId(uint val);
        void getTargetComponentId(ref uint pVal);
        void setTargetComponentId(uint val);
        void getContactRegionId(ref uint pVal);
        void setContactRegionId(uint val);
        void getInitialCrackId(ref uint pVal);
        void setInitialCrackId(uint val);
        void getAutoTimeStepping(ref DSObjectTypes.DSAutoTimeSteppingType pVal);
        void setAutoTimeStepping(DSObjectTypes.DSAutoTimeSteppingType newVal);
        void getInitialTimeStep(ref double pVal);
        void setInitialTimeStep(double newVal);
        void getMinimumTimeStep(ref double pVal);
        void setMinimumTimeStep(double newVal);
        void getMaximumTimeStep(ref double pVal);
        void setMaximumTimeStep(double newVal);
        void getToleranceType(ref DSObjectTypes.DSToleranceType pVal);
        void setToleranceType(DSObjectTypes.DSToleranceType newVal);
        void getDistanceTolerance(ref double pVal);
        void setDistanceTolerance(double newVal);
        void getMatchControlId(ref uint pVal);
        void setMatchControlId(uint val);
        void getCrackGrowthOption(ref DSObjectTypes.DSCrackGrowthOption pVal);
        void setCrackGrowthOption(DSObjectTypes.DSCrackGrowthOption val);
        void getCrackGrowthMethodology(ref DSObjectTypes.DSCrackGrowthMethodology pVal);
        void setCrackGrowthMethodology(DSObjectTypes.DSCrackGrowthMethodology val);
        /// <summary>
        /// Maximum and minimum increments are each described by a type plus a separate numeric
        /// value, set through their own pairs.
        /// </summary>
        void getMaxIncrementType(ref DSObjectTypes.DSCrackGrowthIncrementType pVal);
        void setMaxIncrementType(DSObjectTypes.DSCrackGrowthIncrementType val);
        void getMaxIncrementOfCrackExtension(ref double pVal);
        void setMaxIncrementOfCrackExtension(double val);
        void getMinIncrementType(ref DSObjectTypes.DSCrackGrowthIncrementType pVal);
        void setMinIncrementType(DSObjectTypes.DSCrackGrowthIncrementType val);
        void getMinIncrementOfCrackExtension(ref double pVal);
        void setMinIncrementOfCrackExtension(double val);
        void getStressToLoadRatio(ref double pVal);
        void setStressToLoadRatio(double val);
        void getNumberOfCycles(ref int pVal);
        void setNumberOfCycles(int val);
        void getStopCriteriaType(ref DSObjectTypes.DSCrackGrowthStopCriteriaType pVal);
        void setStopCriteriaType(DSObjectTypes.DSCrackGrowthStopCriteriaType val);
        void getStopCriteriaValue(ref double pVal);
        void setStopCriteriaValue(double val);
    }

    [Guid("2f1dcbe0-71ef-4172-9aa9-7465fbfe26fd")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSElementControls
    {
        void getName([MarshalAs(UnmanagedType.BStr)] ref string pVal);
        void setName([MarshalAs(UnmanagedType.BStr)] string newVal);
        void getSystem(ref int pVal);
        void setSystem(int newVal);
        void isSuppressed(ref sbyte pbIsSuppressed);
        /// <summary>
        /// The result arrives as an IDispatch pointer typed object, so callers cast it or bind
        /// late.
        /// </summary>
        void getAnsBC([MarshalAs(UnmanagedType.IDispatch)] ref object pAnsBC);
        void refreshNumberOfSteps();
    }

    [Guid("1d835ae2-d0b0-4105-aa9a-fddaa33bdbab")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSElementOrientation
    {
        void isSuppressed(ref sbyte pbIsSuppressed);
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getSolvedElementOrientations(out uint numElms, [Out] IntPtr nodeIdList, [Out] IntPtr anglesZXY, [Out] IntPtr centroidXYZ);
        void getElementOrientationRep([MarshalAs(UnmanagedType.IDispatch)] ref object ppElementOrientationRepDisp);
        /// <summary>
        /// The clean-all choice is passed by value as a one-byte signed flag.
        /// </summary>
        void cleanOrientationMaps(sbyte CleanAll);

    }

    [Guid("acd8251f-035f-4160-95d9-69ca50e3efa0")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSElementResults : IDSBaseResults
    {
        /// <summary>
        /// These members are redeclared with new because a ComImport interface gets vtable slots
        /// only for members it declares itself, even when it inherits another interface; their
        /// order here fixes the first slots of this interface.
        /// </summary>
        new void getNumSets(ref int num);
        new void setSetInfo([In] DSObjectTypes.DSSetInformation setInfo);
        new void getSetInfo(out DSObjectTypes.DSSetInformation pSetInfo);

        [EditorBrowsable(EditorBrowsableState.Never)]
        new void getSet(int index, System.IntPtr _set);

        /// <summary>
        /// A ref double passes the address of the caller's double; passing ref to the first element
        /// of a double array hands over a pointer into that array, which stays pinned for the
        /// duration of the call.
        /// </summary>
        new void setSet(int index, ref double _set);
        new void getMax(ref double num, int col);
        new void getMin(ref double num, int col);
        /// <summary>
        /// Fills both the extreme value and its index for the column given by col, where getMax
        /// only returns the value.
        /// </summary>
        new void getMaxAndLoc(ref double num, ref int index, int col);
        new void getMinAndLoc(ref double num, ref int index, int col);
        new void setMeshNum(int index, int MeshNumber);
        new void getMeshNum(int index, ref int pMeshNumber);
        new void setGeometryType(DSObjectTypes.DSGeometryType gType);
        new void resolveValuesAtPhase(sbyte bResolve, double dPhase);
        /// <summary>
        /// Takes the set, partition and per-partition component counts together in one call.
        /// </summary>
        new void init(int numSets, int numPartitions, int numComponentsPerPartition);
        new void getNumPartitions(ref int num);
        new void getNumComponentsPerPartition(ref int num);
        new void setElemNum(int index, int ElemNumber);
        new void getElemNum(int index, ref int pElemNumber);
    }

    [Guid("16102daa-12a9-483c-91f9-2d5b3f3c414e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSEmagCondition
    {
        void getSystem(ref int pUnitSystem);
        /// <summary>
        /// With the default HRESULT translation, this return value maps to the native method's
        /// final out parameter, unlike the ref string getters elsewhere in this file.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string getName();
        void isSuppressed(ref sbyte pbIsSuppressed);
        /// <summary>
        /// Each accessor below takes an entry index as its first argument; getNumSequenceEntries
        /// reports a count through a ref uint.
        /// </summary>
        void getUniformHeat(uint ulIndex, ref double pVal);
        void setUniformHeat(uint ulIndex, double newVal);
        void getEmagConditionType(uint ulIndex, ref DSObjectTypes.DSEmagConditionType pVal);
        void setEmagConditionType(uint ulIndex, DSObjectTypes.DSEmagConditionType newVal);
        void getEmagEnvironment(uint ulIndex, ref uint pVal);
        void setEmagEnvironment(uint ulIndex, uint newVal);
        void getEmagEnvironmentTime(uint ulIndex, ref double pVal);
        void setEmagEnvironmentTime(uint ulIndex, double newVal);
        void getNumSequenceEntries(ref uint pulVal);
        void isEmagEnvironmentValid(uint newVal, ref sbyte pbIsValid);
    }

    [Guid("de205ee1-6af5-44a7-bc88-6fcca4386615")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSEmagMeshBC
    {
        /// <summary>
        /// Voltage and current have value setters, while setFluxPar takes only the id and no value.
        /// </summary>
        void setVoltage(uint dsId, double dValue);
        void getVoltage(uint dsId, ref double pdValue);
        void setFluxPar(uint dsId);
        void getFluxPar(uint dsId, ref double pdValue);
        void setCurrent(uint dsId, double dValue);
        void getCurrent(uint dsId, ref double pdValue);
    }

    [Guid("035B984C-5432-402f-9C2B-b76E8CFA8F3B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSEngineeringModel
    {
        /// <summary>
        /// One call returns both the object state and a numeric error code through separate ref
        /// arguments.
        /// </summary>
        void getDefinedState(ref DSObjectTypes.eObjectState pVal, ref uint error);
        void UpdateAfterResume();
    }

    [Guid("E211B5D8-25A8-4bf9-8506-64C04A4B04F2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IDSDependencyNotificationTarget
    {
        /// <summary>
        /// Both lists are passed in rather than returned, and the method has no out parameters, so
        /// any result reaches the caller only through changes the implementation makes to these
        /// caller-created list objects.
        /// </summary>
        void getUpstreamDependencies([MarshalAs(UnmanagedType.Interface)] IDSListWrapper pDependencyObjs, [MarshalAs(UnmanagedType.Interface)] IDSListWrapper pDependencyProperties);
        void receiveObjectNotification([MarshalAs(UnmanagedType.Interface)] IDSObjectEvent piObjEvent);
        /// <summary>
        /// The yes/no answer is written to the ref one-byte signed flag.
        /// </summary>
        void doesEventChangeDependencies([MarshalAs(UnmanagedType.Interface)] IDSObjectEvent piObjEvent, ref sbyte pbChange);
    }
}
