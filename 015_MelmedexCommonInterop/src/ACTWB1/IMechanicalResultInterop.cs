using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.ACTWB1
{
    /// <summary>The optional Interop interface for a Result object in an Active Simulation
    /// ModelingEntity must be implemented for any Results object</summary>
    [ComImport]
    [Guid("1FB5AE90-2BCE-47A8-B7A8-800FF43DD590")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IMechanicalResultInterop : IMechanicalEntityInterop
    {
        /// <summary>Checks if the supplied ModelingEntity may accept this object as a child.</summary>
        /// <param name="parent">The parent object that wants to take on the as yet unknown child.</param>
        /// <returns>True if the supplied object can accept this object as a child.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsValidParent([In, MarshalAs(UnmanagedType.IUnknown)] object parent);
        /// <summary>Called after a change in the simulation type activations. This notification can be
        /// used to clear up changed objects after a simulation type activation, including any renamings
        /// appropriate to the new simulation type activations.</summary>
        /// <param name="previousTypeEnum">The flags representing the old simulation type status</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAfterSimulationTypeChange([In] ref int previousTypeEnum);
        /// <summary>Checks to see if the underlying CAE object is still valid.</summary>
        /// <returns>Returns true if the core object is still valid.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsObjectValid();
        /// <summary>Validates and commits any properties exposed to the users.</summary>
        /// <param name="prop">The TreeViewControlProperty that encapsulates the ModelingEntityProperty to be validated.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ValidatePropertyAndNotifyChange([In, MarshalAs(UnmanagedType.IDispatch)] object prop);
        /// <summary>Determines if the property options in the associated ModelingEntityProperties
        /// are evaluated on demand. If false (default) all property options
        /// are collected at the time of properties update.</summary>
        /// <returns>Returns true if the property options are lazy.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ArePropertyOptionsLazy();
    }
}
