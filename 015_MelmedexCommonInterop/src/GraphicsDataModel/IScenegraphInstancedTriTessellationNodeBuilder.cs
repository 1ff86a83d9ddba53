/*
 * A write-only COM builder for the instanced triangle node. The caller assigns the mesh arrays and
 * the per-instance arrays through setters, then calls Build to get an
 * IScenegraphInstancedTriTessellationNode whose getters carry the same names. The builder has no
 * getters, so values set on it cannot be read back from it. Member order defines the vtable slots
 * and must stay aligned with the native interface.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsSharedArrays;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("a4cbe37e-b327-43cb-aaa4-e0af42422a1e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScenegraphInstancedTriTessellationNodeBuilder : IScenegraphNodeBuilder
    {
        /// <summary>
        /// Tag repeats the base builder's setter first so that its slot comes before the derived
        /// members. The string is passed as a BSTR that the marshaler allocates and frees around
        /// the call.
        /// </summary>
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// In marks the argument as input only, so nothing is copied back to the caller after the
        /// call.
        /// </summary>
        ISharedFloatArray Coords
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        ISharedFloatArray Normals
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

        ISharedFloatArray InstancePositions
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        ISharedFloatArray InstanceOrientations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        ISharedFloatArray InstanceScales
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        ISharedFloatArray InstanceDisps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        ISharedFloatArray InstanceResults
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from Build is raised as an exception rather
        /// than returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IScenegraphInstancedTriTessellationNode Build();
    }
}
