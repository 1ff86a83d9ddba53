/*
 * Declares the read-only COM proxy for a transform node, which exposes a tag, an idlDSGeMatrix3d
 * transform and a single child. The child can be any IScenegraphNode, so a transform can wrap any
 * of the node kinds in this namespace.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("08B3F60D-D455-4D5F-AF50-A5C5847F0193")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphTransformNode : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode
    {
        /// <summary>
        /// Redeclared with new because inherited COM members are not laid out for a derived
        /// interface, so this declaration fills the first slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new Melmedex.Common.Interop.GraphicsDataModel.ScenegraphNodeTypes GetNodeType();

        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The getter has no MarshalAs, so the matrix is marshaled by the default rules for the
        /// idlDSGeMatrix3d type.
        /// </summary>
        Melmedex.Common.Interop.idldsgelib.idlDSGeMatrix3d Transform
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode Child
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
