/*
 * A problem area for a set of nominal edges, drawn as one polyline per edge at the scene's
 * tessellation quality. When the edges chain into one closed planar loop, it derives that loop's
 * plane and caches it on first use. CanMerge uses that plane to allow merging two areas on the
 * same body only when their planes coincide.
 */
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
  public class EdgeProblemArea : SpherePolylineProblemArea<INominalEdge>
  {
    ///<summary>
    ///Initializes a new instance of the <see cref="EdgeProblemArea"/> class.
    ///</summary>
    public EdgeProblemArea(UIObject parent, ICollection<INominalEdge> nomEdges, IControlProblemAreaSelection selectionController)
      : base(parent, nomEdges, selectionController)
    {
    }

    protected override IList<Point3D[]> CreatePolylines()
    {
      return this.TypedEvals.Select(delegate(INominalEdge nomEdge)
      {
        return GetPolyline(nomEdge);
      }).ToList();
    }

    private static Point3D[] GetPolyline(INominalEdge nomEdge)
    {
      // The scene's tessellation quality is cast straight to the polyline accuracy enum, so the
      // two must share numeric values.
      return nomEdge.ModelerEdge.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality);
    }

    public override IProblemArea Clone()
    {
      // The clone is created with no parent and reuses this area's edges and selection controller.
      return new EdgeProblemArea(null, this.TypedEvals, this.SelectionController);
    }

    public IPlane SingleClosedPlane
    {
      get
      {
        // A separate flag marks the cache as filled, so a null result is also computed once
        // instead of on every read.
        if (!initialedSingleClosedPlane)
        {
          singleClosedPlane = GetSingleClosedPlane(TypedEvals);
          initialedSingleClosedPlane = true;
        }
        return singleClosedPlane;
      }
    }

    /// <summary>
    /// Returns a plane only when every step narrows to one. The edges must form exactly one chain,
    /// its live edges must join into exactly one composite curve, that curve must be closed, and
    /// its pieces must lie in a common plane; any other outcome gives null.
    /// </summary>
    private static IPlane GetSingleClosedPlane(ICollection<INominalEdge> nomEdges)
    {
      ICollection<NominalEdgeChain> nomChains;

      nomChains = NominalEdgeChain.CreateChains(nomEdges, false);

      if (nomChains.Count != 1)
        return null;

      NominalEdgeChain nomChain = nomChains.GetFirstMember<NominalEdgeChain>();
      Set<ITrimmedCurve> curves = new Set<ITrimmedCurve>();
      double accuracy = Accuracy.LengthAccuracy;

      foreach(INominalEdge nominalEdge in nomChain.Edges)
      {
        if (nominalEdge.IsDeleted)
          continue;

        IEdge edge = nominalEdge.ModelerEdge;

        if (edge is null || edge.IsDeleted)
          continue;

        curves.Add(edge);

        // Keeps the coarsest edge precision, never below the global length accuracy; its square
        // then serves as the joining tolerance.
        accuracy = edge.Precision > accuracy ? edge.Precision : accuracy;
      }

      if (curves.Count == 0)
        return null;

      ICollection<CompositeCurve> compositeCurves = CompositeCurveHelper.Create(curves, accuracy * accuracy);

      if (compositeCurves.Count != 1)
        return null;

      CompositeCurve compositeCurve = compositeCurves.GetFirstMember<CompositeCurve>();
      if (!compositeCurve.IsClosed)
        return null;

      IPlane plane;
      if (TrimmedCurve.IsPlanarSet(compositeCurve.GetTrimmedCurves(), out plane))
        return plane;

      return null;
    }

    public override bool CanMerge(IProblemArea other)
    {
      if (other is null || !other.IsAlive || object.ReferenceEquals(this, other))
        return false;

      if (!(other is EdgeProblemArea))
        return false;

      EdgeProblemArea otherProblemArea = other as EdgeProblemArea;

      IPlane singlePlane = SingleClosedPlane;
      IPlane otherSinglePlane = otherProblemArea.SingleClosedPlane;

      if (singlePlane is null || otherSinglePlane is null)
        return false;

      // Both collections are non-empty here, since a non-null plane needs at least one live edge.
      INominalBody body1 = TypedEvals.GetFirstMember().Parent;
      INominalBody body2 = otherProblemArea.TypedEvals.GetFirstMember().Parent;
      if (!ReferenceEquals(body1, body2))
        return false;

      return GeometryComparisonHelper.CoincidentForms(singlePlane, otherSinglePlane);
    }

    private IPlane singleClosedPlane;
    private bool initialedSingleClosedPlane;
  }
}
