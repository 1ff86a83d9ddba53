using OblaLio;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace DxWrapper
{
/// <summary>
/// A body, its faceting and the transform that places it in the model, as the facet overlap test takes them.
/// </summary>
public class BodyFacetingTransformPair
{
  public readonly INominalBody Body;
  public readonly IBodyFaceting Faceting;
  public readonly OblaLio.Geometry.Matrix Transform;

  public BodyFacetingTransformPair(INominalBody body, IBodyFaceting faceting, OblaLio.Geometry.Matrix transform)
  {
    this.Body = body;
    this.Faceting = faceting;
    this.Transform = transform;
  }
}
}
