/*
 * A read-only COM view of a line tessellation node that carries a Tag, a float coordinate array
 * and an unsigned integer index array, each returned as a shared array interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("c435269c-9580-4761-a1dc-a0b992226576")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphLineTessellationNode : IScenegraphNode
    {
        /// <summary>
        /// The base members come first so that the derived vtable keeps IScenegraphNode's slot
        /// order. Coords and Indices follow in declaration order.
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
    }
}
