/*
 * Topology item with a typed key, a shell type and its faces; it can also be bounded in space and
 * printed for debugging.
 */
namespace OblaLio.Modeler
{
  using System.Collections.Generic;
  using OblaLio.Geometry;

  public interface IShell : ITopology, IBoundedSpatial, IDebugToString
  {
    Key<IShell> Key { get; }

    ShellType Type { get; }

    ICollection<IFace> Faces { get; }
  }
}
