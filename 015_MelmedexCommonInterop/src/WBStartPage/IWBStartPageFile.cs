/*
 * Declares the dual COM interface for one start-page entry, a file or folder described entirely
 * through properties. These cover its paths, name, location, extensions, type, size, time, status,
 * id, content type, file and folder counts and a folder flag. FullPath and ModifiedDateTime are
 * the only writable properties; every other property has a getter alone. GetRelativePath is the
 * only method and returns a BSTR that the COM object derives from the path passed in. Each member
 * keeps a vtable slot in declaration order and a dispatch id for late-bound callers, so the member
 * order must match the COM interface.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.WBStartPage
{
    [ComImport()]
    [Guid("AA0668ED-EFDC-4F51-853A-CAFCBAE71465")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBStartPageFile
    {

        /// <summary>
        /// Getter and setter share dispatch id 1, as COM property get and put do, but each occupies
        /// its own vtable slot, with the getter first.
        /// </summary>
        [DispId(1)]
        string FullPath
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        string FullPathDisplay
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(3)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(4)]
        string Location
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string Extension
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(6)]
        string LastExtension
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(7)]
        string FileType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// The modification time travels as a BSTR, not a date, so its format is whatever string
        /// the COM object produces or accepts.
        /// </summary>
        [DispId(8)]
        string ModifiedDateTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// With no MarshalAs, the enum crosses as its underlying integer, so its members must keep
        /// the numeric values the COM object uses.
        /// </summary>
        [DispId(9)]
        EnumStatus Status
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
        }

        [DispId(10)]
        string Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(11)]
        LinkContentType ObjectType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRelativePath([In(), MarshalAs(UnmanagedType.BStr)] string bsInputPath);

        /// <summary>
        /// FileSize is a string, so any units or formatting come from the COM side.
        /// </summary>
        [DispId(13)]
        string FileSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(14)]
        int NumFiles
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
        }
        [DispId(15)]
        int NumFolders
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        [DispId(16)]
        bool PathIsAFolder
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
        }

    }
}
