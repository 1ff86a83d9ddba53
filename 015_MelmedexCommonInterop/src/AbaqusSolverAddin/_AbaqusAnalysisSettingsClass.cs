/*
 * Managed wrapper for a COM class that holds the settings of an Abaqus analysis. Every member is
 * an extern InternalCall, so the runtime forwards each call through the IAbaqusAnalysisSettings
 * interface to the underlying COM object, and no logic runs in managed code. Most properties are
 * read-only. The ID, the solver file base name, the notify flag, the two restart values and the
 * archive path can also be written. Strings cross the boundary as BSTRs, and the two stream
 * methods hand an IAnsMultiplatformStream interface pointer to the COM side.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    /// <summary>
    /// ClassInterfaceType.None means the runtime generates no class interface, so instances are
    /// reached only through the implemented interface. The Guid is the class ID used when the COM
    /// object is created, and TypeLibType(2) is the FCanCreate flag, which marks the class as
    /// creatable.
    /// </summary>
    [TypeLibType(2)]
    [Guid("4612AA7E-A163-4241-90A4-B7781212B772")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class _AbaqusAnalysisSettingsClass : IAbaqusAnalysisSettings
    {
        /// <summary>
        /// Passes the stream as an [In] COM interface pointer, so nothing is marshaled back into
        /// the argument. ResumeDB takes the same stream type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveDB([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeDB([In][MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream pMPStream);

        /// <summary>
        /// Write-only, because there is no getter: managed code can assign the ID but cannot read
        /// it back through this class.
        /// </summary>
        public virtual extern uint AnalysisSettingsID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum getters such as this one pass through whatever integer the COM object returns. No
        /// range check happens on the managed side, so an unlisted value arrives as an unnamed enum
        /// value.
        /// </summary>
        public virtual extern DSPhysicsType PhysicsType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern DSSimulationType AnalysisType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int NumModesToFind
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool RangeSearch
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern double MinFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern double MaxFrequency
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern int HarmonicIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool UseLargeDeformation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns an AbaqusSolverType, whose named members are 1 to 3. Any other integer passes
        /// through unchanged.
        /// </summary>
        public virtual extern AbaqusSolverTypes.AbaqusSolverType SolverType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool EnablesCatCoupling
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Step counts here are uint, so they cannot be negative, while the time and frequency
        /// values are double.
        /// </summary>
        public virtual extern uint NumberOfSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern uint CurrentStepNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern double EndTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern uint StepMaximumIncrement
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern DSAutoTimeSteppingType UseAutoTimeStepping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern DSTimeStepDefineByType TimeStepDefineby
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern uint InitialSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern uint MinimumSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern uint MaximumSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern uint NumberOfSubSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern double InitialTimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern double MinimumTimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern double MaximumTimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool CarryOverTimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern double TimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool CalculateStress
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool CalculateStrain
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool CalculateContact
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool CalculateThermalFlux
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool CalculateRadiation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern DSTimePointsOptions CalculateResultsAtTimePoints
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern DSFutureIntentType FutureIntent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The BStr return marshaling turns the COM BSTR into a managed string.
        /// </summary>
        public virtual extern string SolverFilesDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        public virtual extern string SolverFilesRelativeDirectory
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Read-write: the setter marshals the managed string to a BSTR that is passed in only.
        /// </summary>
        public virtual extern string SolverFilesBaseName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        public virtual extern bool CleanupOptionalAbaqusFiles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        public virtual extern bool NonLinear
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The getter and setter are separate COM calls. A value read back reflects what the COM
        /// object stores, not a managed field.
        /// </summary>
        public virtual extern bool IgnoreNotify
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Restart and RestartAtLoadStep are independent read-write properties, and setting one
        /// does nothing to the other on the managed side.
        /// </summary>
        public virtual extern bool Restart
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        public virtual extern uint RestartAtLoadStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        public virtual extern string GlobalArchiveFilePath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. Any effect shows only in the COM object's state,
        /// or as a COMException when the call returns a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RestoreGlobaleArchiveFile();
    }
}
