/*
 * Declares a dual COM interface, tied by its GUID to a definition outside .NET, whose six methods
 * pass integer coordinates, a cursor value and an IUnknown stream; a failing HRESULT from any of
 * them surfaces as a COMException.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGSketcher;

[ComImport]
[Guid("3087b008-c3e8-40b9-b306-d62df63166b8")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAGSketcher
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void StartData([In] int x, [In] int y);
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void EndData([In] int x, [In] int y);
    /// <summary>
    /// EditorBrowsableState.Never only hides DrawData from IntelliSense, so it stays callable, and
    /// its vtable slot still follows declaration order.
    /// </summary>
    [DispId(4)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void DrawData([In] int endX, [In] int endY);
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetCursor(out int pCursor);
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetGStream3d([In][MarshalAs(UnmanagedType.IUnknown)] object pGStream);
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnContext([In] int x, [In] int y);
}
