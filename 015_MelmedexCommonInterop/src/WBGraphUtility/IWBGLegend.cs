/*
 * Declares a dual COM interface for configuring a native legend. Visibility, two pointer-sized
 * color values, alignment and text point size are get/put properties that share one DispId per
 * pair. Three methods add, clear and count extra legend texts. Members bind to vtable slots in
 * declaration order, so that order must match the native type library.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility;

#pragma warning disable 1591

[ComImport]
[Guid("a59cff51-efca-4343-9add-10ea4cb5f4df")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBGLegend
{
    [DispId(1)]
    bool Visible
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
    /// BackgroundColor and FrameColor are nint, so their width follows the process bitness.
    /// EditorBrowsable Never hides them from IntelliSense in other assemblies, but they stay
    /// callable.
    /// </summary>
    [DispId(2)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    nint BackgroundColor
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
    [EditorBrowsable(EditorBrowsableState.Never)]
    nint FrameColor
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
    WBLegendAlignType Alignment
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
    int TextPointSize
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [param: In]
        set;
    }

    /// <summary>
    /// The text is passed as a BSTR together with a WBDatasetPointStyle and an int symbol size.
    /// Like the color properties, this method is hidden from IntelliSense but still callable.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void AddExtraText([In][MarshalAs(UnmanagedType.BStr)] string textToAdd, [In] WBDatasetPointStyle legStyle, [In] int sizeSymbol);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    void ClearExtraTexts();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    int GetCountExtraTexts();
}

#pragma warning restore 1591
