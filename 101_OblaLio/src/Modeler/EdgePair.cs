/*
 * Holds one tool edge and one target edge, set once in the constructor and readable only through
 * the explicit IEdgePair properties, so callers need an IEdgePair reference.
 */
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
  public class EdgePair : IEdgePair
  {
    IEdge toolEdge;
    IEdge targetEdge;

    public EdgePair(IEdge toolEdge, IEdge targetEdge)
    {
      this.toolEdge = toolEdge;
      this.targetEdge = targetEdge;
    }

    #region IEdgePair Members

    IEdge IEdgePair.ToolEdge
    {
      get { return this.toolEdge; }
    }

    IEdge IEdgePair.TargetEdge
    {
      get { return this.targetEdge; }
    }

    #endregion
  }
}
