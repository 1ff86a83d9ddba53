using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Annotations;
using OblaLio.Drawing.Properties;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
  /// <summary>
  /// A dictionary of T to VisitStatus
  /// </summary>
  public class VisitStack<T> : Dictionary<T, VisitStatus>, IVisitStack<T>
  {
    /// <summary>
    /// Create an empty VisitStack
    /// </summary>
    public VisitStack()
    {
    }

    /// <summary>
    /// Set the node to visiting
    /// </summary>
    /// <param name="node">The node to set visiting name</param>
    public void SetVisiting( T node )
    {
      // Overwrites any earlier status, including Visited.
      this[ node ] = VisitStatus.Visiting;
    }

    /// <summary>
    /// Set the node to Visited
    /// </summary>
    /// <param name="node">The node to set visited</param>
    public void SetVisited( T node )
    {
      this[ node ] = VisitStatus.Visited;
    }

    /// <summary>
    /// Get a node's visit status
    /// </summary>
    /// <param name="node">The node to get the visit status for</param>
    /// <returns>The visit status of the node</returns>
    public VisitStatus GetVisitStatus( T node )
    {
      VisitStatus status;
      if ( base.TryGetValue( node, out status ) )
      {
        return status;
      }
      // A node never marked reads as Unvisited; no entry is added by asking.
      return VisitStatus.Unvisited;
    }
  }

  /// <summary>
  /// Keeps the greatest depth seen per node; a node with no entry reports -1.
  /// </summary>
  public class DepthList<T> : Dictionary<T, int>, IDepthList<T>
  {
    public DepthList()
    {
    }

    public int SetDepth( T node, int depth )
    {
      int oldDepth = GetDepth( node );
      // Depth only ever grows: setting 2 after 5 leaves 5. Any depth of 0 or more is stored for a
      // new node, since the absent depth is -1.
      if ( depth > oldDepth )
      {
        base[ node ] = depth;
      }
      // Returns the depth held before the call, or -1 if the node was new, so callers can tell
      // whether this was a first visit.
      return oldDepth;
    }

    public int GetDepth( T node )
    {
      int depth;
      if ( base.TryGetValue( node, out depth ) )
      {
        return depth;
      }
      return -1;
    }
  }
}
