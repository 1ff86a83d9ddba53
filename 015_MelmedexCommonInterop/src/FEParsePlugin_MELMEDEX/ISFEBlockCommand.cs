/*
 * Extends ICommand with a label and a list of element surface loads, forming a three-level tree:
 * this command, each IElementSurfaceLoad, and each load's IElementSurfaceLoadValues. A full walk
 * reads ElementSurfaceLoadCount, calls GetElementSurfaceLoad for each index, then calls
 * GetElementSurfaceLoadValues on each load.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>ISFEBlockCommand Interface</summary>
    [Guid("920BEBA5-9E3C-472B-9655-89AA4D3B6BFE")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface ISFEBlockCommand : ICommand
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

        [DispId(1)]
        string Lab
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The count is a signed int read fresh from the COM object on each access.
        /// </summary>
        [DispId(2)]
        int ElementSurfaceLoadCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }

        /// <summary>
        /// Each returned object is a separate COM wrapper, and holding many of them keeps their
        /// native objects alive until the runtime releases them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IElementSurfaceLoad GetElementSurfaceLoad([In] int index);
    }
}
