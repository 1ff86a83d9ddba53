/*
 * Declares a host-side service with three calls. NotifyChange receives a kDispId_SolverAddIn
 * value, and BeginProcessingStateEvent and EndProcessingStateEvent are parameterless.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSAMKSAL
{
    [ComImport]
    [Guid("137d1ec3-57da-485c-a79d-9edba107f4de")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSObjectServiceForAddIn
    {
        /// <summary>
        /// The enum argument is passed by value and crosses as its underlying integer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void NotifyChange(kDispId_SolverAddIn eDispIdSolverAddIn);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void BeginProcessingStateEvent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void EndProcessingStateEvent();
    }
}
