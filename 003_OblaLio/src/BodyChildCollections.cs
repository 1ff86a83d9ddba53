/*
 * Read-only views of the faces and edges of a body and of the loops and faces of an edge. Each
 * view holds only its owner wrapper and builds a new enumerator on every GetEnumerator call, so it
 * reflects the owner's current contents rather than a copy. The non-generic and explicit generic
 * GetEnumerator methods all forward to the public override. Contains throws ArgumentNullException
 * on null in every view.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;
using AcisFaceWrapper = global::Face;
using AcisEdgeWrapper = global::Edge;

internal sealed unsafe partial class BodyFaces : ReadOnlyCollection<IFace>, ICollection<IFace>
{
  private AcisBodyWrapper m_body;

  public BodyFaces(AcisBodyWrapper body)
  {
    this.m_body = body;
  }

  // operations
  public bool Contains(IFace face)
  {
    if (face == null)
    {
      throw new ArgumentNullException("ICollection<IFace>.Contains", "IFace face");
    }

    // The as cast makes an IFace from another implementation return false instead of throwing
    // InvalidCastException.
    AcisFaceWrapper acisFaceWrapper = face as AcisFaceWrapper;
    if (acisFaceWrapper != null)
    {
      // Membership is decided only by the face's owning body, without enumerating the body's
      // faces.
      return acisFaceWrapper.Body == m_body;
    }

    return false;
  }

  // enumeration
  public override IEnumerator<IFace> GetEnumerator()
  {
    // A new enumerator per call, so separate enumerations over the same body do not share a
    // position.
    return new BodyFacesEnumerator(m_body);
  }
  IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  System.Collections.Generic.IEnumerator<IFace> System.Collections.Generic.IEnumerable<IFace>.
    GetEnumerator()
  {
    return GetEnumerator();
  }
}


internal sealed unsafe partial class BodyEdges : ReadOnlyCollection<IEdge>, ICollection<IEdge>
{
  private AcisBodyWrapper m_body;

  public BodyEdges(AcisBodyWrapper body)
  {
    this.m_body = body;
  }

  // operations
  public bool Contains(IEdge edge)
  {
    if (edge == null)
    {
      throw new ArgumentNullException("ICollection<IEdge>.Contains", "IEdge edge");
    }

    // As with faces, an IEdge of a foreign type yields false rather than an exception.
    AcisEdgeWrapper acisEdgeWrapper = edge as AcisEdgeWrapper;
    if (acisEdgeWrapper != null)
    {
      return acisEdgeWrapper.Body == m_body;
    }

    return false;
  }

  // enumeration
  public override IEnumerator<IEdge> GetEnumerator() { return new BodyEdgesEnumerator(m_body); }
  IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  System.Collections.Generic.IEnumerator<IEdge> System.Collections.Generic.IEnumerable<IEdge>.
    GetEnumerator() { return GetEnumerator(); }
}


internal sealed unsafe partial class EdgeLoops : ReadOnlyCollection<ILoop>, ICollection<ILoop>
{
  private Edge m_edge;

  public EdgeLoops(Edge edge)
  {
    this.m_edge = edge;
  }

  // operations
  public bool Contains(ILoop loop)
  {
    if (loop == null)
    {
      throw new ArgumentNullException("ICollection<ILoop>.Contains", "ILoop loop");
    }

    // The edge keeps no set of loops here, so membership is a linear walk that stops at the first
    // match.
    var edges = GetEnumerator();
    while (edges.MoveNext())
    {
      // Both operands are ILoop, so == is reference identity: an equal but distinct loop object is
      // not found.
      if (edges.Current == loop)
        return true;
    }

    return false;
  }

  // enumeration
  public override IEnumerator<ILoop> GetEnumerator() { return new EdgeLoopsEnumerator(this.m_edge); }
  IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  System.Collections.Generic.IEnumerator<ILoop> System.Collections.Generic.IEnumerable<ILoop>.
    GetEnumerator() { return GetEnumerator(); }
}

internal sealed unsafe partial class EdgeFaces : ReadOnlyCollection<IFace>, ICollection<IFace>
{
  private Edge m_edge;

  public EdgeFaces(Edge edge)
  {
    this.m_edge = edge;
  }

  // operations
  public bool Contains( IFace face )
  {
    if ( face == null )
    {
      throw new ArgumentNullException( "ICollection<IFace>.Contains", "IFace face" );
    }

    // Same linear walk as EdgeLoops, comparing each adjacent face by reference.
    var faces = GetEnumerator();
    while (faces.MoveNext())
    {
      if (faces.Current == face)
        return true;
    }
    return false;
  }

  // enumeration
  public override IEnumerator<IFace> GetEnumerator() { return new EdgeFacesEnumerator(m_edge); }
  IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  System.Collections.Generic.IEnumerator<IFace> System.Collections.Generic.IEnumerable<IFace>.
    GetEnumerator() { return GetEnumerator(); }
}
