/*
 * Declares a dual COM interface over an indexed set of model views: add, apply, delete, rename,
 * refresh, import, export, update and copy entries. Because it is dual, callers can bind by vtable
 * order or late-bind through IDispatch with DispIds 1 to 10, so both the order and the ids must
 * match the unmanaged side.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.Gfx;

[ComImport()]
[Guid("2D282041-189A-4748-9FA4-118E839C05C1")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IModelView
{
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] void AddCurModelView();
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] void ApplyModelView([In] int index);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] void DeleteModelView([In] int index);
    /// <summary>
    /// Strings cross as BSTR in both directions, and the returned name is converted into a managed
    /// string.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] void SetModelViewName([In] int index, [In, MarshalAs(UnmanagedType.BStr)] string bstr);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] string GetModelViewName([In] int index);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] int RefreshModelViews();
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] void ImportModelViews([In, MarshalAs(UnmanagedType.BStr)] string bstr);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] void ExportModelViews([In, MarshalAs(UnmanagedType.BStr)] string bstr);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] void UpdateViewToEntry([In] int index);
    [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] void CopyData([In] int index);
}
