using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
  public interface IBlendSpecification : IEvaluation, IHasMoniker<IBlendSpecification>
  {
    IMoniker<IBlendSpecification> Moniker
    {
      get;
    }

    IMoniker<IBlendSpecification> GetTargetMoniker(IEvalContext sourceContext);

    IBlendSpecificationDef Definition { get; }

    IPart Parent { get; set; }


    /// <summary>
    /// If we are the master blend specification, or a copy in the adopting sample,
    /// return the matching edges in the target part.  If the specified part is not
    /// related to the blend specification, return an empty collection.
    /// </summary>
    ICollection<ISimpleEdge> GetEdgesToBlend(IGeneratedPart part);

    /// <summary>
    /// Blend radius, which the definition also holds.
    /// </summary>
    double Radius { get; set; }
  }
}
