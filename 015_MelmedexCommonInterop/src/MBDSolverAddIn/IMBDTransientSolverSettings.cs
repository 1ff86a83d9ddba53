/*
 * Imports an IUnknown-only COM interface for transient solver settings that extends
 * IMBDSolverSettings. Apart from NumberOfLoadSteps, every member is a Get/Put pair indexed by
 * iStep that reads or writes one per-step value. These cover tolerances, output steps, end time,
 * four time-step sizes, the integration method and two on/off switches. With no DispIds, callers
 * use it only through early binding, and the declaration order fixes the native vtable layout.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    [Guid("e98a11cb-2662-474f-973b-3e2713006923")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBDTransientSolverSettings : IMBDSolverSettings
    {
        /// <summary>
        /// These six methods have the same signatures as those on IMBDStaticSolverSettings. They
        /// still sit in a separate interface and vtable, so a reference of one interface type
        /// cannot be used to call the other's.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetAssyTolerance([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutAssyTolerance([InAttribute()] int iStep, [InAttribute()] double tol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetEnergyTolerance([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutEnergyTolerance([InAttribute()] int iStep, [InAttribute()] double tol);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetNumberOfOutputTimeSteps([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutNumberOfOutputTimeSteps([InAttribute()] int iStep, [InAttribute()] int iNumOfSteps);

        /// <summary>
        /// This is the only member here that takes no step index.
        /// </summary>
        int NumberOfLoadSteps { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: InAttribute()] set; }

        /// <summary>
        /// The end time is stored per step, so each step index holds its own value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetEndTime([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutEndTime([InAttribute()] int iStep, [InAttribute()] double endTime);
        /// <summary>
        /// The initial, regular, maximum and minimum time steps are four independent per-step
        /// values. No ordering between them is enforced in this declaration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetInitialTimeStep([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutInitialTimeStep([InAttribute()] int iStep, [InAttribute()] double step);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetTimeStep([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutTimeStep([InAttribute()] int iStep, [InAttribute()] double timeStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetMaxTimeStep([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutMaxTimeStep([InAttribute()] int iStep, [InAttribute()] double step);
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetMinTimeStep([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutMinTimeStep([InAttribute()] int iStep, [InAttribute()] double step);
        /// <summary>
        /// The enum crosses COM as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        MBDIntegrationMethod GetIntegrationMethod([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutIntegrationMethod([InAttribute()] int iStep, [InAttribute()] MBDIntegrationMethod intType);
        /// <summary>
        /// With no MarshalAs attribute, COM interop marshals bool as VARIANT_BOOL. The native side
        /// must therefore return and accept that two-byte form rather than a four-byte BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetCarryOverTimeStep([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutCarryOverTimeStep([InAttribute()] int iStep, [InAttribute()] bool vbOn);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetTimeStepControl([InAttribute()] int iStep);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutTimeStepControl([InAttribute()] int iStep, [InAttribute()] bool vbOn);
    }
}
