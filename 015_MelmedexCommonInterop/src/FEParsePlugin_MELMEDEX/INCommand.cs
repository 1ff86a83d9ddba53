/*
 * Extends ICommand with a node number, a Type string and an indexed list of doubles. It carries a
 * single unsigned node number, in contrast to INBlockCommand, which hands out INode objects.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>INCommand Interface</summary>
    [Guid("8871744B-EC7B-4C7D-9DF7-DE9AB8E9DEE4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface INCommand : ICommand
    {
        [DispId(100)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(101)]
        uint Index
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(101)] get;
        }

        /// <summary>
        /// Node is an unsigned number here, not an INode object, so location and rotation cannot be
        /// reached through this interface.
        /// </summary>
        [DispId(1)]
        uint Node
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        [DispId(2)]
        string Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        int ValCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get;
        }

        /// <summary>
        /// Returns a plain double, whereas INodalBodyForce.GetVal returns an object converted from
        /// a VARIANT, so the two need different reading code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        double GetVal([In] int index);
    }
}
