/*
 * Declares the COM proxy for a builder that takes a tag, an idlDSGeMatrix3d transform and one
 * child node, and returns a transform node from Build. Every property is set-only, so a caller
 * assigns the values first and then calls Build.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("34416073-8119-4D69-8368-C2BF58E4088D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphTransformNodeBuilder : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Transform is passed [In] with no MarshalAs, which matches the unattributed getter on
        /// IScenegraphTransformNode.
        /// </summary>
        Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d Transform
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode Child
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }


        /// <summary>
        /// Build is the last vtable slot and returns the IScenegraphTransformNode whose getters
        /// mirror these setters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphTransformNode Build();
    }
}
