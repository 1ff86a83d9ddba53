/*
 * Declares the managed side of a COM boundary: one dual interface for a solver proxy, three enums
 * with fixed integer values, and an imported COM class whose methods the runtime forwards to a
 * native analysis-settings object. No method here has a managed body. Every call crosses into COM
 * through the runtime, and the interop marshaler converts strings, booleans, interface pointers
 * and out values in each direction. Callers set up settings with save or resume and read them back
 * one value at a time through the many get methods. Each getter writes a single number to its out
 * parameter and returns nothing.
 */
namespace Melmedex.Common.Interop.AutodynSolverAddIn {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.AFxCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;
    
    
    /// <summary>
    /// ComImport plus the Guid makes this interface the managed view of an existing COM interface
    /// with that IID. Members are laid out in declaration order, so reordering, inserting or
    /// removing members shifts the vtable slots and breaks calls into the native object. Because
    /// the interface is dual, callers can bind early through the vtable or late through IDispatch,
    /// where the DispId values are used instead.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("433f90eb-127d-4e09-b892-33fee4c1569f")]
    public interface IAutodynSolverProxy {
        
        /// <summary>
        /// The property and both of its accessors carry DispId 1, so a late-bound IDispatch call
        /// for Name resolves to the same member as the vtable accessors. A changed id would leave
        /// late-bound callers reaching a different member or none.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            // The returned BSTR is turned into a managed string by the marshaler, and the native
            // string is released after the copy. A null BSTR comes back as null.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // In-only BSTR parameter: the marshaler allocates a BSTR from the managed string for
            // the call and frees it afterwards, so the native side must copy anything it wants to
            // keep. A null string is passed as a null BSTR.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Same marshaling as Name, under DispId 2. Both properties are plain strings at this
        /// boundary, and no format or allowed values are checked on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string Solver {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Takes a physics type and a simulation type as enum values and reports the result through
        /// vbIsValid rather than a return value. Because the flag is ref and not out, the caller's
        /// current value is also passed in, so initialize it before the call. Under the default COM
        /// marshaling for bool in an interface, it crosses as a VARIANT_BOOL. A failing HRESULT
        /// surfaces as an exception rather than as a false flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CheckSolverValidity(
                    DSPhysicsType ePhysicsType, 
                    DSSimulationType eAnalysisType, 
                    ref bool vbIsValid);
    }
    
    /// <summary>
    /// Names ten float properties of a material with explicit values running contiguously from 0 to
    /// 9. Since the numbers are set by hand, inserting, reordering or renumbering a member changes
    /// what any stored or exchanged integer means.
    /// </summary>
    public enum MaterialFloats {
        
        MF_Density = 0,
        
        MF_ShearModulus = 1,
        
        MF_BulkModulus = 2,
        
        MF_YieldStress = 3,
        
        MF_SpecificHeat = 4,
        
        MF_ThermalConductivity = 5,
        
        MF_ReferenceTemp = 6,
        
        MF_YoungsModulus = 7,
        
        MF_PoissonsRatio = 8,
        
        /// <summary>
        /// Last and highest member at 9. Code that sizes a table from this enum needs a count of
        /// 10, one more than this value.
        /// </summary>
        MF_SpecificInternalEnergy = 9,
    }
    
    /// <summary>
    /// Names nine integer properties of a material with explicit values from 0 to 8, contiguous
    /// like MaterialFloats. The two enums are separate numbering spaces: MI_EosType and
    /// MF_ShearModulus both equal 1, so a value is only meaningful together with its enum type.
    /// </summary>
    public enum MaterialIntegers {
        
        MI_MatID = 0,
        
        MI_EosType = 1,
        
        MI_EosSubType = 2,
        
        MI_StrType = 3,
        
        MI_StrSubType = 4,
        
        MI_FaiType = 5,
        
        MI_FaiSubType = 6,
        
        MI_CrackSoftening = 7,
        
        /// <summary>
        /// Highest member at 8, giving nine members in all.
        /// </summary>
        MI_Stochastic = 8,
    }
    
    /// <summary>
    /// Two-member enum with explicit values 0 and 1. Adding a member needs a new explicit value so
    /// that existing numbers keep their meaning.
    /// </summary>
    public enum UpstreamType {
        
        US_Mesh = 0,
        
        US_Mech = 1,
    }
    
    /// <summary>
    /// TypeLibType value 2 is the FCanCreate flag, marking the coclass as creatable. ComImport with
    /// this Guid as the CLSID means that creating an instance with new asks COM to create the
    /// native object; no managed state exists. ClassInterfaceType.None means no class interface is
    /// generated, so COM clients reach the members only through IAnalysisSettingsAddIn.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("9de4335f-4edc-4560-b415-1aa3d4c5bbb8")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public class _AnalysisSettingsAddInClass : IAnalysisSettingsAddIn {
        
        /// <summary>
        /// Hands an IAnsMultiplatformStream to the native object as an in-only interface pointer.
        /// The marshaler passes the COM interface, or wraps a managed implementation, and the
        /// stream stays owned by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void save(
                    [System.Runtime.InteropServices.In()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    IAnsMultiplatformStream pMPStream);
        
        /// <summary>
        /// Takes the same in-only stream type as save. The order of saves and resumes is not
        /// enforced here, and any error the native side raises arrives as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void resume(
                    [System.Runtime.InteropServices.In()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                    IAnsMultiplatformStream pMPStream);
        
        /// <summary>
        /// The getters from here to the end of the class all share one shape: a void method with a
        /// single out parameter marked [Out], so only the native value travels back. A failing
        /// HRESULT is thrown as an exception, and the out value should not be used when that
        /// happens. Int results are passed back as raw codes or counts; this class maps none of
        /// them to an enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTerminateAt(
                    [System.Runtime.InteropServices.Out()]
                    out int terminateAt);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTerminateAtCycle(
                    [System.Runtime.InteropServices.Out()]
                    out int terminateAtCycle);
        
        /// <summary>
        /// Termination values are split by type: getTerminateAtTime and getTerminateAtEnergyError
        /// return double, while getTerminateAt, getTerminateAtCycle and getReferenceEnergyCycle
        /// return int. Switching an out type between int and double changes the native signature
        /// and would corrupt the returned value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTerminateAtTime(
                    [System.Runtime.InteropServices.Out()]
                    out double terminateAtTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTerminateAtEnergyError(
                    [System.Runtime.InteropServices.Out()]
                    out double terminateAtEnergyError);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getReferenceEnergyCycle(
                    [System.Runtime.InteropServices.Out()]
                    out int refEnergyCycle);
        
        /// <summary>
        /// The three time-step limits and the safety factor all come back as separate doubles.
        /// Nothing here checks that the minimum is below the maximum, so any ordering must be
        /// checked by the caller if it matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getInitialTimeStep(
                    [System.Runtime.InteropServices.Out()]
                    out double initTimeStep);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMinimumTimeStep(
                    [System.Runtime.InteropServices.Out()]
                    out double minTimeStep);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMaximumTimeStep(
                    [System.Runtime.InteropServices.Out()]
                    out double maxTimeStep);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTimeStepSafetyFactor(
                    [System.Runtime.InteropServices.Out()]
                    out double timeStepSafetyFactor);
        
        /// <summary>
        /// Mass-scaling settings mix types: getAutomaticMassScaling and getMaxElementScaling return
        /// int, while getMinCFLTime and getMaxPartScaling return double. Use the declared type of
        /// each out parameter as the contract rather than assuming one type for the group.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getAutomaticMassScaling(
                    [System.Runtime.InteropServices.Out()]
                    out int massScaling);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMinCFLTime(
                    [System.Runtime.InteropServices.Out()]
                    out double minCFL);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMaxElementScaling(
                    [System.Runtime.InteropServices.Out()]
                    out int maxElementScaling);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMaxPartScaling(
                    [System.Runtime.InteropServices.Out()]
                    out double maxPartScaling);
        
        /// <summary>
        /// Returns an int frequency on its own, separate from the Freq getters of the output,
        /// restart, probe, energy summary and exedit groups further down.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getFrequency(
                    [System.Runtime.InteropServices.Out()]
                    out int frequency);
        
        /// <summary>
        /// Reads the native object's current cycle at the time of the call. Repeated calls can
        /// return different values if the native state changes in between.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getCurrentCycle(
                    [System.Runtime.InteropServices.Out()]
                    out int currentCycle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMaximumEnergyError(
                    [System.Runtime.InteropServices.Out()]
                    out double mexEnergyError);
        
        /// <summary>
        /// The units come back as an int code. No enum or conversion is defined for it in this
        /// class.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSolverUnits(
                    [System.Runtime.InteropServices.Out()]
                    out int units);
        
        /// <summary>
        /// The shell and beam settings from here through getTetPressureIntegration mostly return
        /// int settings. The two exceptions are getShearCorrectionFactor and
        /// getBeamTimeSafteyFactor, which return double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSublayers(
                    [System.Runtime.InteropServices.Out()]
                    out int iSublayers);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getShearCorrectionFactor(
                    [System.Runtime.InteropServices.Out()]
                    out double setting);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getBCWWarpCorrection(
                    [System.Runtime.InteropServices.Out()]
                    out int setting);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getThicknessUpdate(
                    [System.Runtime.InteropServices.Out()]
                    out int setting);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getInteriaUpdate(
                    [System.Runtime.InteropServices.Out()]
                    out int setting);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getBeamSolutionType(
                    [System.Runtime.InteropServices.Out()]
                    out int setting);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getBeamTimeSafteyFactor(
                    [System.Runtime.InteropServices.Out()]
                    out double setting);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getHexIntegrationType(
                    [System.Runtime.InteropServices.Out()]
                    out int setting);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getTetPressureIntegration(
                    [System.Runtime.InteropServices.Out()]
                    out int setting);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getDensityUpdate(
                    [System.Runtime.InteropServices.Out()]
                    out int densityUpdate);
        
        /// <summary>
        /// The SPH time-step and density factors come back as doubles, while
        /// getSPHDensityCutoffControl returns an int setting. Whether the minimum density factor is
        /// below the maximum is not enforced here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSPHMinTimeStep(
                    [System.Runtime.InteropServices.Out()]
                    out double sphMinTimestep);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSPHMinDensityFactor(
                    [System.Runtime.InteropServices.Out()]
                    out double sphMinDensityFactor);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSPHMaxDensityFactor(
                    [System.Runtime.InteropServices.Out()]
                    out double sphMaxDensityFactor);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getSPHDensityCutoffControl(
                    [System.Runtime.InteropServices.Out()]
                    out int setting);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMinVelocity(
                    [System.Runtime.InteropServices.Out()]
                    out double minVelocity);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMaxVelocity(
                    [System.Runtime.InteropServices.Out()]
                    out double maxVelocity);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getRadiusCutoff(
                    [System.Runtime.InteropServices.Out()]
                    out double radiusCutoff);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getMinimumStrainRateCutoff(
                    [System.Runtime.InteropServices.Out()]
                    out double minimumStrainRateCutoff);
        
        /// <summary>
        /// getEulerTrack returns an int. The velocity limits, radius cutoff and strain-rate cutoff
        /// just above it all return doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getEulerTrack(
                    [System.Runtime.InteropServices.Out()]
                    out int eulerTrack);
        
        /// <summary>
        /// The artificial viscosity coefficients come in linear and quadratic pairs: one pair
        /// through these two getters and a second, SPH pair through getLinearViscositySPH and
        /// getQuadraticViscositySPH. All four coefficients are doubles.
        /// getLinearViscosityInExpansion and getArtificialViscosityForShells return int settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getLinearArtificialViscosity(
                    [System.Runtime.InteropServices.Out()]
                    out double linearAV);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getQuadraticArtificialViscosity(
                    [System.Runtime.InteropServices.Out()]
                    out double quadraticAV);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getLinearViscosityInExpansion(
                    [System.Runtime.InteropServices.Out()]
                    out int linearVIE);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getArtificialViscosityForShells(
                    [System.Runtime.InteropServices.Out()]
                    out int artificialVFS);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getLinearViscositySPH(
                    [System.Runtime.InteropServices.Out()]
                    out double linearAV);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getQuadraticViscositySPH(
                    [System.Runtime.InteropServices.Out()]
                    out double quadraticAV);
        
        /// <summary>
        /// getHourglassDamping returns an int setting, while the two coefficient getters after it
        /// and getStaticDamping return doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getHourglassDamping(
                    [System.Runtime.InteropServices.Out()]
                    out int hourglassDamping);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getHourglassDampingV1(
                    [System.Runtime.InteropServices.Out()]
                    out double hourglassDampingV1);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getHourglassDampingV2(
                    [System.Runtime.InteropServices.Out()]
                    out double hourglassDampingV2);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getStaticDamping(
                    [System.Runtime.InteropServices.Out()]
                    out double staticDamping);
        
        /// <summary>
        /// Output, restart, probe, energy summary and exedit each expose the same four getters:
        /// Type as int, Cycle as int, Time as double and Freq as int. Keeping that order and those
        /// types matters, because each extern binds to a fixed native signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getOutputType(
                    [System.Runtime.InteropServices.Out()]
                    out int outputType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getOutputCycle(
                    [System.Runtime.InteropServices.Out()]
                    out int outputCycle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getOutputTime(
                    [System.Runtime.InteropServices.Out()]
                    out double outputTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getOutputFreq(
                    [System.Runtime.InteropServices.Out()]
                    out int freq);
        
        /// <summary>
        /// Restart group with the same Type, Cycle, Time and Freq layout as the output group above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getRestartType(
                    [System.Runtime.InteropServices.Out()]
                    out int restartType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getRestartCycle(
                    [System.Runtime.InteropServices.Out()]
                    out int restartCycle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getRestartTime(
                    [System.Runtime.InteropServices.Out()]
                    out double restartTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getRestartFreq(
                    [System.Runtime.InteropServices.Out()]
                    out int freq);
        
        /// <summary>
        /// Probe group, same four-getter layout; getProbeTime is the only double among them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getProbeType(
                    [System.Runtime.InteropServices.Out()]
                    out int probeType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getProbeCycle(
                    [System.Runtime.InteropServices.Out()]
                    out int probeCycle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getProbeTime(
                    [System.Runtime.InteropServices.Out()]
                    out double probeTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getProbeFreq(
                    [System.Runtime.InteropServices.Out()]
                    out int freq);
        
        /// <summary>
        /// Energy-summary group, again Type, Cycle, Time and Freq, with only the Time value as a
        /// double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getEnergySummaryType(
                    [System.Runtime.InteropServices.Out()]
                    out int energySummaryType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getEnergySummaryCycle(
                    [System.Runtime.InteropServices.Out()]
                    out int energySummaryCycle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getEnergySummaryTime(
                    [System.Runtime.InteropServices.Out()]
                    out double energySummaryTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getEnergySummaryFreq(
                    [System.Runtime.InteropServices.Out()]
                    out int freq);
        
        /// <summary>
        /// Exedit group, the last of the five scheduled groups, with the same types as the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExeditType(
                    [System.Runtime.InteropServices.Out()]
                    out int exeditType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExeditCycle(
                    [System.Runtime.InteropServices.Out()]
                    out int exeditCycle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExeditTime(
                    [System.Runtime.InteropServices.Out()]
                    out double exeditTime);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getExeditFreq(
                    [System.Runtime.InteropServices.Out()]
                    out int freq);
        
        /// <summary>
        /// The erosion settings alternate int flags, passed out through parameters named eYN, with
        /// double thresholds: a geometric strain limit and a minimum element time step. Each flag
        /// and its threshold are separate calls, so reading a consistent pair takes two round trips
        /// to the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getErosionOnGeometricStrain(
                    [System.Runtime.InteropServices.Out()]
                    out int eYN);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getErosionGeometricStrainLimit(
                    [System.Runtime.InteropServices.Out()]
                    out double dLimit);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getErosionOnMaterialFailure(
                    [System.Runtime.InteropServices.Out()]
                    out int eYN);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getErosionOnMimimumElementTimestep(
                    [System.Runtime.InteropServices.Out()]
                    out int eYN);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getErosionMimimumElementTimestep(
                    [System.Runtime.InteropServices.Out()]
                    out double dTime);
        
        /// <summary>
        /// Final getter, an int flag like the other eYN outputs. New members added to this class
        /// need the same InternalCall extern form, with no managed body.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void getErosionRetainInertia(
                    [System.Runtime.InteropServices.Out()]
                    out int eYN);
    }
}
