/*
 * Defines the end variant of a directed jog leader point, returning the end-point evaluation for a
 * context.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IEndDirectedJogLeaderPointDef : IDirectedJogLeaderPointDef, IAbstractJogLeaderPointDef, IAnnotationLeaderPointDef, IDefinition, ICloneable
  {
    IEndDirectedJogLeaderPoint GetEvaluation(IEvalContext context);
  }
}
