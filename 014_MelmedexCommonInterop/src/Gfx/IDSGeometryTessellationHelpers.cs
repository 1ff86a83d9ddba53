/*
 * This IUnknown-based COM interface returns an IScenegraphNode interface pointer for either one
 * uint reference or an ISharedUIntArray of them, with a GeometryTessellationType argument on each
 * call.
 */
namespace Melmedex.Common.Interop.Gfx
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsSharedArrays;
    using Melmedex.Common.Interop.GraphicsDataModel;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// For an IUnknown-based interface, the declaration order of the methods fixes their vtable
    /// slots, so reordering or inserting methods breaks calls into the native object.
    /// </summary>
    [ComImport, Guid("AB4F95E9-E8C8-4322-8BCD-6BD54387BA96"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeometryTessellationHelpers
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphNode GetTessellation([In] uint reference, [In] GeometryTessellationType tessellationType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphNode GetTessellationForMultipleRefs([In, MarshalAs(UnmanagedType.Interface)] ISharedUIntArray pRefIds, [In] GeometryTessellationType tessellationType);
    }
}
