/*
 * Extends ICommand with Mat and Lab plus two independent indexed lists of doubles. One list is
 * read through TempCount and GetTemp, the other through ValueCount and GetValue.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IMPDataCommand Interface</summary>
    [Guid("030F00CC-3E56-43F8-A3F4-BCA976B5FB8E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IMPDataCommand : ICommand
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
        uint Mat
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get;
        }

        [DispId(2)]
        string Lab
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// TempCount and ValueCount are separate, and nothing in this interface ties one list's
        /// length to the other's, so each loop is bounded by its own count.
        /// </summary>
        [DispId(3)]
        int TempCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        double GetTemp([In] int index);

        [DispId(5)]
        int ValueCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get;
        }

        /// <summary>
        /// GetValue sits at DispId 6, after GetTemp at 4. A late-bound caller that mixes up the two
        /// ids reads from the other list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        double GetValue([In] int index);
    }
}
