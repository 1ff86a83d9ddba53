/*
 * Declares the read-only COM proxy for a 2D text node, which exposes a tag, its text, an integer
 * color, a font interface and an x/y position. Nodes of this kind are what
 * IScenegraphText2DNodeBuilder.Build returns, and the getters here mirror that builder's setters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("721AE65B-9A82-40F7-AF44-C77D15724A87")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphText2DNode : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNode
    {
        /// <summary>
        /// GetNodeType is redeclared with new because .NET does not lay out inherited members of
        /// COM interfaces, so this declaration fills the first slot after IUnknown. Moving or
        /// dropping it would shift every later slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        new Melmedex.Common.Interop.GraphicsDataModel.ScenegraphNodeTypes GetNodeType();

        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        string Text
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        int Color
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }


        /// <summary>
        /// Position is a method with two out ints, not a property, so both coordinates come back
        /// from a single native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Position(out int xPos, out int yPos);

        Melmedex.Common.Interop.GraphicsDataModel.IGraphicsFont Font
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
