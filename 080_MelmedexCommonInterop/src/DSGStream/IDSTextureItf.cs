/*
 * Gives read-only access to a native texture's dimension and channel counts.
 */
namespace Melmedex.Common.Interop.DSGStream;

using Melmedex.Common.Interop.GraphicsDataModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;

[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8B01B6C9-1B39-4275-8547-2BB1A234CD6B")]
public interface IDSTextureItf
{
    [DispId(1)] int Dimension { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)] get; }
    [DispId(2)] int NumChannels { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)] get; }

    /// <summary>
    /// Takes a dimension index and returns an int; the interface is IUnknown-based, so calls go
    /// through the vtable and the DispIds play no part.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    int get_DimensionSize([In] int dimensionIdx);
};
