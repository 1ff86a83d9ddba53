/*
 * Imports an IUnknown-only COM interface for static solver settings that extends
 * IMBDSolverSettings. It has no DispIds, so callers can use it only through early binding, and the
 * declaration order fixes the vtable slots. Tolerances and output step counts are read and written
 * per step through Get/Put pairs indexed by iStep. Iteration and tolerance limits are also exposed
 * as step-free properties.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    [Guid("04ea259b-8320-46cc-8ba3-760254415553")]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBDStaticSolverSettings : IMBDSolverSettings
    {
        #region Instance Methods

        /// <summary>
        /// Each Get/Put pair reads or writes one value for the step chosen by iStep; iStep is
        /// passed to the native side unchanged.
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
        /// <summary>
        /// iNumOfSteps is a signed int and is not range-checked on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PutNumberOfOutputTimeSteps([InAttribute()] int iStep, [InAttribute()] int iNumOfSteps);

        #endregion

        #region Instance Properties

        int MaximumIteration { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: InAttribute()] set; }
        /// <summary>
        /// Energy tolerance exists both as this step-free property and as the per-step
        /// GetEnergyTolerance/PutEnergyTolerance pair, so a caller must choose which form it means.
        /// </summary>
        double EnergyTolerance { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: InAttribute()] set; }
        double DisplacementTolerance { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: InAttribute()] set; }
        double ForceTolerance { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [param: InAttribute()] set; }

        #endregion
    }
}
