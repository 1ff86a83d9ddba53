/*
 * Extends ICommand with a Type string, the unsigned values Ncsy and Cstyp, and a list of doubles
 * read by index. ValueCount and GetValue are the only way to read that list. Each getter calls
 * into the COM object on every use, because the interface holds no cached state.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>ILocalCommand Interface</summary>
    [Guid("A3E67AAB-0152-4279-9D6F-949A41D4A426")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface ILocalCommand : ICommand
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
        string Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Ncsy and Cstyp are both unsigned and sit at DispIds 2 and 3, between Type and the list
        /// members.
        /// </summary>
        [DispId(2)]
        uint Ncsy
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }

        [DispId(3)]
        uint Cstyp
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get;
        }

        [DispId(4)]
        int ValueCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get;
        }

        /// <summary>
        /// Reads one double at the given index, which is passed unchanged, so any range check
        /// happens in the COM object and a failure HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        double GetValue([In] int index);
    }
}
