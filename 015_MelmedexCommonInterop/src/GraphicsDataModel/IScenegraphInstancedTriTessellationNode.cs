/*
 * A read-only COM view of a tessellated triangle mesh that also carries per-instance arrays.
 * Callers get it from the builder's Build method and read each array through a getter that returns
 * a shared array interface. Each call goes straight through the COM vtable for this Guid, so the
 * order in which members are declared fixes the slot each getter uses.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    /// <summary>
    /// ComImport with InterfaceIsIUnknown binds calls to an IUnknown-based vtable, which offers no
    /// IDispatch late binding.
    /// </summary>
    [ComImport]
    [Guid("136d35b6-451d-42e0-85b5-c7512d6980b1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphInstancedTriTessellationNode : IScenegraphNode
    {
        /// <summary>
        /// GetNodeType and Tag repeat IScenegraphNode's members first because a ComImport interface
        /// does not inherit its base's vtable slots. Moving or removing them would shift every
        /// later slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ScenegraphNodeTypes GetNodeType();

        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// If the native side returns a null interface pointer, this getter yields null, so callers
        /// check the result before using it.
        /// </summary>
        ISharedFloatArray Coords
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        ISharedFloatArray Normals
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

        ISharedFloatArray InstancePositions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        ISharedFloatArray InstanceOrientations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        ISharedFloatArray InstanceScales
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        ISharedFloatArray InstanceDisps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        ISharedFloatArray InstanceResults
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
