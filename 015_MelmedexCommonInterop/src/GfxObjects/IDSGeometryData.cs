/*
 * Declares a COM interface holding mesh geometry split into bodies: a body count, and for each
 * body float arrays of vertices and normals and int arrays of triangle and line indices. C# has no
 * named indexed properties, so each value per body is reached through a separate get_ and set_
 * method that takes bodyIdx. Members bind by vtable order, starting with the NumBodies getter, so
 * they must stay in this sequence.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GfxObjects;

[ComImport()]
[Guid("25B59F5C-3586-40E0-9A7B-1C4A67F2E13E")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDSGeometryData
{
    /// <summary>
    /// Read-only here, and the count is changed only through SetNumBodies.
    /// </summary>
    int NumBodies
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetNumBodies([In] int numBodies);

    /// <summary>
    /// Returns a COM interface reference that the runtime wraps as a managed ISharedFloatArray.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ISharedFloatArray get_Vertices([In] int bodyIdx);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_Vertices([In] int bodyIdx, [In, MarshalAs(UnmanagedType.Interface)] ISharedFloatArray pVertices);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ISharedFloatArray get_Normals([In] int bodyIdx);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_Normals([In] int bodyIdx, [In, MarshalAs(UnmanagedType.Interface)] ISharedFloatArray pNormals);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ISharedIntArray get_TriIndices([In] int bodyIdx);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_TriIndices([In] int bodyIdx, [In, MarshalAs(UnmanagedType.Interface)] ISharedIntArray pTriIndices);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    ISharedIntArray get_LineIndices([In] int bodyIdx);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void set_LineIndices([In] int bodyIdx, [In, MarshalAs(UnmanagedType.Interface)] ISharedIntArray pLineIndices);
}
