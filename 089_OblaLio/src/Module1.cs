/*
 * Static helpers that pass the window handle, renderer type, size and quality to D11.Device.Create
 * or Ogl.Device.Create, allocate native memory that throws on failure, and store a pointer into
 * the start of unmanaged structs.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
  internal static DxWrapper.Device CreateD11Device(IntPtr handle, OblaLio.Renderer type, int width, int height, int quality)
  {
    return D11.Device.Create(handle, type, width, height, quality);
  }

  internal static DxWrapper.Device CreateOglDevice(IntPtr handle, OblaLio.Renderer type, int width, int height, int quality)
  {
    return Ogl.Device.Create(handle, type, width, height, quality);
  }

  internal static unsafe void* AllocateOrThrow(int size)
  {
    // The int size is widened to ulong, so a negative size sign-extends to a very large request.
    void* block = malloc((ulong)size);
    if (block == null)
      throw new OutOfMemoryException();
    return block;
  }

  /// <summary>
  /// Writes ptData over the first pointer-sized bytes of data and returns data unchanged, so the
  /// call can be used inline.
  /// </summary>
  internal static unsafe OblaLio.FacetsVerticesLongInternal* InitFacetsVerticesLong(OblaLio.FacetsVerticesLongInternal* data, OblaLio.Modeler.FaceVertex** ptData)
  {
    *(OblaLio.Modeler.FaceVertex***)data = ptData;
    return data;
  }

  /// <summary>
  /// Same pattern as InitFacetsVerticesLong for the indexed vertex pointer.
  /// </summary>
  internal static unsafe OblaLio.PositionNormalIndexedData* InitPositionNormalIndexedData(OblaLio.PositionNormalIndexedData* data, DxWrapper.CustomVertex.PositionNormalIndexed* ptData)
  {
    *(DxWrapper.CustomVertex.PositionNormalIndexed**)data = ptData;
    return data;
  }

  internal static unsafe void ReportNativeError(uint type, void* data)
  {
  }

  internal static unsafe void ReportNativeFlag(byte flag, void* data)
  {
  }
}
