namespace OblaLio.Api.V23.Analysis
{
  internal static class PatchConformingTriangleSurfaceMesherHelper
  {
    /// <summary>
    /// Only two members are mapped. Null or anything else gives AutomaticallyDetermined.
    /// </summary>
    public static PatchConformingTriangleSurfaceMesher ToExternal(this PatchConformingTriangleSurfaceMesherType? patchConformingTriangleSurfaceMesher)
    {
      if (!patchConformingTriangleSurfaceMesher.HasValue)
      {
        return PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined;
      }

      if (patchConformingTriangleSurfaceMesher.HasValue)
      {
        switch (patchConformingTriangleSurfaceMesher)
        {
          case PatchConformingTriangleSurfaceMesherType.AutomaticallyDetermined:
            return PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined;
          case PatchConformingTriangleSurfaceMesherType.AdvancingFront:
            return PatchConformingTriangleSurfaceMesher.AdvancingFront;
          default:
            break;
        }
      }
      return PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined;
    }
    public static PatchConformingTriangleSurfaceMesherType ToInternal(this PatchConformingTriangleSurfaceMesher patchConformingTriangleSurfaceMesherValue)
    {
      switch (patchConformingTriangleSurfaceMesherValue)
      {
        case PatchConformingTriangleSurfaceMesher.AutomaticallyDetermined:
          return PatchConformingTriangleSurfaceMesherType.AutomaticallyDetermined;
        case PatchConformingTriangleSurfaceMesher.AdvancingFront:
          return PatchConformingTriangleSurfaceMesherType.AdvancingFront;
        default:
          break;
      }
      return PatchConformingTriangleSurfaceMesherType.AutomaticallyDetermined;
    }
  }
}
