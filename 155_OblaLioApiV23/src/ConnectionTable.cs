using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23 {
  /// <summary>
  /// This is a snapshot of the relationships among a fixed set of wire curves, built once in the
  /// constructor.
  /// </summary>
  public class ConnectionTable : RemoteObject {
    OblaLio.Sketch.SketchRelationshipCache cache;

    internal ConnectionTable(ICollection<IWireCurve> wireCurves) {
      RemoteObject.Execute(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
        var swireCurves = WireCurveGeneral.Unwrap("wireCurves", wireCurves);
        // An existing IList is reused as it is, and any other collection is copied into a new
        // list.
        cache = new OblaLio.Sketch.SketchRelationshipCache(swireCurves as IList<OblaLio.Sketch.ISketchCurve>
          ?? CollectionHelper.ToList(swireCurves));
      });
    }

    /// <summary>
    /// This throws ArgumentException for curves that were not in the set the table was built from.
    /// </summary>
    void ValidateSketchCurve(OblaLio.Sketch.ISketchCurve sketchCurve) {
      if (!cache.AllCurves.Contains(sketchCurve))
        throw new ArgumentException("The connection table does not contain the specified wire curve.");
    }

    public ICollection<IWireCurve> WireCurves {
      get {
        return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
          return WireCurveGeneral.Wrap(cache.AllCurves);
        });
      }
    }

    public ICollection<IWireCurve> GetTangentChain(IWireCurve seed) {
      Argument.ObjectIsNotNull("seed", seed);

      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
        var sketchCurve = WireCurveGeneral.Unwrap("seed", seed);
        ValidateSketchCurve(sketchCurve);
        // A step follows only tangent links to curves whose generated flag matches the seed's, so
        // generated and ordinary curves never mix in one chain.
        Predicate<OblaLio.Sketch.ICurveRelationship> predicate = (OblaLio.Sketch.ICurveRelationship rel) => rel.IsTangent && rel.SecondCurve.IsGeneratedCurve == sketchCurve.IsGeneratedCurve;
        // A set keeps the chain free of duplicates.
        var tangentChain = new OblaLio.Collections.Set<OblaLio.Sketch.ISketchCurve>();
        OblaLio.Sketch.SketchLoopHelper.GetConnectedCurves(sketchCurve, cache, predicate, tangentChain);
        return WireCurveGeneral.Wrap(tangentChain);
      });
    }

    public ICollection<WireCurveConnection> GetConnections(IWireCurve wireCurve) {
      Argument.ObjectIsNotNull("wireCurve", wireCurve);

      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate {
        var wireCurveAspect = WireCurveGeneral.Unwrap("wireCurve", wireCurve);
        ValidateSketchCurve(wireCurveAspect);
        return CollectionHelper.ConvertAll(cache.GetRelationships(wireCurveAspect), (OblaLio.Sketch.ICurveRelationship rel) =>
        {
          // The first point reuses the caller's wrapper, while the second curve is wrapped fresh
          // from the relationship.
          var p1 = new WireCurvePoint(wireCurve, OblaLio.Api.V23.Geometry.Point.Wrap(rel.FirstCurveEvaluation.Point), GetPointType(rel.FirstCurveEvaluation));
          var p2 = new WireCurvePoint(WireCurveGeneral.Wrap(rel.SecondCurve), OblaLio.Api.V23.Geometry.Point.Wrap(rel.SecondCurveEvaluation.Point), GetPointType(rel.SecondCurveEvaluation));

          return new WireCurveConnection(p1, p2, rel.IsTangent);
        });
      });
    }

    /// <summary>
    /// Evaluations of any other kind map to PointType.None.
    /// </summary>
    static PointType GetPointType(OblaLio.Geometry.ITrimmedCurveEvaluation eval) {
      switch (eval) {
        case OblaLio.Geometry.EndPoint ep:
          // An end point carries IsStart, which tells the start from the end.
          if (ep.IsStart) return PointType.StartPoint; else return PointType.EndPoint;
        case OblaLio.Geometry.MidPoint _:
          return PointType.MidPoint;
        case OblaLio.Geometry.OriginPoint _:
          return PointType.Center;
        default:
          return PointType.None;
      }
    }
  }
}
