/*
 * Exposes the read-only leader geometry of a datum feature symbol as frame, start and end points,
 * plus a triangle fill flag.
 */
namespace OblaLio.Annotations
{
  using System;
  using System.Runtime.CompilerServices;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IDatumFeatureSymbolLeader
  {
    Point3D FramePoint { get; }

    Point3D StartPoint { get; }

    Point3D EndPoint { get; }

    /// <summary>
    /// This is nullable, so callers must handle a leader that has no extension-line end point.
    /// </summary>
    Nullable<Point3D> ExtensionLineEndPoint { get; }

    bool FilledTriangle { get; }
  }
}
