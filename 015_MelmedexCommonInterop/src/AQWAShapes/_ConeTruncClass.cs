/*
 * Makes the COM class for a ConeTrunc shape usable from .NET: `new _ConeTruncClass()` creates the
 * COM object from its GUID, and every extern member forwards its call to that object through
 * IConeTrunc. It shares its first twelve members and their DispIds with the box and arrow classes.
 * It then adds SetXYZ, a nine-value Set call and a second colour. All values are kept by the COM
 * object, since the class declares no fields.
 */
namespace Melmedex.Common.Interop.AQWAShapes;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;


[ComImport]
[ClassInterface(ClassInterfaceType.None)]
[Guid("280f04f1-7517-4960-8fd3-83ef2a9bd1da")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class _ConeTruncClass : IConeTrunc
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(100)]
    public virtual extern void Draw([MarshalAs(UnmanagedType.Interface)][In] Melmedex.Common.Interop.DSGStream.IDSGStream3DItf Stream3D);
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
    /// SetXYZ uses DispId 113, the same as SetXYZ on the arrow class.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(113)]
    public virtual extern void SetXYZ([In] double x, [In] double y, [In] double z);
    /// <summary>
    /// Set takes nine doubles in one call. Its parameter named Size is separate from the Size
    /// property, which reaches the COM object under DispId 111, whereas this call goes under 114.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(114)]
    public virtual extern void Set([In] double x, [In] double y, [In] double z, [In] double n1, [In] double n2, [In] double n3, [In] double Size, [In] double D1, [In] double D2);
    /// <summary>
    /// SecondColour, like Colour, is write-only. It takes a uint under its own DispId 115.
    /// </summary>
    [DispId(115)]
    public virtual extern uint SecondColour { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(115)][param: In] set; }
}
