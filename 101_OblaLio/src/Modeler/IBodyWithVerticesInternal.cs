/*
 * Adds a body's vertices and a call that turns their merge attribute on or off.
 */
using System.Collections.Generic;

namespace OblaLio.Modeler
{
  public interface IBodyWithVerticesInternal : IBodyInternal
  {
    ICollection<IVertex> Vertices { get; }

    void SetVerticesMergeAttribute(ICollection<IVertex> vertices, bool merge);
  }
}
