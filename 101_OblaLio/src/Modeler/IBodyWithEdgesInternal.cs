/*
 * Extends the vertex-level body contract with the body's edges, edge queries within a Box, edge
 * identifier assignment, setting edge attributes and merge flags, and removal of mergeable
 * vertices, either all of them or a given set.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public interface IBodyWithEdgesInternal : IBodyWithVerticesInternal
  {
    ICollection<IEdge> Edges
    {
      get;
    }

    ICollection<IEdge> GetEdges(Box box);

    IAssociation<IEdge, int> CreateEdgeIdentifiers();

    bool SetEdgeAttributes(AttributeType type, IDictionary<IEdge, string> edgeToValue);

    void SetEdgesMergeAttribute(ICollection<IEdge> edges, bool merge);

    void DeleteMergeableVertices(ITracker tracker);

    void DeleteMergeableVertices(ICollection<IVertex> vertices, ITracker tracker = null);
  }
}
