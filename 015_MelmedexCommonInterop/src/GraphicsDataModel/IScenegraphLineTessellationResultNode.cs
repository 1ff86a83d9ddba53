/*
 * A read-only COM view of a line tessellation that carries Disps and Results float arrays in
 * addition to Coords and Indices. It extends IScenegraphNode, so code that holds only the base
 * interface can still read its node type and Tag.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("9808a626-58c9-4b3b-8d91-aa46cf82677f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphLineTessellationResultNode : IScenegraphNode
    {
        /// <summary>
        /// GetNodeType and Tag are redeclared ahead of the new members because a derived ComImport
        /// interface must list its base members first to match the native vtable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ScenegraphNodeTypes GetNodeType();

        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        ISharedFloatArray Coords
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        ISharedUIntArray Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        ISharedFloatArray Disps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        ISharedFloatArray Results
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
