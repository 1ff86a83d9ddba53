/*
 * Wraps a COM transient-solver settings object. A NumberOfLoadSteps property sits beside Get and
 * Put pairs keyed by an int step: end time, four time-step sizes, the integration method and two
 * on/off flags. It also has the tolerance and output-count pairs shared with IMBDSolverSettings.
 * Each member forwards through InternalCall, so nothing is cached here and every Get reads the COM
 * object's current value. The shared six are declared publicly and again explicitly for
 * IMBDSolverSettings.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// The coclass _MBDTransientSolverSettingsClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("4384c4d4-9623-4cc2-a4fb-a8a3d1ca242c")]
    public class _MBDTransientSolverSettingsClass : global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDTransientSolverSettings, global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings
    {
        /// <summary>
        /// These follow the same shape as the static settings: one value per iStep, with no managed
        /// bounds check.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetAssyTolerance([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutAssyTolerance([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double tol);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetEnergyTolerance([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutEnergyTolerance([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double tol);

        /// <summary>
        /// This returns the output step count for the given step; a count written with
        /// PutNumberOfOutputTimeSteps is passed through unchecked.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumberOfOutputTimeSteps([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutNumberOfOutputTimeSteps([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] int iNumOfSteps);

        /// <summary>
        /// This is the only property on the class. Nothing here ties the iStep arguments of the
        /// methods below to it. For example, after setting it to 3, a call to PutEndTime(5, 1.0)
        /// still goes to the COM object unchanged.
        /// </summary>
        public virtual extern int NumberOfLoadSteps
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// This is the end time per step as a double. No ordering between the end times of
        /// different steps is enforced here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetEndTime([global::System.Runtime.InteropServices.In] int iStep);

        /// <summary>
        /// Writing one step's end time leaves the other steps untouched on this side.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutEndTime([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double endTime);

        /// <summary>
        /// The initial, nominal, maximum and minimum time steps are four independent per-step
        /// doubles. No managed code enforces min ≤ initial ≤ max, so this side accepts a minimum of
        /// 0.01 with a maximum of 0.001.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetInitialTimeStep([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutInitialTimeStep([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double step);

        /// <summary>
        /// This reads the nominal time step for one step, separate from the initial, maximum and
        /// minimum values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetTimeStep([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutTimeStep([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double timeStep);

        /// <summary>
        /// This reads the maximum time step for one step; it is not compared with the minimum here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetMaxTimeStep([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutMaxTimeStep([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double step);

        /// <summary>
        /// This reads the minimum time step for one step; it is not compared with the maximum here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetMinTimeStep([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutMinTimeStep([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double step);

        /// <summary>
        /// The integration method for each step is an enum marshalled as its integer value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern global::Melmedex.Common.Interop.MBDSolverAddIn.MBDIntegrationMethod GetIntegrationMethod([global::System.Runtime.InteropServices.In] int iStep);

        /// <summary>
        /// Each step can hold a different integration method, because the value is stored per
        /// iStep.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutIntegrationMethod([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] global::Melmedex.Common.Interop.MBDSolverAddIn.MBDIntegrationMethod intType);

        /// <summary>
        /// Bool results and arguments in these COM signatures marshal as VARIANT_BOOL by default.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetCarryOverTimeStep([global::System.Runtime.InteropServices.In] int iStep);

        /// <summary>
        /// This sets the carry-over flag for one step only.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutCarryOverTimeStep([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] bool vbOn);

        /// <summary>
        /// This per-step flag is stored apart from the time-step values above, and this code
        /// applies no rule linking them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool GetTimeStepControl([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutTimeStepControl([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] bool vbOn);

        /// <summary>
        /// These are the explicit IMBDSolverSettings implementations. A call through that interface
        /// binds here, while a call on the class type binds to the public members above, and both
        /// forward to the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings.GetAssyTolerance([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings.PutAssyTolerance([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double tol);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings.GetEnergyTolerance([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings.PutEnergyTolerance([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double tol);

        /// <summary>
        /// These are the int-valued explicit members, keyed by iStep like the rest.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings.GetNumberOfOutputTimeSteps([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings.PutNumberOfOutputTimeSteps([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] int iNumOfSteps);
    }
}
