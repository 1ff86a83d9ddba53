/*
 * Declares an IUnknown-only COM interface that carries raw mouse, key, wheel, resize, six-axis
 * motion and repaint input to a native object. Because it is not dual, calls bind through the
 * vtable in declaration order. The method order must therefore match the native interface, and the
 * DispIds play no part in binding.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    [ComImport, Guid("96AEA910-FF6A-45C3-B031-6E5ED53442B9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUserIO
    {
        /// <summary>
        /// Coordinates are 16-bit shorts, so positions outside the short range cannot be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x53)]
        void MouseMove([In] short x, [In] short y, [In] int keyState);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x54)]
        void MouseButtonDown(int whichButton, short x, short y, int keyModifiers);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x55)]
        void MouseButtonUp(int whichButton, short x, short y, int keyModifiers);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x56)]
        void KeyDown(short keyCode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x57)]
        void KeyUp(short keyCode);
        /// <summary>
        /// Unlike MouseMove, which takes an int, keyState here is a short, and the wheel delta is a
        /// short as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x58)]
        void MouseWheel(short x, short y, short delta, short keyState);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x59)]
        void Resize(int left, int top, int width, int height);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90)]
        void SpaceBallMotion(int x, int y, int z, int rx, int ry, int rz);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x5b)]
        void Repaint(int x, int y, int width, int height);
    }
}
