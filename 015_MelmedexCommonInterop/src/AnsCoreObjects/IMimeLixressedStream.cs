/*
 * This dual COM interface configures a stream object. It carries a Mode enum, a CompressionType
 * enum, a NumCompressionThreads count, an Attach call and a self-test that takes a buffer size.
 */
namespace Melmedex.Common.Interop.AnsCoreObjects;

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

[Guid("c285b761-685f-434d-bf62-a1934f018b80")]
[ComImport()]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IMimeLixressedStream
{
    [DispId(1)]
    eMimeLixressedStreamMode Mode { [DispId(1)] get; [DispId(1)] [param: In] set; }

    [DispId(2)]
    eMimeLixressionType CompressionType { [DispId(2)] get; [DispId(2)] [param: In] set; }

    /// <summary>
    /// EditorBrowsable Never hides Attach from IntelliSense, but it can still be called.
    /// </summary>
    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void Attach();

    /// <summary>
    /// The self-test takes a buffer size as a uint and returns an int.
    /// </summary>
    [DispId(4)]
    int get_SelfTest([In] uint lBuffSize);

    [DispId(5)]
    uint NumCompressionThreads { [DispId(5)] get; [DispId(5)] [param: In] set; }
}
