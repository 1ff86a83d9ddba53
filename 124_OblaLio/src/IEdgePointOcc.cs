/*
 * Occurrence of an edge point that redeclares Original and Master so that both are typed as
 * IEdgePoint.
 */
using OblaLio.Geometry;
using Color = System.Drawing.Color;
namespace OblaLio{
    public partial interface IEdgePointOcc : IEdgePoint, IOccurrence<IEdgePoint>, ISegmentPointOcc{
        new IEdgePoint Original { get; }
        new IEdgePoint Master { get; }
    }
}
