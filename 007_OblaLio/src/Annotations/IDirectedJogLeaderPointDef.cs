/*
 * Defines an editable directed jog leader point that stores a distance and an offset direction,
 * and evaluates to IDirectedJogLeaderPoint in a given context.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IDirectedJogLeaderPointDef : IAbstractJogLeaderPointDef, IAnnotationLeaderPointDef, IDefinition, ICloneable
  {
    IDirectedJogLeaderPoint GetEvaluation(IEvalContext context);

    double Distance { get; set; }

    /// <summary>
    /// User and calculated offset directions are saved through separate calls.
    /// </summary>
    void SaveUserOffsetDirection(Direction offsetDirection);

    void SaveCalculatedOffsetDirection(Direction offsetDirection);

    Direction OffsetDirection { get; set; }
  }
}
