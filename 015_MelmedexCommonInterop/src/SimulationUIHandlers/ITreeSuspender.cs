/*
 * Declares an IUnknown-based COM interface with two parameterless calls, Unsuspend and
 * SuspendClicks.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("c11476c6-4e25-4c86-8456-86d8e126f18e"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITreeSuspender
    {
        /// <summary>
        /// Slots follow declaration order, so swapping these two methods would make each call
        /// invoke the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Unsuspend();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendClicks();
    }
}
