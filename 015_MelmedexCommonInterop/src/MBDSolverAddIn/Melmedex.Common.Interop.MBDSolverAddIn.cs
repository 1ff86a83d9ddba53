/*
 * Declares two COM-imported classes whose members have no managed bodies. The runtime passes each
 * call to the underlying COM object through the interface the class implements, so every value is
 * stored, and any check applied, on the COM side. The first class is a settings table read and
 * written per load step: each Get method takes the step index, and each Put method takes the step
 * index and then the value. It also has a few properties that hold one value for the whole object.
 * The second class describes one acceleration input with raw value arrays passed as native
 * pointers, a time window, nine rotation values and an expression string. Warning 1591 is turned
 * off so these public members need no XML documentation.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// With ComImport and this Guid, `new _MBDAnalysisSettingsClass()` creates the COM object
    /// registered under that CLSID instead of a managed instance, and it throws a COMException when
    /// no such class is registered. TypeLibType value 2 is TypeLibTypeFlags.FCanCreate, which marks
    /// the coclass as creatable. ClassInterfaceType.None exposes no class interface, so COM clients
    /// reach the object only through IMBDAnalysisSettings.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4473e9d5-4b2d-45f6-a069-616bda3402c6")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MBDAnalysisSettingsClass : IMBDAnalysisSettings
    {
        /// <summary>
        /// Each Get shares a DispId sequence with the Put that follows it (1 and 2 here, up to 47
        /// and 48). Late-bound IDispatch callers address members by these numbers, so renumbering
        /// breaks them. iStep goes to the COM object unchecked, so the index base and what happens
        /// outside the step count are decided there.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// The step index is the only selector, so giving several load steps the same time step
        /// takes one PutTimeStep call per index. The double is sent as is, so zero or a negative
        /// value reaches the COM object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double timeStep);
        
        /// <summary>
        /// Reads the per-step tolerance as a plain double. No managed code clamps it, so the caller
        /// gets exactly what the COM object returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetAssyTolerance([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Because the argument order is step index first and tolerance second, swapping them still
        /// compiles once the int converts to double. Such a call writes to the wrong step with the
        /// wrong value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutAssyTolerance([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double tol);
        
        /// <summary>
        /// The initial time step is kept apart from the step read by GetTimeStep, at its own DispId
        /// 5, so reading one never returns the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetInitialTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Writes the initial step for one load step. The parameter is named step, but it is a
        /// double duration and not an index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutInitialTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double step);
        
        /// <summary>
        /// End time is stored per load step and is separate from the StartTime and EndTime pair on
        /// the acceleration class below. Nothing in this code links the two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetEndTime([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Each call sets only the load step named by iStep. An end time earlier than anything else
        /// is not compared here against other steps or start times.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutEndTime([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double endTime);
        
        /// <summary>
        /// Returns the time step control switch as a managed bool. The runtime converts the COM
        /// boolean to it according to the interface definition.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetTimeStepControl([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// vbOn turns the per-step switch on or off. As with the other bool flags, the factor and
        /// limits at later DispIds are separate calls and are not changed by this one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutTimeStepControl([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] bool vbOn);
        
        /// <summary>
        /// The time step factor is a per-step double, read through DispId 11.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetTimeStepFactor([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Writes the factor for one step. No range such as greater than zero is enforced in
        /// managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutTimeStepFactor([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double factor);
        
        /// <summary>
        /// The energy tolerance value and its on/off switch at DispIds 39 and 40 are separate
        /// calls. Reading this value says nothing about whether it is active.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetEnergyTolerance([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Setting the tolerance does not by itself call PutEnergyToleranceActivity. A caller that
        /// wants it used sets both.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutEnergyTolerance([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double tol);
        
        /// <summary>
        /// The maximum and minimum time steps are read and written through independent calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetMaxTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// No managed code compares this against PutMinTimeStep, so a maximum below the minimum is
        /// passed on unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutMaxTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double step);
        
        /// <summary>
        /// Reads the per-step minimum time step as a double.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetMinTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Writes the minimum for one load step. Ordering it against the maximum is left to the
        /// caller and the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutMinTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double step);
        
        /// <summary>
        /// The output step count comes back as uint, so it is never negative on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint GetNumberOfOutputTimeSteps([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// iNumOfSteps is uint, so a negative int must not be cast into it. Unchecked, (uint)(-1)
        /// becomes 4294967295, and in a checked context the cast throws OverflowException.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutNumberOfOutputTimeSteps([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] uint iNumOfSteps);
        
        /// <summary>
        /// The position correction flag is a per-step bool and is independent of the velocity
        /// correction flag at DispId 23.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetPositionCorrection([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Turns position correction on or off for the step given by iStep only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutPositionCorrection([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] bool vbOn);
        
        /// <summary>
        /// Reads the velocity correction flag for one step. It has its own DispId pair, so it can
        /// differ from the position flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetVelocityCorrection([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Writes the velocity correction flag. This call does not touch the position flag or the
        /// correction type at DispId 44.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutVelocityCorrection([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] bool vbOn);
        
        /// <summary>
        /// Reads the per-step dropoff tolerance as a double.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetDropoffTolerance([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// val is passed straight through. Any limits on it are applied, if at all, by the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutDropoffTolerance([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double val);
        
        /// <summary>
        /// Returns an MBDIntegrationMethod value. An integer the COM object returns outside the
        /// named members still arrives as that enum type, so switch statements should have a
        /// default case.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.MBDSolverAddIn.MBDIntegrationMethod GetIntegrationMethod([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// intType is an enum and not an int, but a cast such as (MBDIntegrationMethod)7 still
        /// compiles and is sent unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutIntegrationMethod([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.MBDSolverAddIn.MBDIntegrationMethod intType);
        
        /// <summary>
        /// Unlike the bool flags, stabilization crosses as an int. Values other than 0 and 1 can
        /// appear, and their meaning is not fixed by this code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetUseStabilization([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// newVal is any int. Which values the COM object accepts is not checked on this side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutUseStabilization([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] int newVal);
        
        /// <summary>
        /// Alpha is a per-step double, while RhoInf at DispId 38 is a single property for the whole
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetAlpha([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Writes alpha for one load step. Beta is set by a separate call, so changing one leaves
        /// the other as it was.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutAlpha([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Reads beta for the step given by iStep.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetBeta([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Writes beta for one load step, with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutBeta([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Holds one count for the whole object, with one DispId for both accessors as a COM
        /// property has. It is uint while the step methods take an int iStep, so loops need a cast.
        /// A count above int.MaxValue, 2147483647, would turn negative when cast unchecked to int.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern uint NumberOfLoadSteps
        {
            // The getter is its own InternalCall, so each read goes to the COM object and is not
            // cached in managed code.
            [System.Runtime.InteropServices.DispId(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter's incoming value is marked In, so it is only sent to the COM object and
            // never written back.
            [System.Runtime.InteropServices.DispId(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Reads the per-step carry-over flag as a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetCarryOverTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Sets the carry-over flag for one step. Other steps keep whatever the COM object holds
        /// for them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutCarryOverTimeStep([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] bool vbOn);
        
        /// <summary>
        /// RhoInf takes no step index, so one value serves the whole settings object, unlike the
        /// per-step Alpha and Beta.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern double RhoInf
        {
            // Each read of RhoInf is a call into the COM object.
            [System.Runtime.InteropServices.DispId(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writing RhoInf replaces the single object-wide value.
            [System.Runtime.InteropServices.DispId(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Reads whether the energy tolerance from DispIds 13 and 14 is active for the given step.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetEnergyToleranceActivity([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// vbOn switches the energy tolerance on or off for one step, independent of the tolerance
        /// value itself.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutEnergyToleranceActivity([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] bool vbOn);
        
        /// <summary>
        /// The force residual tolerance is an object-wide double with one DispId shared by get and
        /// set.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        public virtual extern double ForceResidualTolerance
        {
            // Each read is forwarded to the COM object.
            [System.Runtime.InteropServices.DispId(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value is sent as is, with no range check in managed code.
            [System.Runtime.InteropServices.DispId(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The constraint equation residual tolerance is object-wide, and the velocity tolerance
        /// has its own property at DispId 49.
        /// </summary>
        [System.Runtime.InteropServices.DispId(42)]
        public virtual extern double ConstraintEquationResidualTolerance
        {
            // Reads the position-level constraint tolerance.
            [System.Runtime.InteropServices.DispId(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Setting it does not change the velocity constraint tolerance.
            [System.Runtime.InteropServices.DispId(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Returns an MBDCorrectionType for one step. This is a separate setting from the position
        /// and velocity bool flags.
        /// </summary>
        [System.Runtime.InteropServices.DispId(43)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.MBDSolverAddIn.MBDCorrectionType GetCorrectionType([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// correctionMethod is sent as its enum value. Casts of unnamed integers are passed
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutCorrectionType([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.MBDSolverAddIn.MBDCorrectionType correctionMethod);
        
        /// <summary>
        /// Returns the MBDAssemblyType for one step. It is separate from the assembly tolerance at
        /// DispId 3.
        /// </summary>
        [System.Runtime.InteropServices.DispId(45)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.MBDSolverAddIn.MBDAssemblyType GetAssemblyType([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Writes the assembly type for the step given by iStep only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutAssemblyType([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.MBDSolverAddIn.MBDAssemblyType assemblyMethod);
        
        /// <summary>
        /// The static analysis choice is an enum, MBDDoStaticAnalysis, and not a bool, so it may
        /// have more than two states.
        /// </summary>
        [System.Runtime.InteropServices.DispId(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.MBDSolverAddIn.MBDDoStaticAnalysis GetDoStaticAnalysis([System.Runtime.InteropServices.InAttribute()] int iStep);
        
        /// <summary>
        /// Writes the static analysis choice for one step.
        /// </summary>
        [System.Runtime.InteropServices.DispId(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutDoStaticAnalysis([System.Runtime.InteropServices.InAttribute()] int iStep, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.MBDSolverAddIn.MBDDoStaticAnalysis doStaticAnalysis);
        
        /// <summary>
        /// The velocity constraint tolerance is object-wide and separate from
        /// ConstraintEquationResidualTolerance at DispId 42.
        /// </summary>
        [System.Runtime.InteropServices.DispId(49)]
        public virtual extern double VelocityConstraintEquationResidualTolerance
        {
            // Reads the velocity-level tolerance from the COM object.
            [System.Runtime.InteropServices.DispId(49)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the velocity-level tolerance and leaves the position-level one unchanged.
            [System.Runtime.InteropServices.DispId(49)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

    }
    
    /// <summary>
    /// Another COM-imported, creatable class, reached only through IMBDBodyAcceleration. new
    /// creates the COM object registered under this CLSID.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("804765c2-6773-468b-b109-93de6ae3a6b8")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _MBDBodyAccelerationClass : IMBDBodyAcceleration
    {
        /// <summary>
        /// dArray comes back as a raw native pointer and not a double[]. The caller copies it with
        /// Marshal.Copy(ptr, array, 0, n). With nValues = 4, that reads 4 doubles, or 32 bytes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetIndependentValues([System.Runtime.InteropServices.InAttribute()] int nValues, out System.IntPtr dArray);
        
        /// <summary>
        /// The caller provides a pointer to at least nValues doubles, for example from a pinned
        /// double[] or Marshal.AllocHGlobal(nValues * sizeof(double)). The buffer must stay pinned
        /// or allocated until the call returns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetIndependentValues([System.Runtime.InteropServices.InAttribute()] int nValues, [System.Runtime.InteropServices.InAttribute()] System.IntPtr dArray);
        
        /// <summary>
        /// The dependent values use the same pointer pattern as the independent ones. nValues is
        /// the count the caller asks for, and the result still has to be copied out.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetDependentValues([System.Runtime.InteropServices.InAttribute()] int nValues, out System.IntPtr dArray);
        
        /// <summary>
        /// Writes dependent values from a native buffer of nValues doubles. For example, 6 values
        /// need a 48-byte buffer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SetDependentValues([System.Runtime.InteropServices.InAttribute()] int nValues, [System.Runtime.InteropServices.InAttribute()] System.IntPtr dArray);
        
        /// <summary>
        /// LoadStepId is uint, while the settings methods take an int iStep. Passing it to them
        /// needs a cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern uint LoadStepId
        {
            // Reads the load step id from the COM object.
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the load step id. No managed code checks it against any step count.
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// NumComponents is an int property. Nothing in this code ties it to the nValues passed to
        /// the array methods.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern int NumComponents
        {
            // Reads the component count as an int.
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // A negative count is not rejected on this side.
            [System.Runtime.InteropServices.DispId(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// NumValues is also separate from the nValues arguments, so the caller keeps the two
        /// consistent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern int NumValues
        {
            // Reads the value count from the COM object.
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the value count as an int.
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IsGlobal is an int and not a bool, so it can hold values other than 0 and 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern int IsGlobal
        {
            // Reads the raw int flag. Testing it against zero is left to the caller.
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the raw int flag unchanged.
            [System.Runtime.InteropServices.DispId(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Rotation crosses as a C-style array of exactly nine doubles, or 72 bytes. The order of
        /// the nine values is not stated in this code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern double[] Rotation
        {
            // SizeConst = 9 tells the marshaler how many doubles to read from the returned native
            // buffer, because a bare pointer carries no length.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 9)]
            [System.Runtime.InteropServices.DispId(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter marshals the managed array as an LPArray. SizeConst = 9 fixes the size
            // the COM side expects, so a nine-element array is passed.
            [System.Runtime.InteropServices.DispId(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 9)]
            set;
        }
        
        /// <summary>
        /// StartTime and EndTime together form a time window for this input. Nothing in this code
        /// requires StartTime to be less than EndTime.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern double StartTime
        {
            // Reads the start time from the COM object.
            [System.Runtime.InteropServices.DispId(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the start time, with no range check in managed code.
            [System.Runtime.InteropServices.DispId(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// EndTime is the other end of the window begun by StartTime.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern double EndTime
        {
            // Reads the end time.
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the end time. It is not compared with StartTime here.
            [System.Runtime.InteropServices.DispId(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IsLastPeriod is an sbyte and not a bool, so callers read and write raw numbers. Which
        /// nonzero value means true is not fixed by this code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern sbyte IsLastPeriod
        {
            // Reads the raw sbyte flag.
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the raw sbyte flag unchanged.
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// FuncExp crosses as a BSTR. The marshaler converts between it and a managed string in
        /// both directions, and a null string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern string FuncExp
        {
            // The returned BSTR is turned into a managed string by the marshaler.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter's string is marshaled as a BSTR and passed only inward.
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// CheckTabData uses the same raw sbyte flag style as IsLastPeriod.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern sbyte CheckTabData
        {
            // Reads the raw sbyte flag.
            [System.Runtime.InteropServices.DispId(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the flag as a raw sbyte.
            [System.Runtime.InteropServices.DispId(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExprUseDegrees is a raw sbyte and sits beside FuncExp and ExprComponent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern sbyte ExprUseDegrees
        {
            // Reads the raw sbyte flag.
            [System.Runtime.InteropServices.DispId(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the flag as a raw sbyte.
            [System.Runtime.InteropServices.DispId(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExprComponent is an int, and nothing here bounds it by NumComponents.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern int ExprComponent
        {
            // Reads the component number from the COM object.
            [System.Runtime.InteropServices.DispId(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // Writes the component number unchanged.
            [System.Runtime.InteropServices.DispId(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}

#pragma warning restore 1591
