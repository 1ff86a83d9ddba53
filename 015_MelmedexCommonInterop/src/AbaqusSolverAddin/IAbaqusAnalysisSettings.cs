/*
 * Declares a COM interface through which code reads analysis settings held by a native object.
 * These cover physics and analysis type, modal search range, step and time-step controls, which
 * results to calculate, and solver file locations. Settings are saved to and restored from an
 * IAnsMultiplatformStream through SaveDB and ResumeDB. The settings id, base name, restart options
 * and archive path can be written; the rest are read-only.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    /// <summary>
    /// InterfaceIsIUnknown means calls go by vtable slot in declaration order, with each getter and
    /// setter taking its own slot. Adding, removing or reordering any member here, including
    /// RestoreGlobaleArchiveFile at the end, would call the wrong native function.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.Guid("b9bc3f30-7504-41f3-83a6-dc3cf7759b0b")]
    public interface IAbaqusAnalysisSettings
    {
        // Methods
        void SaveDB([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);
        /// <summary>
        /// Both stream methods take the stream as an interface pointer marked In and return
        /// nothing, so a failing HRESULT surfaces as an exception.
        /// </summary>
        void ResumeDB([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Melmedex.Common.Interop.AnsCoreObjects.IAnsMultiplatformStream pMPStream);
        // Properties
        uint AnalysisSettingsID { [param: global::System.Runtime.InteropServices.In] set; }
        global::Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType PhysicsType { get; }
        global::Melmedex.Common.Interop.DSObjectTypes.DSSimulationType AnalysisType { get; }
        int NumModesToFind { get; }
        bool RangeSearch { get; }
        double MinFrequency { get; }
        double MaxFrequency { get; }
        int HarmonicIndex { get; }
        bool UseLargeDeformation { get; }
        global::Melmedex.Common.Interop.AbaqusSolverTypes.AbaqusSolverType SolverType { get; }
        bool EnablesCatCoupling { get; }
        uint NumberOfSteps { get; }
        uint CurrentStepNumber { get; }
        double EndTime { get; }
        uint StepMaximumIncrement { get; }
        global::Melmedex.Common.Interop.DSObjectTypes.DSAutoTimeSteppingType UseAutoTimeStepping { get; }
        global::Melmedex.Common.Interop.DSObjectTypes.DSTimeStepDefineByType TimeStepDefineby { get; }
        uint InitialSteps { get; }
        uint MinimumSteps { get; }
        uint MaximumSteps { get; }
        uint NumberOfSubSteps { get; }
        double InitialTimeStep { get; }
        double MinimumTimeStep { get; }
        double MaximumTimeStep { get; }
        bool CarryOverTimeStep { get; }
        double TimeStep { get; }
        bool CalculateStress { get; }
        bool CalculateStrain { get; }
        bool CalculateContact { get; }
        bool CalculateThermalFlux { get; }
        bool CalculateRadiation { get; }
        global::Melmedex.Common.Interop.DSObjectTypes.DSTimePointsOptions CalculateResultsAtTimePoints { get; }
        global::Melmedex.Common.Interop.DSObjectTypes.DSFutureIntentType FutureIntent { get; }
        /// <summary>
        /// Each BStr getter returns a native BSTR that interop turns into a .NET string and frees,
        /// so callers receive an ordinary string.
        /// </summary>
        string SolverFilesDirectory { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        string SolverFilesRelativeDirectory { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; }
        string SolverFilesBaseName { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        bool CleanupOptionalAbaqusFiles { get; }
        bool NonLinear { get; }
        /// <summary>
        /// IgnoreNotify, Restart, RestartAtLoadStep, SolverFilesBaseName and GlobalArchiveFilePath
        /// are the only settings besides the id that have setters.
        /// </summary>
        bool IgnoreNotify { get; [param: global::System.Runtime.InteropServices.In] set; }
        bool Restart { get; [param: global::System.Runtime.InteropServices.In] set; }
        uint RestartAtLoadStep { get; [param: global::System.Runtime.InteropServices.In] set; }
        string GlobalArchiveFilePath { [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] get; [param: global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] set; }
        // Methods
        void RestoreGlobaleArchiveFile();

    }
}
