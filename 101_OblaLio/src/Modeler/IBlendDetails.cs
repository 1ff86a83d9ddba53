/*
 * Describes one blend or chamfer: its edges, its radius or its left and right distances, and the
 * fillet points and chamfer stops along them, which can be read for all edges together or for a
 * single edge.
 */
using System.Collections.Generic;
using OblaLio.Collections;
namespace OblaLio.Modeler
{
  public interface IBlendDetails
  {
    ICollection<IEdge> Edges { get; }

    double Radius { get; }

    double LeftDistance { get; }

    double RightDistance { get; }

    bool IsConstant { get; }

    bool IsLinearVarRad { get; }

    ICollection<IFilletPoint> FilletPoints { get; }

    ICollection<IFilletPoint> GetFilletPoints(IEdge edge);

    ICollection<IChamferStop> ChamferStops { get; }

    ICollection<IChamferStop> GetChamferStops(IEdge edge);

    MultiValueDictionary<IEdge, IChamferStop> EdgeToChamferStops { get; }

    void Update();
  }
}
