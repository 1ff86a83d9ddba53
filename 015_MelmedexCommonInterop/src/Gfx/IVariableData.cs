/*
 * Declares a dual COM interface exposing display settings as four read/write properties, plus
 * paired toggle and status calls for max and min labels. It binds by vtable order or late through
 * IDispatch by DispId, so both must stay as declared.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.Gfx;

[ComImport()]
[Guid("A1A83B7B-422E-4A57-904E-714C3A531A92")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IVariableData
{
    /// <summary>
    /// A property's getter and setter share one DispId, because IDispatch tells get from put by the
    /// invoke flags.
    /// </summary>
    [DispId(1)]
    int DrawMode
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        [param: In]
        set;
    }
    /// <summary>
    /// ToggleMaxLabel and ToggleMinLabel return nothing, so the resulting state is read back with
    /// GetMaxLabelStatus or GetMinLabelStatus.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void ToggleMaxLabel();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void ToggleMinLabel();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    bool GetMaxLabelStatus();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    bool GetMinLabelStatus();
    [DispId(6)]
    bool Visibility
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [param: In]
        set;
    }
    /// <summary>
    /// Typed as plain int, so nothing here limits it to the 1 to 3 values of
    /// VariableDataIsolineWidth.
    /// </summary>
    [DispId(7)]
    int IsolineThickness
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
    int SmoothFlag
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [param: In]
        set;
    }
}
