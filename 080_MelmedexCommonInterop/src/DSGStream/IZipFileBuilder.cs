/*
 * Builds a zip archive through a dual COM interface. Files and directories are added by path, and
 * Zip writes the archive under the given file name. ErrorCode and ErrorMessage expose error state,
 * and Reset is a separate parameterless call.
 */
namespace Melmedex.Common.Interop.DSGStream;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("6C468DEF-9850-46A0-9394-0A4D65E0B9DC")]
public interface IZipFileBuilder
{
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1)]
    void AddFile([In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    void AddDirectory([In][MarshalAs(UnmanagedType.BStr)] string bsDirectoryPath);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    void Zip([In][MarshalAs(UnmanagedType.BStr)] string bsZipFileName);

    /// <summary>
    /// An int, which can be compared after a cast with IZipFileBuilder_ZipErrorCode.
    /// </summary>
    [DispId(4)] int ErrorCode { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)] get; }
    [DispId(5)] string ErrorMessage { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    void Reset();
};

/// <summary>
/// Members take implicit values 0 to 6 in declared order, starting with NoError at 0. Inserting a
/// member would shift every later code.
/// </summary>
public enum IZipFileBuilder_ZipErrorCode
{
    kIZipFileBuilder_ZipErrorCode_NoError,
    kIZipFileBuilder_ZipErrorCode_CannotOpenFile,
    kIZipFileBuilder_ZipErrorCode_CannotOpenDirectory,
    kIZipFileBuilder_ZipErrorCode_CannotWriteZIPFile,
    kIZipFileBuilder_ZipErrorCode_DuringCompression,
    kIZipFileBuilder_ZipErrorCode_OutOfMemory,
    kIZipFileBuilder_ZipErrorCode_DuplicateFile
}
