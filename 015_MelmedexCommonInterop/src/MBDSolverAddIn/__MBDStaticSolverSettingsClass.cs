/*
 * Wraps a COM static-solver settings object. It holds assembly tolerance, energy tolerance and
 * output-step counts per int step, plus step-independent iteration and tolerance properties. Each
 * member forwards through InternalCall to the COM object, and none carries a DispId. The six
 * per-step methods are declared twice: publicly on the class and explicitly for
 * IMBDSolverSettings. A caller holding either the class type or that interface therefore reaches
 * the same COM object.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// The coclass _MBDStaticSolverSettingsClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("736ce2e1-faae-4ce3-bee4-1d3b292455a7")]
    public class _MBDStaticSolverSettingsClass : global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDStaticSolverSettings, global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings
    {
        /// <summary>
        /// iStep selects which step's value is read. There is no managed bounds check, so an
        /// invalid index can only be rejected by the COM object, and that rejection reaches the
        /// caller as an exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetAssyTolerance([global::System.Runtime.InteropServices.In] int iStep);

        /// <summary>
        /// This writes the tolerance for one step. Reading it back with GetAssyTolerance and the
        /// same iStep goes to the COM object again, since nothing is cached here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutAssyTolerance([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double tol);

        /// <summary>
        /// This per-step energy tolerance is a separate member from the EnergyTolerance property
        /// below, and this code does not link the two.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetEnergyTolerance([global::System.Runtime.InteropServices.In] int iStep);

        /// <summary>
        /// This writes the energy tolerance for the given step only; other steps and the
        /// EnergyTolerance property are separate members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutEnergyTolerance([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] double tol);

        /// <summary>
        /// This returns the output step count for one step as an int.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int GetNumberOfOutputTimeSteps([global::System.Runtime.InteropServices.In] int iStep);

        /// <summary>
        /// A zero or negative count is passed to the COM object unchecked.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PutNumberOfOutputTimeSteps([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] int iNumOfSteps);

        /// <summary>
        /// MaximumIteration and the three tolerance properties below take no step index, unlike the
        /// methods above.
        /// </summary>
        public virtual extern int MaximumIteration
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// This property has the same name as the per-step GetEnergyTolerance and
        /// PutEnergyTolerance but is a different member.
        /// </summary>
        public virtual extern double EnergyTolerance
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// DisplacementTolerance and ForceTolerance are plain doubles with no managed range check.
        /// </summary>
        public virtual extern double DisplacementTolerance
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        public virtual extern double ForceTolerance
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// These are the explicit IMBDSolverSettings implementations. A call through an
        /// IMBDSolverSettings reference binds here, while a call on the class type binds to the
        /// public members above. Both forward to the COM object.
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
        /// The int-valued explicit members follow the same pattern, one Get and one Put keyed by
        /// iStep.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern int global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings.GetNumberOfOutputTimeSteps([global::System.Runtime.InteropServices.In] int iStep);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverSettings.PutNumberOfOutputTimeSteps([global::System.Runtime.InteropServices.In] int iStep, [global::System.Runtime.InteropServices.In] int iNumOfSteps);
    }
}
