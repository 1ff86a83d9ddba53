/*
 * Declares managed views of native COM interfaces so the program can call native solution objects
 * through runtime-callable wrappers. Each interface carries the IID of its native counterpart and
 * derives only from IUnknown. Its methods are listed in vtable order, so the runtime dispatches
 * each call by slot position, not by name. Results come back as return values, through ref
 * parameters, or in an IDSListWrapper the caller passes in. No state is kept on the managed side;
 * every call goes straight to the native object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjects
{
    # region IDSSolutionCombination

    /// <summary>
    /// The Guid must equal the native IID. Casting a COM object to this interface runs
    /// QueryInterface with it, and a mismatch makes the cast throw InvalidCastException.
    /// </summary>
    [Guid("83313a03-8d67-448c-8ae3-3e293852cc5f")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSolutionCombination
    {
        /// <summary>
        /// PreserveSig is not set, so a non-void return type stands for the native method's
        /// trailing out-retval pointer. A failing HRESULT is thrown as a COMException rather than
        /// returned.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getNumLoadCases();

        /// <summary>
        /// In a COM interface method, bool marshals as a two-byte VARIANT_BOOL by default, so the
        /// native signature must use that type rather than a four-byte BOOL.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool getLoadCaseInUse([In]int index);

        /// <summary>
        /// [In] on a by-value int changes nothing in marshalling, because value parameters are only
        /// copied in.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getEnvironmentId([In]int index);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getSequenceStep([In]int index);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getCoefficient([In]int index);

        /// <summary>
        /// This parameter has no [In] but still marshals as an input VARIANT_BOOL, like the [In]
        /// ints around it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool isAbleToSolve(bool bReturnFalseIfObsoleteEnvs);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getNumActiveLoadCases();

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setEnvironmentId([In]int index, [In]int newVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setSequenceStep([In]int index, [In]int newVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool shouldSolve();

        /// <summary>
        /// Adding a member anywhere but the end, or removing one, shifts every later slot and sends
        /// calls to the wrong native function. This last member is the only one that can be dropped
        /// without moving another.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getTime([In]int index);
    };

    #endregion

    #region IDSSolutionInfoTool

    // Warning 108 is disabled only across the declaration line and restored before the body, so it
    // stays active for the members.
    [Guid("d1cb509c-a95d-41e3-a4c6-6a28d7b76449")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
#pragma warning disable 108
    public interface IDSSolutionInfoTool
#pragma warning restore 108
    {
        /// <summary>
        /// The marshaller builds a BSTR from s for the duration of the call and frees it afterward.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setName([MarshalAs(UnmanagedType.BStr)] string s);
        /// <summary>
        /// ref makes this an in/out BSTR pointer: the current value of ps goes in, and the BSTR the
        /// native side leaves there is copied back into ps.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getName([MarshalAs(UnmanagedType.BStr)] ref string ps);
        /// <summary>
        /// Void methods with a ref parameter return an HRESULT natively and write their value
        /// through the pointer. C# requires the caller's variable to be assigned before the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getNumNRResiduals(ref int pVal);
        /// <summary>
        /// piSelectMgr must expose IDispatch. ppVal is an in/out IDispatch pointer, and an object
        /// placed there by the native side comes back as a runtime-callable wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void AddResult([MarshalAs(UnmanagedType.IDispatch)]object piSelectMgr, uint resType, [MarshalAs(UnmanagedType.IDispatch)]ref object ppVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getCalculateAllContactTrackers(ref bool pVal);
        /// <summary>
        /// Unlike its ref-based neighbours, this getter returns its value directly. Both forms are
        /// HRESULT-returning methods natively.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        double getDisplayPoints();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setDisplayPoints([In]double newVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionStepNumber(ref int pVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionDisplayOpt(ref int pVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionColorOpt(ref int pVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionLineColor(ref int pVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionResultShow(ref bool pVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionLineThick(ref int pVal);
        /// <summary>
        /// The list wrapper is passed by value, so the native side can act only on the list object
        /// the caller created beforehand, never replace it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionCEId([MarshalAs(UnmanagedType.Interface)]idlDSLibrary.IDSListWrapper pCEList);
        /// <summary>
        /// iCE is passed in, while iVal is written back and pNodeList is the caller's own list.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionCEInformation(int iCE, ref int iVal, [MarshalAs(UnmanagedType.Interface)]idlDSLibrary.IDSListWrapper pNodeList);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionCEMaster(int iCE, ref int iVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionCENodes(int iCE, [MarshalAs(UnmanagedType.Interface)]idlDSLibrary.IDSListWrapper pNodeList);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionSummIds([MarshalAs(UnmanagedType.Interface)]idlDSLibrary.IDSListWrapper pFEList);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionSummData(int iFE, ref int iType, ref int iVal);
        /// <summary>
        /// An enum passed by ref marshals as a pointer to its underlying integer type.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionDisplayType(ref DSObjectTypes.DSFEConnectionDisplayType pVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getFEConnectionComponentSelection(ref uint pVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void updateBasedOnComponent();
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getIdentifyElementViolations(ref uint pVal);
    };

    #endregion  

    #region IDSSolutionSettings

    /// <summary>
    /// This Guid must match the native IID, as for the other interfaces.
    /// </summary>
    [Guid("a48a1e72-5a61-4799-a497-8f96b5d153e9")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSolutionSettings
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getTransientEndTime(ref double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getNonLinearFormulation(ref Melmedex.Common.Interop.DSObjectTypes.DSNonlinearFormulationType pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getReformulationTolerance(ref double pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getUseAutoTimeStepping(ref Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getInitialSteps(ref uint pulVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getMaximumSteps(ref uint pulVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getMinimumSteps(ref uint pulVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getNumberOfSteps(ref uint pulVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getTimeStepDefineby(ref Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType pVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getInitialTimeStep(ref double pulVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getMaximumTimeStep(ref double pulVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getMinimumTimeStep(ref double pulVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getTimeStep(ref double pulVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getNumStepResets(ref uint pulVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getNumResultSets(ref uint pulVal);

        /// <summary>
        /// Like the other list methods, this needs a list wrapper created by the caller.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getStepResets([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pStepResets);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getResultSets([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pResultSets);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getAllStepResets([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper pStepResets);

        /// <summary>
        /// An enum passed by value marshals as its underlying integer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setAnalysisType(DSObjectTypes.DSSimulationType newVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setPhysicsType(DSObjectTypes.DSPhysicsType newVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getPhysicsType(ref DSObjectTypes.DSPhysicsType pVal);

        /// <summary>
        /// This method takes no arguments and returns nothing, so its only signal to the caller is
        /// a COMException when the HRESULT fails.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CalculateAllValidResetPoints();
    };

    #endregion

    #region IDSSolutionStep

    /// <summary>
    /// Methods that share names with IDSSolutionSettings are separate slots in a separate vtable,
    /// so calling one through this interface never reaches the other.
    /// </summary>
    [Guid("3c02723a-7c14-4b29-93e8-88a0f5384f62")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSolutionStep
    {
        /// <summary>
        /// The Solver type is written through the ref parameter, and a failing HRESULT throws.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getSolverType(ref DSObjectTypes.DSSolverType pVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getUseAutoTimeStepping(ref DSObjectTypes.DSAutoTimeSteppingType pVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getInitialSteps(ref uint pulVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getMaximumSteps(ref uint pulVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getMinimumSteps(ref uint pulVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getNumberOfSteps(ref uint pulVal);
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getLineSearchType(ref DSObjectTypes.DSLineSearchType pVal);
    }

    #endregion

    #region IDSSolutionStepsGroup

    /// <summary>
    /// The same slot-order rule applies: members must stay in the native declaration order.
    /// </summary>
    [Guid("0a551b7e-d58b-4f69-baa0-920ef709decc")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSSolutionStepsGroup
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getNumSolutionSteps();

        /// <summary>
        /// This getEnvironmentId is its own slot, unrelated to the same-named method on
        /// IDSSolutionCombination.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getEnvironmentId([In] int index);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setEnvironmentId([In] int index, [In] int newVal);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getUseWeakSprings(ref DSObjectTypes.DSWeakSpringsType pVal);

        /// <summary>
        /// sbyte is one signed byte, so the native parameter must be exactly one byte wide.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void getUseLargeDeformation(ref sbyte pVal);

        /// <summary>
        /// s is sent in as a temporary BSTR and iFeedBackCode as a plain 32-bit int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setSolverMessage([MarshalAs(UnmanagedType.BStr)] string s, int iFeedBackCode);
    };

    #endregion
}
