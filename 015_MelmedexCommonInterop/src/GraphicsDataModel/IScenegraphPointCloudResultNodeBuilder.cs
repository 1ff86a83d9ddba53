/*
 * Declares the managed COM proxy for a builder that takes a tag string and four shared arrays and
 * then produces a point cloud result node. Every property here is write-only, so a caller assigns
 * Tag, Coords, Indices, Disps and Results on the builder and then calls Build. Build returns the
 * IScenegraphPointCloudResultNode interface, and any reading of values happens through that
 * returned node rather than through the builder.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    /// <summary>
    /// ComImport with InterfaceIsIUnknown binds each accessor and method to a vtable slot in
    /// declaration order, so the setters and Build must keep this order. The Guid must also stay
    /// the interface ID that the native side expects.
    /// </summary>
    [ComImport]
    [Guid("4B6367CE-0585-4FE9-AD88-778EBF592909")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphPointCloudResultNodeBuilder : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Coords
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Disps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }


        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphPointCloudResultNode Build();
    }
}
