using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    using DSObjectTypes;

    /// <summary>
    /// Method order sets the vtable layout, so members must stay in this order.
    /// </summary>
    [ComImport]
    [Guid("b0beed23-be93-40b2-81d6-f2a23f47c8ce")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    /// <summary>
    /// Interface for a Process-Simulation object. This object is used to simulate the part creation during the build 
    /// process and determine mechanical deformation and stress resulting from the build process.
    /// </summary>
    public interface IDSAMProcessSimulation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        DSGeometryDefineByType getGeometryDefineBy();

        [MethodImpl(MethodImplOptions.InternalCall)]
        DSGeometryDefineByType getBasePlateDefineBy();

        [MethodImpl(MethodImplOptions.InternalCall)]
        double getBaseTopZLocation();

        /// <summary>
        /// Component selections are plain uint IDs, written through the ref argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBuildComponentSelection(ref uint pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBuildComponentSelection(uint newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBaseComponentSelection(ref uint pVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBaseComponentSelection(uint newVal);


        /// <summary>
        /// Part of the resume path; it is meant to run after a saved model has been reopened.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdatePrototypesAfterResume();

        /// <summary>
        /// Returns the value directly instead of through an out argument, unlike the selection
        /// getters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double getLayerHeight();
    };
}
