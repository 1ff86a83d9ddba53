using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
namespace OblaLio.Modeler
{
  /// <summary>
  /// The edges of one blend with its sizes: a constant radius, a variable radius given by fillet points per edge, or
  /// chamfer distances with the stops per edge.
  /// </summary>
  public class BlendDetails : IBlendDetails
  {
    private readonly MultiValueDictionary<IEdge, IFilletPoint> edgeToFilletPoints = new MultiValueDictionary<IEdge, IFilletPoint>();

    private readonly MultiValueDictionary<IEdge, IChamferStop> edgeToChamferStops;

    private ICollection<IEdge> edges;

    /// <summary>
    /// A blend of constant radius.
    /// </summary>
    public BlendDetails(ICollection<IEdge> edges, double radius)
    {
      this.edges = edges;
      Radius = radius;
      IsConstant = true;
      edgeToChamferStops = new MultiValueDictionary<IEdge, IChamferStop>();
    }

    /// <summary>
    /// A blend of variable radius, given by the fillet points of each edge.
    /// </summary>
    public BlendDetails(MultiValueDictionary<IEdge, IFilletPoint> filletPoints, bool isLinearVarRad)
    {
      foreach (IEdge edge in filletPoints.Keys)
        edgeToFilletPoints.AddRange(edge, filletPoints.GetValues(edge));
      IsLinearVarRad = isLinearVarRad;
      edgeToChamferStops = new MultiValueDictionary<IEdge, IChamferStop>();
      Update();
    }

    /// <summary>
    /// A chamfer with its left and right distances and the stops of each edge.
    /// </summary>
    public BlendDetails(ICollection<IEdge> edges, double leftDistance, double rightDistance, MultiValueDictionary<IEdge, IChamferStop> edgeToChamferStops)
    {
      this.edges = edges;
      LeftDistance = leftDistance;
      RightDistance = rightDistance;
      IsConstant = true;
      this.edgeToChamferStops = edgeToChamferStops ?? new MultiValueDictionary<IEdge, IChamferStop>();
    }

    public ICollection<IEdge> Edges
    {
      get { return edges; }
    }

    public double Radius { get; private set; }

    public double LeftDistance { get; private set; }

    public double RightDistance { get; private set; }

    public bool IsConstant { get; private set; }

    public bool IsLinearVarRad { get; private set; }

    public ICollection<IFilletPoint> FilletPoints
    {
      get { return edgeToFilletPoints.Values; }
    }

    public ICollection<IFilletPoint> GetFilletPoints(IEdge edge)
    {
      return edgeToFilletPoints.GetValues(edge);
    }

    public ICollection<IChamferStop> ChamferStops
    {
      get { return edgeToChamferStops.Values; }
    }

    public ICollection<IChamferStop> GetChamferStops(IEdge edge)
    {
      return edgeToChamferStops.GetValues(edge);
    }

    public MultiValueDictionary<IEdge, IChamferStop> EdgeToChamferStops
    {
      get { return edgeToChamferStops; }
    }

    /// <summary>
    /// For a variable blend, takes the edges from the fillet points again, the largest point radius as the radius, and
    /// is constant when every point has the same radius.
    /// </summary>
    public void Update()
    {
      if (edgeToFilletPoints.KeyCount == 0)
        return;
      edges = edgeToFilletPoints.Keys.ToList();
      List<double> radii = edgeToFilletPoints.Values.Select(point => point.Radius).ToList();
      Radius = radii.Max();
      IsConstant = radii.All(radius => Accuracy.EqualLengths(radius, Radius));
    }
  }
}
