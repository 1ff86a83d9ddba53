/*
 * Produced by GetSliceIntersections and passed to FinishChop; it exposes the Section body and must
 * be disposed.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{

  public interface IBodyIntersectionGraph : IDisposable
  {
    ISolidBody Section { get; }
  }
}
