/*
 * Extends ICommand with a string Id and an indexed list of doubles read from an existing COM
 * object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.FECommandsModel;

namespace Melmedex.Common.Interop.FEParsePlugin_MELMEDEX
{
    /// <summary>IPreadCommand Interface</summary>
    [Guid("851C77DB-A12F-417B-A84E-26E3FF4EBC0A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IPreadCommand : ICommand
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
        /// Unlike INode and IReal, where Id is unsigned, Id here is a BSTR turned into a managed
        /// string, so it is handled as text.
        /// </summary>
        [DispId(1)]
        string Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// ValueCount is a signed int, while Index above is unsigned.
        /// </summary>
        [DispId(2)]
        int ValueCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get;
        }

        /// <summary>
        /// Values are read one call at a time, so reading the whole list costs ValueCount plus one
        /// COM calls: for 3 values, that is 1 count call and 3 GetValue calls, 4 in all.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        double GetValue([In] int index);
    }
}
