/*
 * Creatable COM class for IAMKSolver. Constructing it with new makes the runtime create the native
 * object registered under this class Guid, and each extern member forwards to the matching
 * interface slot. ClassInterface None means no extra class interface is generated.
 */
using Melmedex.Common.Interop.AnsSharedArrays;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("6ab0c4f5-1073-42c7-95a0-c559a25d4555")]
    public class _AMKSolverClass : IAMKSolver
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Solve([In] [MarshalAs(UnmanagedType.Interface)] object pInPackage, [MarshalAs(UnmanagedType.Interface)] out object ppOutPackage);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Solve2([In] [MarshalAs(UnmanagedType.Interface)] ISharedUCharArray input, [MarshalAs(UnmanagedType.Interface)] out ISharedUCharArray output);
    }
}
