/*
 * Declares the COM proxy for a builder that gathers the tag, text, color, font and position of a
 * 2D text node and returns that node from Build. The builder only accepts values: the properties
 * are setters and Position takes two ints. Reading the values back goes through the
 * IScenegraphText2DNode that Build returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

namespace Melmedex.Common.Interop.GraphicsDataModel
{
    [ComImport]
    [Guid("272EC97A-35A5-458A-8433-BE05921E3138")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SuppressMessage("Microsoft.Naming", "CA1707: IdentifiersShouldNotContainUnderscores", Justification = "Proxy for COM interface")]
    public interface IScenegraphText2DNodeBuilder : Melmedex.Common.Interop.GraphicsDataModel.IScenegraphNodeBuilder
    {
        string Tag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        string Text
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        int Color
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        /// <summary>
        /// This is the write side of IScenegraphText2DNode.Position. Both coordinates are passed by
        /// value in one call, where the node returns them through out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Position([In] int xPos, [In] int yPos);

        Melmedex.Common.Interop.GraphicsDataModel.IGraphicsFont Font
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }


        /// <summary>
        /// Build is declared last, so its vtable slot follows all the setters. Reordering members
        /// here would make calls land on the wrong native function.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.GraphicsDataModel.IScenegraphText2DNode Build();
    }
}
