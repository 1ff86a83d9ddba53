using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
  /// <summary>
  /// Stores the pointer into the first pointer-sized field of the struct and returns the same
  /// address so calls can be chained. The other Init methods follow the same rule.
  /// </summary>
  internal static unsafe OblaLio.PositionNormalData* InitPositionNormalData(OblaLio.PositionNormalData* data, DxWrapper.CustomVertex.PositionNormal* ptData)
  {
    *(DxWrapper.CustomVertex.PositionNormal**)data = ptData;
    return data;
  }

  internal static unsafe OblaLio.PositionNormalTexturedData* InitPositionNormalTexturedData(OblaLio.PositionNormalTexturedData* data, DxWrapper.CustomVertex.PositionNormalTextured* ptData)
  {
    *(DxWrapper.CustomVertex.PositionNormalTextured**)data = ptData;
    return data;
  }

  internal static DxWrapper.Device CreateD11Device(IntPtr handle, OblaLio.Renderer type, int width, int height, int quality)
  {
    return D11.Device.Create(handle, type, width, height, quality);
  }

  internal static DxWrapper.Device CreateOglDevice(IntPtr handle, OblaLio.Renderer type, int width, int height, int quality)
  {
    return Ogl.Device.Create(handle, type, width, height, quality);
  }

  /// <summary>
  /// A negative size converts to a huge ulong, so the request fails and throws rather than
  /// allocating a small block.
  /// </summary>
  internal static unsafe void* AllocateOrThrow(int size)
  {
    void* block = malloc((ulong)size);
    // malloc returns null on failure; throwing here means callers never receive a null block.
    if (block == null)
      throw new OutOfMemoryException();
    return block;
  }

  /// <summary>
  /// The struct receives a pointer to a pointer, not the index array itself, so later changes to
  /// *ptData are seen through it.
  /// </summary>
  internal static unsafe OblaLio.IndicesLongInternal* InitIndicesLong(OblaLio.IndicesLongInternal* data, int** ptData)
  {
    *(int***)data = ptData;
    return data;
  }

  internal static unsafe OblaLio.FacetsVerticesLongInternal* InitFacetsVerticesLong(OblaLio.FacetsVerticesLongInternal* data, OblaLio.Modeler.FaceVertex** ptData)
  {
    *(OblaLio.Modeler.FaceVertex***)data = ptData;
    return data;
  }

  internal static unsafe OblaLio.EdgesRangesLongInternal* InitEdgesRangesLong(OblaLio.EdgesRangesLongInternal* data, OblaLio.Modeler.EdgeRange** ptData)
  {
    *(OblaLio.Modeler.EdgeRange***)data = ptData;
    return data;
  }

  internal static unsafe OblaLio.PositionData* InitPositionData(OblaLio.PositionData* data, DxWrapper.CustomVertex.PositionOnly* ptData)
  {
    *(DxWrapper.CustomVertex.PositionOnly**)data = ptData;
    return data;
  }

  internal static unsafe OblaLio.PositionNormalIndexedData* InitPositionNormalIndexedData(OblaLio.PositionNormalIndexedData* data, DxWrapper.CustomVertex.PositionNormalIndexed* ptData)
  {
    *(DxWrapper.CustomVertex.PositionNormalIndexed**)data = ptData;
    return data;
  }

  /// <summary>
  /// Intentionally empty callback; native errors are received here and ignored.
  /// </summary>
  internal static unsafe void ReportNativeError(uint type, void* data)
  {
  }

  internal static unsafe void ReportNativeFlag(byte flag, void* data)
  {
  }
}
