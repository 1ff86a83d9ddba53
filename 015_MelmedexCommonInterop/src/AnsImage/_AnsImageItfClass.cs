/*
 * Wraps a native COM image writer as a creatable coclass: constructing it makes the runtime create
 * the object from this class's CLSID, and every member is an extern InternalCall with no managed
 * body that forwards through IAnsImageItf. Output settings are read-write int properties, and the
 * Write, WriteJPGFromDIB and WritePNGFromDIB methods take the target file name as a BSTR.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AnsImage;

/// <summary>
/// ClassInterface None means no class interface is generated, so callers reach the object only
/// through IAnsImageItf; the GUID is the CLSID used at creation.
/// </summary>
[ComImport]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[ClassInterface(ClassInterfaceType.None)]
[Guid("fdad9230-19e7-4bd3-b7bb-6836161491d1")]
public class _AnsImageItfClass : IAnsImageItf
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    public virtual extern void Write([In] int key, [In] [MarshalAs(UnmanagedType.BStr)] string fname);

    /// <summary>
    /// The getter and setter share DispId 2, as every property here shares one id between both
    /// accessors, which is how IDispatch exposes a read-write property.
    /// </summary>
    [DispId(2)]
    public virtual extern int Orientation
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [param: In]
        set;
    }

    [DispId(3)]
    public virtual extern int Color
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In]
        set;
    }

    [DispId(4)]
    public virtual extern int ReverseVideo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [param: In]
        set;
    }

    [DispId(5)]
    public virtual extern int PNGCompression
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In]
        set;
    }

    [DispId(6)]
    public virtual extern int JPGQuality
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [param: In]
        set;
    }

    [DispId(7)]
    public virtual extern int TIFCompression
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [param: In]
        set;
    }

    [DispId(8)]
    public virtual extern int EPSTIFPreview
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [param: In]
        set;
    }

    /// <summary>
    /// The argument is marshaled as a plain IUnknown pointer, so any COM object can be passed and
    /// no interface type is checked on the managed side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern void SetGfxStream([MarshalAs(UnmanagedType.IUnknown)] object gfxStream);

    /// <summary>
    /// vDIB is marshaled as a VARIANT (UnmanagedType.Struct on object), so a byte array arrives
    /// wrapped in a SAFEARRAY; length travels as a separate int beside it.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    public virtual extern void WriteJPGFromDIB(
        [In] [MarshalAs(UnmanagedType.BStr)] string fname,
        [In] int length,
        [In] [MarshalAs(UnmanagedType.Struct)] object vDIB);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    public virtual extern void WritePNGFromDIB(
        [In] [MarshalAs(UnmanagedType.BStr)] string fname,
        [In] int length,
        [In] [MarshalAs(UnmanagedType.Struct)] object vDIB);

    /// <summary>
    /// EditorBrowsable hides this method from IntelliSense. dptr goes by reference, so the native
    /// code can read and overwrite it; image goes by value as a raw address, so any pixel output
    /// can only land in memory the caller already holds at that address.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(13)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void Readpng(
        [In] int key,
        [In] [MarshalAs(UnmanagedType.BStr)] string fname,
        [In] ref double dptr,
        out int wid,
        out int hgt,
        [Out] nint image);
}
