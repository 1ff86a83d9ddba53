/*
 * Defines the end variant of a shoulder leader point, returning the end-point evaluation for a
 * context.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IEndShoulderLeaderPointDef : IShoulderLeaderPointDef, IAbstractJogLeaderPointDef, IAnnotationLeaderPointDef, IDefinition, ICloneable
  {
    IEndShoulderLeaderPoint GetEvaluation(IEvalContext context);
  }
}
