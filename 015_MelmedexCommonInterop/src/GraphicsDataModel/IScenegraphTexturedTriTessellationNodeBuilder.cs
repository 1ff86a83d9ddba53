/*
 * Declares the COM proxy for a builder that takes a tag, a Textures shared float array and a tri
 * tessellation child, then returns a textured tri tessellation node from Build. All three
 * properties are setters, so a caller assigns them and then calls Build.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("5ED18C3F-AC93-4E77-B7BE-15F88D333FAC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphTexturedTriTessellationNodeBuilder : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Textures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Only an IScenegraphTriTessellationNode can be assigned here, which is narrower than the
        /// IScenegraphNode child that the transform builder accepts.
        /// </summary>
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphTriTessellationNode Child
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }


        /// <summary>
        /// Build returns the interface that IScenegraphTexturedTriTessellationNode reads back from.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphTexturedTriTessellationNode Build();
    }
}
