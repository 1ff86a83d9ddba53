/*
 * Defines an external terminal leader point that stores a saved location and direction next to a
 * derived point reference.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IExternalTerminalLeaderPointDef : ITerminalLeaderPointDef, IAnnotationLeaderPointDef, IDefinition, ICloneable
  {
    IExternalTerminalLeaderPoint GetEvaluation(IEvalContext context);

    Point3D SavedLocation { get; set; }

    Direction SavedDirection { get; set; }

    IDerivedPointGeometry PointReference { get; set; }
  }
}
