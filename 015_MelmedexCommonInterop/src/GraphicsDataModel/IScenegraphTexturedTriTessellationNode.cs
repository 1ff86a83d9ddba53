/*
 * Declares the read-only COM proxy for a textured tri tessellation node, which exposes a tag, a
 * shared float array named Textures and a child node. The child is typed as
 * IScenegraphTriTessellationNode, so the node wraps exactly one node of that interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("F468BF75-1455-4728-B157-C737823B7186")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphTexturedTriTessellationNode : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode
    {
        /// <summary>
        /// Redeclared with new so that it occupies this interface's first slot after IUnknown,
        /// since .NET does not lay out inherited COM members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new Melmedex.Common.Interop.GraphicsDataModel.ScenegraphNodeTypes GetNodeType();

        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Textures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The typed return marshals the child back as an IScenegraphTriTessellationNode interface
        /// pointer.
        /// </summary>
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphTriTessellationNode Child
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
