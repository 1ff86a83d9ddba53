/*
 * Makes the COM class for a Box shape usable from .NET: `new _BoxClass()` creates the COM object
 * from its GUID, and every extern member forwards its call to that object through IBox. The first
 * twelve members use the same DispIds as the matching members of the arrow and ConeTrunc classes:
 * 100 for Draw, then 102 through 112. A late-bound caller can therefore use one identifier for
 * each shared member on all three shapes. The box's geometry is supplied by four calls that take
 * three values each.
 */
namespace Melmedex.Common.Interop.AQWAShapes;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;


[ComImport]
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
[Guid("6c86f0a3-a786-4173-b166-86c71d91285d")]
public class _BoxClass : IBox {
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(100)]
    public virtual extern void Draw([MarshalAs(UnmanagedType.Interface)][In] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);
    /// <summary>
    /// IsSea and Mark are the only members in this class that have both a getter and a setter.
    /// </summary>
    [DispId(102)]
    public virtual extern bool IsSea { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(102)][param: In] set; }
    [DispId(103)]
    public virtual extern bool Mark { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(103)][param: In] set; }
    [DispId(104)]
    public virtual extern uint Colour { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(104)][param: In] set; }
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
    /// <summary>
    /// set_NormalTop and the three members after it are declared as methods, so C# callers pass all
    /// three values in a single call instead of assigning them. No getter for these values is
    /// declared here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    public virtual extern void set_NormalTop([In] double TopX, [In] double TopY, [In] double TopZ);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    public virtual extern void set_NormalSide([In] double SideX, [In] double SideY, [In] double SideZ);
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(115)]
    public virtual extern void set_Centre([In] double X, [In] double Y, [In] double Z);
    /// <summary>
    /// The values are passed in the order w, h, l under DispId 116, and late-bound callers must
    /// keep that order.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(116)]
    public virtual extern void set_Dimensions([In] double w, [In] double h, [In] double l);
}
