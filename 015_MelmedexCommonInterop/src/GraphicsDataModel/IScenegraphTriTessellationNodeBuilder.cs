/*
 * Declares the COM proxy for a builder that takes a tag, Coords and Normals shared float arrays
 * and an Indices shared uint array, and returns a tri tessellation node from Build. Each property
 * is set-only, so a caller assigns all of them and then calls Build. The same setters, plus Disps
 * and Results, appear on IScenegraphTriTessellationResultNodeBuilder.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("09EA4BAF-8F24-470A-B706-3C3349407AC2")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphTriTessellationNodeBuilder : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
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

        Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray Normals
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Indices takes an ISharedUIntArray rather than a float array, so the element type differs
        /// from Coords and Normals.
        /// </summary>
        Melmedex.Common.Interop.AnsSharedArrays.ISharedUIntArray Indices
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }


        /// <summary>
        /// Build returns the IScenegraphTriTessellationNode that a textured tri tessellation
        /// builder can accept as its Child.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphTriTessellationNode Build();
    }
}
