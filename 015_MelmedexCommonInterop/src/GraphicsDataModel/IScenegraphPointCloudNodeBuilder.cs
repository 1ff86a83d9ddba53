/*
 * A COM builder for point cloud nodes. The caller sets Tag, Coords and Indices as input-only
 * arguments, then calls Build to get the IScenegraphPointCloudNode whose getters carry the same
 * names.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("86ba1e1c-87e8-47aa-9281-2577f8c0df60")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphPointCloudNodeBuilder : IScenegraphNodeBuilder
    {
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        ISharedFloatArray Coords
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        ISharedUIntArray Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Build marshals its return value as an interface pointer. A null pointer from native code
        /// becomes null, and a failing HRESULT becomes an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphPointCloudNode Build();
    }
}
