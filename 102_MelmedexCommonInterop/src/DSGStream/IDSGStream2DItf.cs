/*
 * Declares an IUnknown-based COM interface for 2D drawing on a native object: it is bound to a
 * Windows device context handle, then given text, shapes, fonts, colors and a viewport. Calls use
 * vtable slots in declaration order, so members, including property accessors, must not be
 * reordered.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop;

    [ComImport, Guid("7f694aa5-e376-46a6-a8f8-ffecffe5864b"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGStream2DItf
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void init(IntPtr hdc);

        /// <summary>
        /// str is marshalled as a BSTR that the interop layer allocates for the call and frees
        /// afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void text(double x, double y, [MarshalAs(UnmanagedType.BStr)] string str);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void textMultiLine();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void circle([MarshalAs(UnmanagedType.LPArray, SizeConst=2)] double[] center, double radius);

        /// <summary>
        /// Pass a ref to the first element of a contiguous double array; the native side reads
        /// numPoints points from that address, so the array must hold them all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void polyline(int numPoints, ref double pts);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void polygon(int numPoints, ref double pts);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void startDraw(IntPtr hdc, int flags);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void endDraw(IntPtr hdc);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setViewport(int xTopLeft, int yTopLeft, int xBottomRight, int yBottomRight);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setFontSize([MarshalAs(UnmanagedType.BStr)] string faceName, double width, double height);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setPointFont([MarshalAs(UnmanagedType.BStr)] string faceName, int pointSize);

        /// <summary>
        /// Each get and set here is its own vtable slot, getter first, so reordering accessors
        /// changes which native method runs.
        /// </summary>
        uint color { [MethodImpl(MethodImplOptions.InternalCall)] get;[param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        double textWidth { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        double textHeight { [MethodImpl(MethodImplOptions.InternalCall)] get; }

        uint clearColor { [MethodImpl(MethodImplOptions.InternalCall)] get;[param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        uint textColor { [MethodImpl(MethodImplOptions.InternalCall)] get;[param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Takes a property id and a new value in one call, in place of a settable property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void set_renderProp(int renderProperty, [In] int newVal);

        int coordSys { [MethodImpl(MethodImplOptions.InternalCall)] get;[param: In] [MethodImpl(MethodImplOptions.InternalCall)] set; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTextAlign([In] uint alignMode);
    }
}
