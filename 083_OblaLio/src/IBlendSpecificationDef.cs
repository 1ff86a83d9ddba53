/*
 * Declares a blend definition holding the edges to blend and a radius, evaluated per context.
 */
using System.Collections.Generic;

namespace OblaLio
{
  public interface IBlendSpecificationDef : IDefinition
  {
    IBlendSpecification GetEvaluation(IEvalContext context);

    ICollection<EdgeToBlend> EdgesToBlend { get; }

    double Radius { get; set; }
  }
}
