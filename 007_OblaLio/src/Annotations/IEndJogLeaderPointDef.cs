/*
 * Defines the end variant of a jog leader point, returning the end-point evaluation for a given
 * context.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IEndJogLeaderPointDef : IJogLeaderPointDef, IAbstractJogLeaderPointDef, IAnnotationLeaderPointDef, IDefinition, ICloneable
  {
    IEndJogLeaderPoint GetEvaluation(IEvalContext context);
  }
}
