/*
 * Declares an IUnknown-based COM interface with two methods that each return an IScenegraphNode.
 * One method takes a single uint reference and the other a shared array of reference ids, and both
 * take a GeometryTessellationType.
 */
namespace Melmedex.Common.Interop.Gfx
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IUnknown-based interfaces bind by vtable slot, so the members must stay in their declared
    /// order.
    /// </summary>
    [ComImport]
    [Guid("ab4f95e9-e8c8-4322-8bcd-6bd54387ba96")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSGeometryTessellationHelpers
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode GetTessellation([In] uint reference, [In] GeometryTessellationType tessellationType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode GetTessellationForMultipleRefs([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray pRefIds, [In] GeometryTessellationType tessellationType);
    }
}
