/*
 * Declares the managed view of a dual COM interface, so .NET code can read and write settings on a
 * COM object and call its operations through a runtime-callable wrapper. No member has a managed
 * body: every accessor and method is marked InternalCall, and the call goes into the COM object.
 * Data crosses the boundary as BSTR strings, VARIANT_BOOL booleans, enum values passed as their
 * underlying integers, and interface pointers. Most child objects come back as IDispatch pointers
 * typed as plain object, which callers cast to the interface they expect. Progress callbacks and
 * collections go in as typed interface pointers. Declaration order fixes the vtable layout, so
 * members may be added only after the last one.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;
using Melmedex.Common.Interop.WBUnitTypes;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// ComImport means instances cannot be created with new. A caller gets one by casting an
    /// existing COM wrapper to this type, and that cast runs QueryInterface on the underlying
    /// object.
    /// </summary>
    [ComImport()]
    [Guid("79884ecb-9def-47d6-801d-8fe968ced474")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSAnswerSetAuto {
        /// <summary>
        /// The DispId is repeated on the property and on both accessors so the get and the put
        /// share dispatch id 1. The getter's result is marshaled from a BSTR. The setter uses the
        /// default COM string marshaling, which is also BSTR, and a null string passes a null BSTR.
        /// </summary>
        [DispId(1)] string Name { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] set; }
        /// <summary>
        /// ID has only a getter, so assigning to it is a compile error. Any HRESULT failure from
        /// the COM object is raised as a COMException rather than returned, which holds for every
        /// member here because none uses PreserveSig.
        /// </summary>
        [DispId(2)] int ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        [DispId(3)] int Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        /// <summary>
        /// The parent comes back as an IDispatch pointer wrapped as object. To use it early-bound,
        /// a caller casts it to a COM interface type; that cast runs QueryInterface and throws
        /// InvalidCastException if the object does not support the interface.
        /// </summary>
        [DispId(4)] object Parent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// Children, and the other object-typed getters down to StressSafetyTools, follow the same
        /// pattern. Each read is a fresh call into the COM object, and nothing is cached on the
        /// managed side.
        /// </summary>
        [DispId(5)] object Children { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(10)] object Results { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(11)] object FrequencyGroup { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// BucklingGroup uses DispId 104 but sits between DispIds 11 and 12. Its vtable slot is
        /// fixed by this position, not by the id, which is why the order must be kept as it is.
        /// </summary>
        [DispId(104)] object BucklingGroup { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(12)] object StructuralResults { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(13)] object ThermalResults { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(14)] object ShapeResults { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(15)] object StressSafetyTools { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// A bool property on a COM interface marshals as a two-byte VARIANT_BOOL by default, where
        /// true is -1 and false is 0. The wrapper converts this, so callers see an ordinary bool.
        /// </summary>
        [DispId(250)] bool ResultsAvailability { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(250)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(250)] set; }
        [DispId(16)] int MaxRefinementLoops { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] set; }
        /// <summary>
        /// An enum-typed property crosses the boundary as its underlying integer. A value outside
        /// the enum's declared members still passes through unchanged, and whether the object
        /// accepts it is up to the COM side.
        /// </summary>
        [DispId(213)] DSConvergenceControlType RefinementType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(213)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(213)] set; }
        [DispId(214)] int RefinementEnergyBased { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(214)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(214)] set; }
        [DispId(215)] int RefinementErrorBased { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(215)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(215)] set; }
        [DispId(17)] bool SaveMelmedexDB { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] set; }
        [DispId(7)] eObjectState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }
        /// <summary>
        /// MarshalAs Struct on an object return means the native side hands back a VARIANT, which
        /// the marshaler turns into a boxed managed value or a wrapper, depending on the VARIANT's
        /// type. The caller has to inspect or unbox the result.
        /// </summary>
        [DispId(18)] object Branch { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(18)][return: MarshalAs(UnmanagedType.Struct)] get; }
        /// <summary>
        /// Each Add method returns the newly created item as an IDispatch pointer typed as object,
        /// and the caller casts it to work with it early-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(24)][return: MarshalAs(UnmanagedType.IDispatch)] object AddFatigueTool();
        /// <summary>
        /// piSelectMgr is marshaled as an IDispatch pointer. It must be a COM object, or a managed
        /// object the marshaler can expose through IDispatch; null passes a null pointer. resType
        /// is an unsigned 32-bit value passed as is.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(25)][return: MarshalAs(UnmanagedType.IDispatch)] object AddResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(26)][return: MarshalAs(UnmanagedType.IDispatch)] object AddFrequencyGroup();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(27)][return: MarshalAs(UnmanagedType.IDispatch)] object AddParameterSet();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(28)][return: MarshalAs(UnmanagedType.IDispatch)] object AddComment();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(29)][return: MarshalAs(UnmanagedType.IDispatch)] object AddFigure();
        /// <summary>
        /// toolType is a raw uint, not an enum, so the compiler does not check that the value is
        /// one the object recognises.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(31)][return: MarshalAs(UnmanagedType.IDispatch)] object AddStressSafetyTool([In] uint toolType);
        /// <summary>
        /// FindAnswers returns nothing. The only sign of failure on the managed side is a
        /// COMException carrying the HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(32)] void FindAnswers();
        [DispId(19)] object Comments { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(20)] object Figures { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(21)] object FatigueTools { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// UserAborted is an int that can be both read and written, so code may set it as well as
        /// poll it. What the COM object does with a written value is decided on its side.
        /// </summary>
        [DispId(33)] int UserAborted { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] set; }
        [DispId(36)] string SaveMelmedexDBFileName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] set; }
        [DispId(37)] DSSolverType SolverType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)] set; }
        [DispId(111)] DSWeakSpringsType UseWeakSprings { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)] set; }
        [DispId(176)] DSSpringsStiffnessType UseWeakSpringsStiffness { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(176)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(176)] set; }
        [DispId(177)] double UseWeakSpringsFactor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(177)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(177)] set; }
        [DispId(178)] double UseWeakSpringsValue { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(178)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(178)] set; }
        /// <summary>
        /// piProgress is passed as an IAnsProgress interface pointer rather than IDispatch. A
        /// managed implementation reaches the callee through a COM callable wrapper, so it must be
        /// visible to COM. iActiveObjectID is unsigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(100)] void SolveBranch([In, MarshalAs(UnmanagedType.BStr)] string license, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In] uint iActiveObjectID);
        /// <summary>
        /// WriteInputFile takes a file name as a BSTR together with the progress interface.
        /// WriteInputFile2 further down has the same signature but no DispId.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(38)] void WriteInputFile([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [DispId(102)] bool UseLargeDeformation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] set; }
        [DispId(179)] double TransientEndTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(179)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(179)] set; }
        [DispId(180)] DSNonlinearFormulationType NonLinearFormulation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(180)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(180)] set; }
        [DispId(181)] int ReformulationTolerance { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(181)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(181)] set; }
        [DispId(140)] DSAutoTimeSteppingType UseAutoTimeStepping { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(140)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(140)] set; }
        [DispId(182)] DSTimeStepDefineByType TimeStepDefineby { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(182)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(182)] set; }
        /// <summary>
        /// MinimumSteps (143) is declared before MaximumSteps (142), matching the native slot
        /// order. Swapping them to put the ids in sequence would swap which native accessor each
        /// name calls.
        /// </summary>
        [DispId(141)] uint InitialSteps { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(141)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(141)] set; }
        [DispId(143)] uint MinimumSteps { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(143)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(143)] set; }
        [DispId(142)] uint MaximumSteps { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(142)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(142)] set; }
        [DispId(144)] uint NumberOfSteps { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(144)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(144)] set; }
        /// <summary>
        /// InitialTimeStep, MinimumTimeStep, MaximumTimeStep and TimeStep are plain doubles passed
        /// by value. Managed code applies no range check to them.
        /// </summary>
        [DispId(183)] double InitialTimeStep { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(183)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(183)] set; }
        [DispId(184)] double MinimumTimeStep { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(184)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(184)] set; }
        [DispId(185)] double MaximumTimeStep { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(185)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(185)] set; }
        [DispId(186)] double TimeStep { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(186)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(186)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(103)][return: MarshalAs(UnmanagedType.IDispatch)] object AddBucklingGroup();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(105)][return: MarshalAs(UnmanagedType.IDispatch)] object AddHarmonicTool();
        [DispId(106)] object HarmonicTools { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// AnalysisType, NonLinear and SolutionSummary are read-only. NonLinear is a raw uint
        /// rather than a bool, so callers compare its value directly.
        /// </summary>
        [DispId(107)] DSSolutionType AnalysisType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] get; }
        [DispId(109)] uint NonLinear { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] get; }
        [DispId(110)] object SolutionSummary { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(116)] string WorkingDir { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(116)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(201)] bool ThermalResultFileNameControl { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(201)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(201)] set; }
        [DispId(187)] string ThermalResultFileLocation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(187)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(117)] bool SolverMessages { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(118)] void DisplaySolverMessages();
        /// <summary>
        /// SolveBranch2 takes the same arguments as SolveBranch plus a SolveBranchWaitType in first
        /// position. It has its own DispId and its own slot, so both methods stay callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(119)] void SolveBranch2([In] SolveBranchWaitType eWaitType, [In, MarshalAs(UnmanagedType.BStr)] string license, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In] uint iActiveObjectID);
        /// <summary>
        /// bsOutPutFilenameColl is a typed IAnsBSTRColl interface pointer, not an array, so the
        /// caller builds the collection object before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(120)] void LoadRemoteResults([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl bsOutPutFilenameColl);
        [DispId(121)] string RemoteJobDescriptor { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(121)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(123)][return: MarshalAs(UnmanagedType.IDispatch)] object AddContactTool([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(124)][return: MarshalAs(UnmanagedType.IDispatch)] object AddSolutionInfoTool();
        [DispId(125)] object SolutionInfoTools { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(125)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(126)] object ContactTools { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(126)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// CopyProcessSettingsFrom and CopyProcessSettingsTo each take a single int, which the
        /// object interprets. They use separate DispIds, 127 and 145, and sit next to each other in
        /// slot order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(127)] void CopyProcessSettingsFrom([In] int val);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(145)] void CopyProcessSettingsTo([In] int val);
        [DispId(128)] DSSolveProcessSiteType SolveProcessSite { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(128)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(128)] set; }
        [DispId(131)] string CEMachineName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(131)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(131)] set; }
        [DispId(200)] DSSolveJobAssignmentType JobAssignment { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(200)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(200)] set; }
        [DispId(132)] string CEQueueName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(132)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(132)] set; }
        /// <summary>
        /// The two index properties, LSFQueueNameIndex and CEQueueNameIndex, are signed ints that
        /// sit alongside the string properties for queue names. Managed code does not link an index
        /// to its string.
        /// </summary>
        [DispId(147)] int LSFQueueNameIndex { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(147)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(147)] set; }
        [DispId(148)] int CEQueueNameIndex { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(148)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(148)] set; }
        [DispId(133)] bool GetResultsAutomatically { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(133)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(133)] set; }
        [DispId(134)] string LSFQueueName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(134)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(134)] set; }
        [DispId(135)] string UNIXMachineName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(135)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(135)] set; }
        [DispId(136)] string UNIXLoginName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(136)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(136)] set; }
        [DispId(137)] string UNIXLoginPassword { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(137)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(137)] set; }
        [DispId(139)] string UNIXWorkingDirectory { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(139)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(139)] set; }
        [DispId(138)] string UNIXSolveCommand { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(138)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(138)] set; }
        [DispId(209)] bool DistributedSolve { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(209)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(209)] set; }
        [DispId(129)] bool PassLicenseToQueue { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(129)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(129)] set; }
        [DispId(130)] string LicenseToUse { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(130)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(130)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(146)][return: MarshalAs(UnmanagedType.IDispatch)] object AddCommandEditor();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(149)][return: MarshalAs(UnmanagedType.IDispatch)] object AddBeamTool([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(150)] object BeamTools { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(150)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(151)] DSIncompleteSolutionType ReturnIncompleteSolution { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(151)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(151)] set; }
        [DispId(152)] object CommandEditors { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(152)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// StopRemoteSolution, InquireRemoteSolution and the other void, parameterless methods
        /// report problems only through exceptions raised from failing HRESULTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(153)] void StopRemoteSolution();
        [DispId(154)] int RefinementDepth { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(154)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(154)] set; }
        /// <summary>
        /// AddResultTable has the same argument shape as AddResult (an IDispatch selection object
        /// and a uint result type) but a separate DispId and slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(155)][return: MarshalAs(UnmanagedType.IDispatch)] object AddResultTable([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType);
        [DispId(156)] object ResultTables { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(156)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(157)] void InquireRemoteSolution();
        [DispId(158)] bool SolveInductance { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(158)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(158)] set; }
        [DispId(161)] int NumberOfProcessesToUse { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(161)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(161)] set; }
        /// <summary>
        /// AddProbeTool takes a typed DSProbeResultType enum, unlike AddResult, which takes a raw
        /// uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(159)][return: MarshalAs(UnmanagedType.IDispatch)] object AddProbeTool([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] DSProbeResultType type);
        [DispId(160)] object ProbeTools { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(160)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(162)] bool CalculateStress { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(162)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(162)] set; }
        [DispId(163)] bool CalculateStrain { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(163)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(163)] set; }
        [DispId(164)] bool CalculateContact { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(164)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(164)] set; }
        [DispId(165)] bool CalculateError { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(165)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(165)] set; }
        [DispId(196)] bool CalculateThermalFlux { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(196)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(196)] set; }
        /// <summary>
        /// SolveBranch3 adds a BSTR return to the SolveBranch2 signature. A null BSTR from the
        /// callee arrives as a null managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(166)][return: MarshalAs(UnmanagedType.BStr)] string SolveBranch3([In] SolveBranchWaitType eWaitType, [In, MarshalAs(UnmanagedType.BStr)] string license, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress pProgress, [In] uint iActiveObjectID);
        [DispId(167)] uint NumSequenceEntries { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(167)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(167)] set; }
        /// <summary>
        /// COM indexed properties cannot be declared in C#, so each one appears as a get_ and set_
        /// method pair that share a DispId. For example, a late-bound property get on id 168 with
        /// index 2 reaches get_SequenceAutoTimeStepping(2), and a property put on the same id
        /// reaches the set_ method. The index is a signed int, and its valid range is checked only
        /// by the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(168)] DSAutoTimeSteppingType get_SequenceAutoTimeStepping([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(168)] void set_SequenceAutoTimeStepping([In] int index, [In] DSAutoTimeSteppingType newVal);
        /// <summary>
        /// Ids 169 to 172 repeat the same get_/set_ pattern for uint step values, with the index
        /// always as the first argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(169)] uint get_SequenceInitialSteps([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(169)] void set_SequenceInitialSteps([In] int index, [In] uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(170)] uint get_SequenceMinimumSteps([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(170)] void set_SequenceMinimumSteps([In] int index, [In] uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(171)] uint get_SequenceMaximumSteps([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(171)] void set_SequenceMaximumSteps([In] int index, [In] uint newVal);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(172)] uint get_SequenceNumberOfSteps([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(172)] void set_SequenceNumberOfSteps([In] int index, [In] uint newVal);
        [DispId(173)] DSTimeType TimeType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(173)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(173)] set; }
        [DispId(174)] string SolverMessage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(174)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(175)] eObjectState SolvingState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(175)] get; }
        [DispId(188)] uint NumSolvedTimePoints { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(188)] get; }
        /// <summary>
        /// get_SolvedTimePoint returns a VARIANT converted to object, like get_ResultTimePoint at
        /// id 195. The caller unboxes the result according to the VARIANT type the object returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(189)][return: MarshalAs(UnmanagedType.Struct)] object get_SolvedTimePoint([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(190)] void ResetDefaults();
        /// <summary>
        /// SaveXML and LoadXML each take one BSTR named url. The interface passes it through
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(191)] void SaveXML([In, MarshalAs(UnmanagedType.BStr)] string url);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(192)] void LoadXML([In, MarshalAs(UnmanagedType.BStr)] string url);
        [DispId(194)] uint NumResultTimePoints { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(194)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(195)][return: MarshalAs(UnmanagedType.Struct)] object get_ResultTimePoint([In] int index);
        [DispId(197)] DSMemorySettingsType UseMemorySettings { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(197)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(197)] set; }
        [DispId(198)] int UseMemorySettingsManualWSValue { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(198)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(198)] set; }
        [DispId(199)] int UseMemorySettingsManualDBValue { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(199)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(199)] set; }
        [DispId(8)] object ParameterSet { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(202)] void CalculateResults([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        /// <summary>
        /// This method returns a bool, marshaled as VARIANT_BOOL, as the method's result value. A
        /// failing HRESULT still throws instead of returning false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(206)] bool HasDependentSolves();
        [DispId(207)] eObjectState SolutionState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(207)] get; }
        [DispId(208)] DSFindAnswersType FindAnswersType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(208)] get; }
        [DispId(210)] object Images { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(210)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(211)][return: MarshalAs(UnmanagedType.IDispatch)] object AddImage();
        /// <summary>
        /// AddResultChart adds a signed int responseType after the uint resType. Both are raw
        /// numbers that the compiler does not check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(212)][return: MarshalAs(UnmanagedType.IDispatch)] object AddResultChart([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] uint resType, [In] int responseType);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(216)][return: MarshalAs(UnmanagedType.IDispatch)] object AddResultProbe([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In] DSProbeResultType probeType);
        /// <summary>
        /// No DispId is declared here. Calls from C# bind to this vtable slot by position, so only
        /// where it sits in the declaration matters for early-bound use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] void SyncResultsInFolder([In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [DispId(217)] int SolverFeedbackCode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(217)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(219)] void UpdatePostResults([In] int lDSId);
        /// <summary>
        /// SyncResultFilePrefix has only a setter, so managed code can assign it but cannot read it
        /// back.
        /// </summary>
        [DispId(220)] string SyncResultFilePrefix { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(220)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(221)][return: MarshalAs(UnmanagedType.IDispatch)] object AddCustomResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// DoesResultFileExist and ReadResultFile are separate calls into the object, and the
        /// interface does not tie one to the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(223)] bool DoesResultFileExist();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(222)][return: MarshalAs(UnmanagedType.BStr)] string ReadResultFile();
        /// <summary>
        /// All five descriptive arguments are BSTRs passed in order after the selection object.
        /// Swapping two of them still compiles, so the call site must keep the parameter order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(224)][return: MarshalAs(UnmanagedType.IDispatch)] object AddPreDefinedCustomResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr, [In, MarshalAs(UnmanagedType.BStr)] string bsType, [In, MarshalAs(UnmanagedType.BStr)] string bsComp, [In, MarshalAs(UnmanagedType.BStr)] string bsExpression, [In, MarshalAs(UnmanagedType.BStr)] string bsWBUnitTypeInt, [In, MarshalAs(UnmanagedType.BStr)] string bsIdentifier);
        /// <summary>
        /// Ids 10000 to 10006 form a separate high range, used by CellId, DisplayName and the tag
        /// members. Their declaration position, not their id value, fixes their slots.
        /// </summary>
        [DispId(10000)] string CellId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10000)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10000)] set; }
        [DispId(10001)] string DisplayName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10001)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(225)] void GenerateAdaptedMesh([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(226)] void ResetSolution();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(227)] void ClearSolution();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(228)] void ResetResults();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(229)] void ClearResults();
        /// <summary>
        /// ppDCSJobInfoDisp is an out IDispatch. The caller receives a wrapper object, or null if
        /// the callee writes a null pointer, and the BSTR return value comes back separately.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(230)][return: MarshalAs(UnmanagedType.BStr)] string UpdateSolution([In, MarshalAs(UnmanagedType.BStr)] string solveHandlerName, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In] bool vbDesignPointUpdate, [MarshalAs(UnmanagedType.IDispatch)] out object ppDCSJobInfoDisp);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(231)] void UpdateResults([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        /// <summary>
        /// Like SyncResultsInFolder, WriteInputFile2 has no DispId and is reached by vtable
        /// position when called from C#.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] void WriteInputFile2([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [DispId(235)] bool IsConvergencePresent { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(235)] get; }
        /// <summary>
        /// AsyncJobInSynchronousMode can be both read and written, while the nearby
        /// IsConvergencePresent is read-only.
        /// </summary>
        [DispId(236)] bool AsyncJobInSynchronousMode { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(236)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(236)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(237)] bool ShouldExportResults();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(238)] void ExportResults([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(239)] void ClearRemoteJobInformation();
        [DispId(240)] DSOutcomeType SolutionOutcomeType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(240)] get; }
        [DispId(241)] double SolutionTimeAchieved { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(241)] get; }
        /// <summary>
        /// couplingServicePort is a signed int. The three strings are passed as BSTRs in the order
        /// identifier, host, licensing id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(242)] void SetCouplingServiceConnectionInformation([In, MarshalAs(UnmanagedType.BStr)] string couplingServiceIdentifier, [In, MarshalAs(UnmanagedType.BStr)] string couplingServiceHost, [In] int couplingServicePort, [In, MarshalAs(UnmanagedType.BStr)] string couplingLicensingId);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(243)] void InvalidateSolution();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(244)] void InterruptRemoteSolution();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(245)][return: MarshalAs(UnmanagedType.IDispatch)] object AddDAResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        /// <summary>
        /// ModalResultsCase is a read-only enum property.
        /// </summary>
        [DispId(249)] DSModalResultsCase ModalResultsCase { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(249)] get; }
        /// <summary>
        /// This indexed Tag pair uses a uint index, unlike the int index of the Sequence pairs, so
        /// the argument types differ between the two families.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(10006)][return: MarshalAs(UnmanagedType.BStr)] string get_Tag([In] uint index);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(10006)] void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);
        /// <summary>
        /// AddTag and RemoveTag take the tag text itself, not an index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(10003)] void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(10004)] void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// get_IsTagInUse is a lone getter with a string argument and has no set_ counterpart, so
        /// it is read-only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(10005)] bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        [DispId(10002)] uint TagCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10002)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(251)][return: MarshalAs(UnmanagedType.IDispatch)] object AddFractureTool();
        /// <summary>
        /// The three cyclic display properties are signed ints that can be both read and written,
        /// with no range enforced on the managed side.
        /// </summary>
        [DispId(252)] int CyclicSectorDisplayRangeSize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(252)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(252)] set; }
        [DispId(253)] int CyclicSectorDisplayRangeBegin { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(253)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(253)] set; }
        [DispId(254)] int CyclicPostMethod { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(254)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(254)] set; }
        /// <summary>
        /// The lowercase method names are kept as they are because the names are not part of the
        /// vtable contract, but their positions are.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(255)] void setNotDPUpdate();
        /// <summary>
        /// The bool argument marshals as VARIANT_BOOL, following the interface default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(256)] void setJobHPCInfo([In] bool vbRunningAsPartOfRsmJobOnHpc);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(257)] void DisconnectRSMJob();
        [DispId(258)] object CustomResults { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(258)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(259)] object ResultProbe { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(259)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// JobProgressMap returns a typed IDSJobProgressMap interface pointer, so, unlike the
        /// object-typed getters, no cast is needed before use.
        /// </summary>
        [DispId(260)] IDSJobProgressMap JobProgressMap { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(260)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(261)] int WsheetSolCMenu { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(261)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(261)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(262)][return: MarshalAs(UnmanagedType.IDispatch)] object AddCustomResultForACT([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(263)][return: MarshalAs(UnmanagedType.IDispatch)] object AddBoltTool([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [DispId(264)] object BoltTools { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(264)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// PostProcessingMeshSource is an enum property that can be both read and written.
        /// </summary>
        [DispId(265)] DSPostProcessingMeshSourceType PostProcessingMeshSource { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(265)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(265)] set; }
        [DispId(266)] bool PostProcessingBeamStress { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(266)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(266)] set; }
        [DispId(352)] DSModalFrequencyDisplay ModalFrequencyDisplay { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(352)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(352)] set; }
        /// <summary>
        /// All four arguments are typed collection or progress interfaces, so the caller builds the
        /// IAnsDoubleColl and IAnsBSTRColl objects before the call. The result comes back as a
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(267)][return: MarshalAs(UnmanagedType.BStr)] string GenerateCDBFilesFromResultTime([In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pdTimeColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pdScaleFactorColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pbsMeshFileColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        /// <summary>
        /// This method has the same shape as the result-time variant except that the first
        /// collection is an IAnsIntColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(268)][return: MarshalAs(UnmanagedType.BStr)] string GenerateCDBFilesFromResultMode([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl piModeColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl pdScaleFactorColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pbsMeshFileColl, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(357)] void ExportProtoProperties([In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl pbsMeshFileColl);
        /// <summary>
        /// The collection here is passed as an untyped IDispatch object, not as IAnsUINTColl, so
        /// any object that exposes IDispatch compiles. The signed int return value is passed back
        /// unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(269)] int AddGroupedScopedACPResults([In] uint iResultType, [In, MarshalAs(UnmanagedType.IDispatch)] object pIAnsUINTColl);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(270)] void RefreshCNDTrackerData();
        /// <summary>
        /// AddGroupedScopedCustomResult uses the same untyped IDispatch collection parameter as
        /// AddGroupedScopedACPResults.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(271)] int AddGroupedScopedCustomResult([In, MarshalAs(UnmanagedType.IDispatch)] object pIAnsUINTColl);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(273)] void RefreshSelectedCNDTrackerData();
        /// <summary>
        /// contactRegionObjId is a single uint id. The bulk variant further down takes a typed
        /// IAnsUINTColl of ids instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(272)] void CreateProbeResultsForContactRegions([In] uint contactRegionObjId, [In] DSProbeResultType eProbeType);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(274)][return: MarshalAs(UnmanagedType.IDispatch)] object AddContactToolWithWorksheetScoping();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(275)][return: MarshalAs(UnmanagedType.IDispatch)] object AddCompositeFailureTool([In] uint toolType);
        [DispId(282)] object CompositeFailureTools { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(282)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        /// <summary>
        /// ElapsedRunTime, MemoryUsed and ResultFileSize are read-only doubles.
        /// </summary>
        [DispId(276)] double ElapsedRunTime { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(276)] get; }
        [DispId(277)] double MemoryUsed { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(277)] get; }
        [DispId(278)] double ResultFileSize { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(278)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(279)][return: MarshalAs(UnmanagedType.IDispatch)] object AddExpansionSettings();
        [DispId(280)] DSDistributedPostBehavior DistributedPostProcessing { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(280)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(280)] set; }
        /// <summary>
        /// MeshIfNeeded returns a signed int status that is separate from the HRESULT. A failing
        /// HRESULT throws before any int is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(281)] int MeshIfNeeded([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        /// <summary>
        /// Each Get method from here on is a separate call into the COM object. Reading several of
        /// them means several calls, and nothing is cached on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(283)] double GetMemoryAvailable();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(284)] uint GetNumCoresAvailable();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(285)] uint GetNumProcRequested();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(286)] uint GetNumGPURequested();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(287)] uint GetSolverOSType();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(288)] bool IsDistributedSolution();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(289)] bool IsGPUAccelerationRequested();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(290)] bool IsDataExtractionComplete();
        /// <summary>
        /// GetGPUType and GetMPIType return enums marshaled as their underlying integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(291)] DSGPUType GetGPUType();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(292)] DSMPIType GetMPIType();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(293)] uint GetNumMachinesRequested();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(294)] double GetMainThreadCPUTime();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(295)] double GetAllThreadsCPUTime();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(298)] bool IsEigenSolver();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(299)] DSEquationSolverType GetEquationSolverType();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(300)] DSEigenSolverType GetEigenSolverType();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(301)] bool IsUnsymmetricMatrixSolve();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(296)][return: MarshalAs(UnmanagedType.IDispatch)] object AddResponsePSDTool();
        [DispId(297)] bool PostProcessingLiveStress { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(297)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(297)] set; }
        [DispId(302)] DSExportShapeFileOptions ExportShapeFile { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(302)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(302)] set; }
        [DispId(303)] uint OptimizedShapeForResult { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(303)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(303)] set; }
        /// <summary>
        /// This method has no DispId. Both results come back through out bool parameters, marshaled
        /// as VARIANT_BOOL, so the caller must pass two variables to receive them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] void WriteTopologyOptimizationSolvedModelFiles([In, MarshalAs(UnmanagedType.BStr)] string bstrSTLname, [In, MarshalAs(UnmanagedType.BStr)] string bstrPMDBname, out bool pSTLStatus, out bool pPMDBStatus);
        /// <summary>
        /// The export type is a typed enum, and the single status comes back through an out bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] void WriteTopologyOptimizationOutputFiles([In, MarshalAs(UnmanagedType.BStr)] string bstrFileNameWithoutExtension, [In] DSTopologyOptimizationOutputs export_type, out bool export_status);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(304)] void AddSolveJobInJM([In, MarshalAs(UnmanagedType.BStr)] string bsDescriptor);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(305)] void RemoveSolveJobFromJM([In, MarshalAs(UnmanagedType.BStr)] string bsDescriptor);
        /// <summary>
        /// vbCompressData is a bool argument, and the result comes back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(306)][return: MarshalAs(UnmanagedType.BStr)] string ReadElementInfoFromResultFile([In] DSSolverComponentTypeEnum type, [In] bool vbCompressData);
        [DispId(308)] object FeederEnvironmentList { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(308)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(309)] uint CustomFeedersType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(309)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(310)][return: MarshalAs(UnmanagedType.BStr)] string ReadFEAComponentInfoFromResultFile();
        /// <summary>
        /// The IntPtr is passed as is, with no marshaling. Because it is passed by value, the [Out]
        /// attribute copies nothing back, and the callee can only write through the pointer into
        /// memory the caller allocated and must free. EditorBrowsable hides the method from
        /// IntelliSense, but it can still be called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(311)][EditorBrowsable(EditorBrowsableState.Never)] uint get_ResultTimePoints([Out] System.IntPtr pTimePoints);
        /// <summary>
        /// CreateResultsAtAllSets has no DispId and returns a typed IAnsIntColl rather than an
        /// IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] IAnsIntColl CreateResultsAtAllSets([In] uint resId);
        [DispId(312)] bool DoMeshRefinement { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(312)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(312)] set; }
        [DispId(313)] DSMeshRefinementType MeshRefinementType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(313)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(313)] set; }
        [DispId(314)] double TopoRefinementLower { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(314)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(314)] set; }
        [DispId(315)] double TopoRefinementUpper { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(315)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(315)] set; }
        /// <summary>
        /// NodeElemDataSet is returned as a VARIANT, like Branch, and the caller unboxes it.
        /// </summary>
        [DispId(316)] object NodeElemDataSet { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(316)][return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(317)] void AddResultPlotsToRepository();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(318)] void PauseResultPlotsInRepository();
        /// <summary>
        /// Both values come back through out parameters: a BSTR converted to a managed string, and
        /// a VARIANT_BOOL converted to a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(319)] void GetResultFileName([MarshalAs(UnmanagedType.BStr)] out string pResultFileName, out bool pIsDistributedPostForced);
        /// <summary>
        /// SetUpReaderOptions, despite the "Set" in its name, returns its only value through an out
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(320)] void SetUpReaderOptions([MarshalAs(UnmanagedType.BStr)] out string pResultFileName);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(321)] uint GetNumVirtualCoresAvailable();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(322)] double GetElapsedTime();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(323)] double GetTotalMemoryUsed();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(325)] double GetElementLoadBalRatio();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(326)][return: MarshalAs(UnmanagedType.BStr)] string GetProcessorModel();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(327)][return: MarshalAs(UnmanagedType.BStr)] string GetOperatingSystem();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(328)] DSSolverType GetSolverType();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(329)][return: MarshalAs(UnmanagedType.BStr)] string GetLicense();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(330)] uint GetNodes();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(331)] uint GetElements();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(332)][return: MarshalAs(UnmanagedType.BStr)] string GetGpuAcceleration();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(333)] uint GetLicenseCoresAvailable();
        /// <summary>
        /// GetSolutionStatistics returns nothing to the caller, and any effect it has stays inside
        /// the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(334)] void GetSolutionStatistics();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(335)] uint GetSolutionUnitSystem();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(336)] bool GetIOBound();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(337)] bool GetIsLatticeOptimization();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(338)] double GetIOWrite();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(339)] double GetIORead();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(340)] void CalculateRemoteResults([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(341)] void EnableRemoteResults([In] bool val);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(342)] void DownloadRemotePostInformation();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(343)] bool IsExpansionAvailable();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(344)] bool GetIsLevelSet();
        /// <summary>
        /// TransformIfNeeded returns a signed int in the same way as MeshIfNeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(345)] int TransformIfNeeded([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress);
        /// <summary>
        /// These three getters each take one signed int argument, and the COM object decides which
        /// values it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(346)] int get_UnitTypeByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(347)][return: MarshalAs(UnmanagedType.BStr)] string get_UnitStringByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(348)][return: MarshalAs(UnmanagedType.BStr)] string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// The single result is delivered through an out bool rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(350)] void GetAllowRemotePost(out bool pAllowRemotePost);
        /// <summary>
        /// Three separate IAnsBSTRColl arguments come before the final bool. They share a type, so
        /// the compiler cannot catch them being passed in the wrong order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(351)] void GenerateCDBFile([In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress piProgress, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl beforeCommands, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl afterCommands, [In, MarshalAs(UnmanagedType.Interface)] IAnsBSTRColl auxiliaryFiles, [In] bool vbBlockedFormat);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(353)][return: MarshalAs(UnmanagedType.BStr)] string get_AMStepIdentifierAtLoadStep([In] int iLoadStep);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(354)] bool GetMSUPHarmonicAnalysis();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(355)] double GetTimeToCombineDistributedFiles();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(356)][return: MarshalAs(UnmanagedType.IDispatch)] object AddTopoCriterion([In] DSTopoCriterionType type);
        /// <summary>
        /// The file name comes back through an out BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(358)] void GetAnalysisDataSpecFile([MarshalAs(UnmanagedType.BStr)] out string pResultFileName);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(359)] bool GetHasShapeOptimization();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(360)] bool GetIsX17TopologyOptimization();
        [DispId(361)] string RemotePostHost { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(361)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(361)] set; }
        /// <summary>
        /// IsDownloadingRemotePostInformation can be both read and written, unlike most of the
        /// Is-prefixed members, which are read-only or are methods.
        /// </summary>
        [DispId(363)] bool IsDownloadingRemotePostInformation { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(363)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(363)] set; }
        [DispId(364)] object CriterionList { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(364)][return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(365)][return: MarshalAs(UnmanagedType.BStr)] string GetDateOfRun();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(366)][return: MarshalAs(UnmanagedType.BStr)] string GetTimeOfRun();
        /// <summary>
        /// This method takes a uint row index and a BSTR key and returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(367)][return: MarshalAs(UnmanagedType.BStr)] string GetValueForSolutionTracking([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string bsKey);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(368)] int GetSolutionTrackingVectorLength();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(369)] void DeleteRow([In] uint index);
        /// <summary>
        /// getCanPostProcess has no DispId and takes the bool by ref. The variable must be
        /// initialised before the call, its value is sent in, and the callee may overwrite it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] void getCanPostProcess(ref bool pVal);
        /// <summary>
        /// updateCanPostProcess has no DispId and no arguments, and is reached only by vtable
        /// position from C#.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] void updateCanPostProcess();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(370)][return: MarshalAs(UnmanagedType.BStr)] string GetValueForResultTracking([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string bsKey);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(371)] int GetResultTrackingVectorLength();
        /// <summary>
        /// getResultFileRevision has no DispId and returns a signed int directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)] int getResultFileRevision();
        /// <summary>
        /// The id collection is again an untyped IDispatch object, passed after the progress
        /// interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(372)] void ExecutePostCommands([In, MarshalAs(UnmanagedType.Interface)] IAnsProgress pProgress, [In, MarshalAs(UnmanagedType.IDispatch)] object pIAnsUINTCollDisp);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(373)][return: MarshalAs(UnmanagedType.BStr)] string GetFormattedValue([In] double _value, [In] int unitType);
        /// <summary>
        /// This bulk variant takes a typed IAnsUINTColl of object ids and one probe type that
        /// applies to all of them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(374)] void BulkCreateProbeResultsForContactRegions([In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl piObjIdsColl, [In] DSProbeResultType eProbeType);
        /// <summary>
        /// Both outputs come back as IUnknown pointers wrapped as object. The caller casts each one
        /// to the interface it needs, which runs QueryInterface, and an unsupported interface
        /// throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(375)] void CreateDeformedModel([In] double dResultTime, [In, MarshalAs(UnmanagedType.Interface)] IAnsUINTColl pBodyIds, [In] double dScaleFactor, [In, MarshalAs(UnmanagedType.Interface)] IAnsProgress pProgress, [In] bool vbGeometryOnly, [MarshalAs(UnmanagedType.IUnknown)] out object ppPmPartMgrUnk, [MarshalAs(UnmanagedType.IUnknown)] out object ppAssemblyMeshUnk);
        /// <summary>
        /// The three trailing bools are positional flags marshaled as VARIANT_BOOL. The bool result
        /// is separate from the exception raised by a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(376)] bool WriteDeformationResultObj([In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In] bool vbExportPerResult, [In] bool vbWriteDeformedNodeLocations, [In] bool vbWriteDeformationsInNormal);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(377)][return: MarshalAs(UnmanagedType.IDispatch)] object AddExtraMesh();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(378)][return: MarshalAs(UnmanagedType.IDispatch)] object AddPythonCodeEventBased();
        /// <summary>
        /// ResourcePredict returns a DSResourcePredictError enum as its result. This value is
        /// separate from the HRESULT, so a failing HRESULT still throws before any enum value is
        /// seen.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(379)] DSResourcePredictError ResourcePredict([In, MarshalAs(UnmanagedType.Interface)] IAnsIntColl ppColl);
        /// <summary>
        /// The two input BSTRs go in first. The bool and the two strings then come back through out
        /// parameters and arrive as managed values.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(380)] void PopUpDCSCredentialsDlg([In, MarshalAs(UnmanagedType.BStr)] string bsDCSUserName, [In, MarshalAs(UnmanagedType.BStr)] string bsDCSUrl, out bool bDialogCanceled, [MarshalAs(UnmanagedType.BStr)] out string pass, [MarshalAs(UnmanagedType.BStr)] out string username);
        [DispId(381)] string ResultFileDirectory { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(381)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(382)] string ResultFileName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(382)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// ResultFileUnitSystem returns a typed unit-system enum.
        /// </summary>
        [DispId(383)] WBUnitSystemType ResultFileUnitSystem { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(383)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(384)][return: MarshalAs(UnmanagedType.IDispatch)] object AddScriptDefinedResult([In, MarshalAs(UnmanagedType.IDispatch)] object piSelectMgr);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(385)] uint GetNumberOfDOF();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(386)] uint GetSparseMode();
        [DispId(387)] bool ResourcePredictedInSession { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(387)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(387)] set; }
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(388)] bool GetIsDensityBasedOptimization();
        [DispId(389)] string ResultFileTimestamp { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(389)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// RelinkResultFile takes a BSTR file name. ReloadResultFile takes no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(390)] void RelinkResultFile([In, MarshalAs(UnmanagedType.BStr)] string bsFilename);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(392)] void ReloadResultFile();
        /// <summary>
        /// IsResultFileSameAsLoaded takes a file name to compare, whereas IsResultFileChanged takes
        /// none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(393)] bool IsResultFileSameAsLoaded([In, MarshalAs(UnmanagedType.BStr)] string bsFilename);
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(394)] bool IsResultFileChanged();
        [MethodImpl(MethodImplOptions.InternalCall)][DispId(395)] void CheckDCSJobStatus();
        /// <summary>
        /// IsRSMJobSubmitted and IsRemoteFilesDownloading are bool properties that can be both read
        /// and written, marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(396)] bool IsRSMJobSubmitted { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(396)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(396)] set; }
        [DispId(397)] bool IsRemoteFilesDownloading { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(397)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(397)] set; }
        /// <summary>
        /// DCSPendingSubmissions is read-only and is the last slot. Any new member must be declared
        /// after it so that existing slot positions stay unchanged.
        /// </summary>
        [DispId(398)] int DCSPendingSubmissions { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(398)] get; }
    }
}
