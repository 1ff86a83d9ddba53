/*
 * Selected-geometry record that gives the face and a nullable UV parameter, which may have no
 * value.
 */
namespace OblaLio.Modeler
{
  using System;
  using OblaLio.Geometry;

  public interface ISelectedFace : ISelectedGeometry
  {
    IFace Face { get; }

    Nullable<ParamUV> UV { get; }
  }
}
