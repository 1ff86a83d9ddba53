/*
 * Declares an IUnknown-based COM interface, bound by its Guid, whose vtable slots follow the
 * declaration order of its four methods.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop;

    [ComImport, Guid("c75e6679-c2c6-40cb-8a6d-35cd3d03f962"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSDataProbeItf
    {
        /// <summary>
        /// The native side can read and overwrite result, since it is passed by reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void hitDetect(double x, double y, double dx, double dy, ref double result);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void reset();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void open();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void close();
    }
}
