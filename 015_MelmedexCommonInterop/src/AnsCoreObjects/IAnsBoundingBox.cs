/*
 * This dual COM interface describes a box by two IAnsXYZ points, Min and Max. Each is read and
 * replaced as an interface pointer through dispatch IDs 1 and 2.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[Guid("145c2507-5351-4abf-ab85-a74fe32626a5")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IAnsBoundingBox
{
    [DispId(1)]
    IAnsXYZ Min { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(1)] [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }

    [DispId(2)]
    IAnsXYZ Max { [DispId(2)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(2)] [param: In][param: MarshalAs(UnmanagedType.Interface)] set; }
}
