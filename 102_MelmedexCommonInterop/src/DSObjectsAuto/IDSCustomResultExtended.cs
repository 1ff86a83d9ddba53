/*
 * Declares a COM dual interface through which managed code calls a native result object to read
 * its result file name and imaginary flag, report a copy, update after a simulation type change,
 * and check parenting and validity.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// The GUID must match the native interface ID, and member order fixes vtable slots, so
    /// reordering members breaks calls.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("820f4e8a-ae81-41e8-a115-933342b99ae5")]
    public interface IDSCustomResultExtended
    {
        string ResultFileName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyCopy([In()] uint idGL);
        bool HasImaginary
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Passed by reference, so the native side receives a pointer to the caller's value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UpdateAfterSimulationTypeChange([In()] ref DSSimulationType previousType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool get_canParent([In(), MarshalAs(UnmanagedType.IDispatch)] object pDispEnv);
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool IsObjectValid();
    }
}
