/*
 * Makes the COM class for an Arrow3D shape usable from .NET. Because the class is creatable and
 * carries a GUID, `new _Arrow3DClass()` has the runtime create the COM object, and every extern
 * member forwards its call to that object through IArrow3D. None of the members has a managed
 * body, and the class declares no fields, so position, direction, colour and extent are held by
 * the COM object. The DispId attributes give each member the identifier used by late-bound
 * IDispatch callers.
 */
namespace Melmedex.Common.Interop.AQWAShapes;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;


/// <summary>
/// ClassInterfaceType.None stops the runtime from generating a class interface, so the object's
/// members are reached through IArrow3D or IDispatch.
/// </summary>
[ComImport]
[Guid("edb1f73c-9595-42e5-bce3-3a8f73b178b7")]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class _Arrow3DClass : IArrow3D {
    /// <summary>
    /// Draw hands the stream to the COM object as an interface pointer, as set by the MarshalAs
    /// attribute.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(100)]
    public virtual extern void Draw([MarshalAs(UnmanagedType.Interface)][In] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);
    [DispId(102)]
    public virtual extern bool IsSea { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)][param: In] set; }
    [DispId(103)]
    public virtual extern bool Mark { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)][param: In] set; }
    /// <summary>
    /// Colour has only a setter here, as do Size, Translucency and Reverse, so a value written to
    /// any of them cannot be read back through this class.
    /// </summary>
    [DispId(104)]
    public virtual extern uint Colour { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)][param: In] set; }
    /// <summary>
    /// XMin through ZMax are getters only, so the extents are computed and reported by the COM
    /// object.
    /// </summary>
    [DispId(105)]
    public virtual extern double XMin { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(105)] get; }
    [DispId(106)]
    public virtual extern double XMax { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(106)] get; }
    [DispId(107)]
    public virtual extern double YMin { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(107)] get; }
    [DispId(108)]
    public virtual extern double YMax { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(108)] get; }
    [DispId(109)]
    public virtual extern double ZMin { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(109)] get; }
    [DispId(110)]
    public virtual extern double ZMax { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(110)] get; }
    [DispId(111)]
    public virtual extern double Size { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(111)][param: In] set; }
    [DispId(112)]
    public virtual extern double Translucency { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(112)][param: In] set; }
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    public virtual extern void SetXYZ([In] double x, [In] double y, [In] double z);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    public virtual extern void SetVector([In] double rx, [In] double ry, [In] double rz);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(115)]
    public virtual extern void Direction([In] KAqwaShapePlane plane, [In] double angle);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(116)]
    public virtual extern void Ends(double x1, double y1, double z1, double x2, double y2, double z2);
    [DispId(117)]
    public virtual extern bool Reverse { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(117)][param: In] set; }
}
