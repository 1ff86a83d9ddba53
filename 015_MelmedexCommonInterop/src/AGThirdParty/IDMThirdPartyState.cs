/*
 * Declares a dual COM interface of fifteen parameterless void methods, so each call carries no
 * data and its only visible outcome is success or, on a failing HRESULT, a COMException. Being
 * dual, it can be reached early-bound through vtable slots that follow declaration order or
 * late-bound through DispIds 1 to 15, so both the order and the ids must match the native
 * definition for each call to land on the intended method.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGThirdParty;

[ComImport]
[Guid("076b1ad2-89ba-4286-b0e5-61674227bf40")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDMThirdPartyState
{
    [DispId(1)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Initialize();
    [DispId(2)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Preview();
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void Finish();
    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnSelectionChange();
    [DispId(5)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnMouseMove();
    [DispId(6)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnLButtonDown();
    [DispId(7)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnLButtonUp();
    [DispId(8)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnLButtonDblClick();
    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnSelectedProperty();
    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnApplyButton();
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnCancelButton();
    [DispId(12)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnContextMenu();
    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnContextSelection();
    [DispId(14)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnListviewContextMenu();
    [DispId(15)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void OnListviewContextSelection();
}
