using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Modeler = OblaLio.Modeler;
using G = OblaLio.Geometry;
using System.Linq;
using AcisBodyWrapper = OblaLio.Modeler.Acis.Body;
using AcisVertexWrapper = global::Vertex;

/// <summary>
/// This class describes a comparaison structure between 2 bodies
/// </summary>
public class BodyCompareInfo
{
  /// <summary>
  /// The body for the comparaison
  /// </summary>
  private unsafe ENTITY* entity;

  /// <summary>
  /// The min in X
  /// </summary>
  private double minX;

  /// <summary>
  /// The min in Y
  /// </summary>
  private double minY;
  
  /// <summary>
  /// the minimum in Z
  /// </summary>
  private double minZ;

  /// <summary>
  /// Diameter
  /// </summary>
  private double diameter;

  /// <summary>
  /// Distance between this body and the origin
  /// </summary>
  private double distance;

  /// <summary>
  /// Returns an instance of the class
  /// </summary>
  public unsafe BodyCompareInfo()
  {
    this.entity = null;
    this.minX = 0;
    this.minY = 0;
    this.minZ = 0;
    this.diameter = 0;
    this.distance = 0;
  }

  /// <summary>
  /// Use to determine if the bodies in the dataset are the same
  /// </summary>
  /// <param name="item1">The first body</param>
  /// <param name="item2">The second body</param>
  /// <returns>-1 or 1 if not equal, 0 otherwise</returns>
  public static int Compare(BodyCompareInfo item1, BodyCompareInfo item2)
  {
    // Every test allows a band of one length accuracy, so values closer than that count as equal
    // on that key and fall through to the next key.
    double tol = G.Accuracy.LengthAccuracy;
    #region Diameter compare
    // Larger diameter sorts first: item1 gets 1 when item2 is bigger by more than the tolerance.
    if ((item2.diameter - tol) > item1.diameter)
    {
      return 1;
    }

    // Returning not equal is bad because when you subtract two close numbers the
    // sign is a coin toss. Since the query dmax < d2-tol < d2+tol < dmin is
    // slightly different the sort will not be transitive and it will cause
    // random results if there are three bodies that fail for some sequence
    // of a-b and b-c compares.
    if ((item1.diameter - tol) > item2.diameter)
    {
      return -1;
    }

    #endregion

    #region Distance from origin check
    // Unlike diameter, a larger distance from the origin sorts later.
    if ((item1.distance - tol) > item2.distance)
    {
      return 1;
    }

    if ((item2.distance - tol) > item1.distance)
    {
      return -1;
    }
    #endregion

    #region bounding box compare
    // Ties on size and distance are broken by the bounding-box minimum, X then Y then Z, each
    // ascending.
    if ((item1.minX - tol) > item2.minX)
    {
      return 1;
    }

    if ((item2.minX - tol) > item1.minX)
    {
      return -1;
    }

    if ((item1.minY - tol) > item2.minY)
    {
      return 1;
    }

    if ((item2.minY - tol) > item1.minY)
    {
      return -1;
    }

    if ((item1.minZ - tol) > item2.minZ)
    {
      return 1;
    }

    if ((item2.minZ - tol) > item1.minZ)
    {
      return -1;
    }
    #endregion

    // 0 means all five keys agree within tolerance. Because each key is compared with a band, e.g.
    // diameters 1.0, 1.0+0.6*tol and 1.0+1.2*tol give a=b and b=c but a<c.
    return 0;
  }

  /// <summary>
  /// Returns the entity that represents this body
  /// </summary>
  public unsafe ENTITY* GetEntity()
  {
    return this.entity;
  }
}

/// <summary>
/// Adapter so lists of BodyCompareInfo can be sorted with the tolerant comparison.
/// </summary>
public class myBodyComparer: IComparer<BodyCompareInfo>
{
  public virtual int Compare(
    BodyCompareInfo item1,
    BodyCompareInfo item2)
  {
    return BodyCompareInfo.Compare(item1, item2);
  }
}

/// <summary>
/// Implements ISewHandleEdgePair using a native edge handle.
/// </summary>
internal class SewHandleEdgePair : Modeler.ISewHandleEdgePair
{
  /// <summary>
  /// Both native edges are wrapped immediately; the pair keeps the wrappers, and the tolerance is
  /// stored unchanged.
  /// </summary>
  public unsafe SewHandleEdgePair(EDGE* e, EDGE* e2, double tol)
  {
    _tolerance = tol;
    Modeler.IEdge edge1 = Edge.GetEdge(e);
    Modeler.IEdge edge2 = Edge.GetEdge(e2);
    _edgePair = new Modeler.EdgePair(edge1, edge2);

  }
  public Modeler.IEdgePair GetEdgePair() {return _edgePair;}
  public double GetTolerance() {return _tolerance;}
  public Modeler.IEdgePair _edgePair;
  public double _tolerance;
}


internal sealed unsafe partial class BodyVertices : OblaLio.Collections.ReadOnlyCollection<IVertex>, ICollection<IVertex>
{
  private AcisBodyWrapper m_body;

  public BodyVertices(AcisBodyWrapper body)
  {
    this.m_body = body;
  }

  // operations
  public bool Contains(IVertex face)
  {
    if (face == null)
    {
      throw new ArgumentNullException("ICollection<IVertex>.Contains", "IVertex vertex");
    }

    // A direct cast, so an IVertex not created by this bridge throws InvalidCastException instead
    // of returning false.
    AcisVertexWrapper acisVertexWrapper = (AcisVertexWrapper) face;

    return acisVertexWrapper.Body == this.m_body;
  }

  // enumeration
  public override IEnumerator<IVertex> GetEnumerator()
  {
    return new BodyVerticesEnumerator(this.m_body);
  }
  IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
  System.Collections.Generic.IEnumerator<IVertex> System.Collections.Generic.IEnumerable<IVertex>.
    GetEnumerator()
  {
    return GetEnumerator();
  }
}
