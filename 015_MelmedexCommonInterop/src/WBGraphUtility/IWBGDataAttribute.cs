/*
 * Declares a dual COM interface for a native data-attribute object with three read-write
 * properties: an int style, a color typed nint and an editability setting. Each property is a
 * get/put pair sharing one DispId and taking two vtable slots in declaration order, so that order
 * must stay in step with the native type library.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility;

#pragma warning disable 1591

[ComImport]
[Guid("c9063efb-4284-432a-9bb9-9469ee379eb2")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IWBGDataAttribute
{
    [DispId(1)]
    int Style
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
    /// Typed as nint, Color is pointer-sized and its width follows the process bitness.
    /// </summary>
    [DispId(2)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    nint Color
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
    WBEditableStyle Editable
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [param: In]
        set;
    }
}

#pragma warning restore 1591
