/*
 * Carries the settings for a render as a COM interface: the scene, legend data, section-plane data
 * and a render mode. Legend and section-plane data each pair with a Has getter and a Clear method.
 * All four properties with setters also have getters.
 */
namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using Melmedex.Common.Interop.AnsImage2;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("82F02B4C-B221-4F99-B001-94C8B4F1C3BB")]
public interface IRenderInfo
{
    IDSSceneItf Scene
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        [param: MarshalAs(UnmanagedType.Interface)]
        set;
    }

    /// <summary>
    /// The struct is marshalled by value in sequential layout. Its arrays must be allocated with
    /// exactly their SizeConst lengths before it is set.
    /// </summary>
    RenderLegendInfo LegendInfo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    bool HasLegendInfo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearLegendInfo();

    RenderSectionPlaneInfo SectionPlaneInfo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }

    bool HasSectionPlaneInfo
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ClearSectionPlaneInfo();

    /// <summary>
    /// The enum crosses as its underlying int, so its numeric values must match the native ones.
    /// </summary>
    ScenegraphRenderMode RenderMode
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
        [MethodImpl(MethodImplOptions.InternalCall)]
        [param: In]
        set;
    }
};
