/*
 * Declares the COM contract of a solver that turns an input package into an output package, either
 * as plain interface objects through Solve or as ISharedUCharArray objects through Solve2.
 * _AMKSolverClass is the creatable class that implements it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("432b45d3-df9f-4190-b9ec-082e9c038c6b")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAMKSolver
    {
        /// <summary>
        /// Because the interface is IUnknown-based, each method takes the next vtable slot in
        /// declaration order, so Solve must stay ahead of Solve2.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Solve([In] [MarshalAs(UnmanagedType.Interface)] object pInPackage, [MarshalAs(UnmanagedType.Interface)] out object ppOutPackage);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Solve2([In] [MarshalAs(UnmanagedType.Interface)] ISharedUCharArray input, [MarshalAs(UnmanagedType.Interface)] out ISharedUCharArray output);
    }
}
