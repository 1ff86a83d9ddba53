/*
 * Wraps a creatable COM zip builder whose AddFile, AddDirectory and Zip methods take paths as BSTR
 * strings, next to a read-only ErrorCode and ErrorMessage and an argument-free Reset. Each member
 * has a fixed DispId, so late-bound IDispatch callers reach the same operations by number.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSGStream
{
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7efb3e9b-6cae-4d06-9978-61d5a7241e2d")]
    public class _ZipFileBuilderClass : IZipFileBuilder
    {
        /// <summary>
        /// These methods return void and are not marked PreserveSig, so a failing HRESULT from the
        /// COM side surfaces as an exception rather than as a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void AddFile([In] [MarshalAs(UnmanagedType.BStr)] string bsFilePath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void AddDirectory([In] [MarshalAs(UnmanagedType.BStr)] string bsDirectoryPath);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Zip([In] [MarshalAs(UnmanagedType.BStr)] string bsZipFileName);

        [DispId(4)]
        public virtual extern int ErrorCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }

        [DispId(5)]
        public virtual extern string ErrorMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Reset();
    }
}
