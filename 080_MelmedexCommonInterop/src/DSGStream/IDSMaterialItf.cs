/*
 * Exposes a native material's lighting properties through a dual COM interface, so each property
 * can be reached through the vtable or through IDispatch by its DispId. The getter and setter of a
 * property share one DispId, because IDispatch tells a property get from a put by the kind of
 * call, not by the id.
 */
namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using Melmedex.Common.Interop.AnsImage2;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

[ComImport]
[Guid("66501D2D-6BB3-4FE0-8DB3-9EFC456C8B8F")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSMaterialItf
{
    [DispId(1)] float Glow { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param:In] set; }
    [DispId(2)] float Shininess { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)][param:In] set; }
    [DispId(3)] float Transparency { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][param:In] set; }

    /// <summary>
    /// Color crosses as a raw IntPtr with no marshalling, so the caller must know the native layout
    /// it points to. EditorBrowsable hides it from IntelliSense.
    /// </summary>
    [DispId(4)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    IntPtr Color { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)][param:In] set; }

    [DispId(5)] float Specularity { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)][param:In] set; }
    /// <summary>
    /// The bool uses the default interop marshalling for interface members.
    /// </summary>
    [DispId(6)] bool LightingPropertiesEnabled { [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(6)][param:In] set; }
};
