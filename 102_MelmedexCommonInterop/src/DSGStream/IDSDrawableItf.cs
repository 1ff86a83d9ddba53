/*
 * Declares a dual COM interface for a native drawable object, so it can be called through its
 * vtable or late-bound through IDispatch using the DispId numbers. Transforms, attributes and
 * texture colors cross as raw arrays or pointers. save, resume and resume2 exchange state through
 * a caller-supplied stream object passed as IUnknown.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop;
    using System.ComponentModel;

    [ComImport, Guid("521938ef-eb45-4d55-8d3c-a3fde7c48ece"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSDrawableItf
    {
        /// <summary>
        /// Each DispId must stay matched to the native type library, and a property's getter and
        /// setter carry the same number as the property itself.
        /// </summary>
        [DispId(1)]
        int dListID { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void open();

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void close();

        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void activate(int enableFlag);

        /// <summary>
        /// Marshalled as a pointer to the array's first element, and the native side is declared to
        /// work on 16 doubles, so pass an array of at least 16 elements.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void useTransform([MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] xform);

        [DispId(6)]
        object Material { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void setLocalTransform([MarshalAs(UnmanagedType.LPArray, SizeConst=0x10)] double[] xform);

        [DispId(8)]
        bool Visible { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(9)]
        int DisplayLevel { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        void save([In, MarshalAs(UnmanagedType.IUnknown)] object pIStrmUnk);

        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void resume([In, MarshalAs(UnmanagedType.IUnknown)] object pIStrmUnk);

        /// <summary>
        /// colors is a ref to the first byte of the caller's buffer, and num tells the native side
        /// how much to read from it.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void setTextureColors(int num, ref byte colors);

        /// <summary>
        /// Hidden from IntelliSense. The caller owns the unmanaged buffer behind colors, and num
        /// goes by reference so the native side can change it.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall), EditorBrowsable(EditorBrowsableState.Never)]
        void getTextureColors(ref int num, IntPtr colors);

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void resume2([In, MarshalAs(UnmanagedType.IUnknown)] object pIStrmUnk, out double x1, out double y1, out double z1, out double x2, out double y2, out double z2);

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void SetAttrib([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] int[] attrib);

        [DispId(16), MethodImpl(MethodImplOptions.InternalCall)]
        void GetAttrib([MarshalAs(UnmanagedType.LPArray, SizeConst=4)] int[] attrib);
    }
}
