/*
 * Declares a COM dual interface for three read-write properties of an unmanaged object: an
 * agmTypes enum and two doubles. Every accessor is forwarded to the COM object without managed
 * code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// The Guid must match the native interface ID for the cast to succeed. The member order fixes
    /// the vtable layout, so members must not be moved or inserted.
    /// </summary>
    [ComImport()]
    [Guid("bcb4791b-0872-4df4-b219-4d3840ac70aa")]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFWeldType
    {

        /// <summary>
        /// The getter and setter both use DispId 1, and late-bound callers resolve the property by
        /// that number.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.agmTypes.ansWeldStyle WeldStyle
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(1)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(1)]
            set; 
        }

        [DispId(2)]
        double WeldLength
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(2)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(2)]
            set; 
        }

        [DispId(3)]
        double WeldSkipGap
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [DispId(3)]
            get; 
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: In()]
            [DispId(3)]
            set; 
        }

    }
}
