/*
 * Declares an evaluated jog leader point: a leader point that also exposes a determinant by index,
 * a distance, an offset direction and a Boolean attempt to set its position.
 */
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
    public interface IAbstractJogLeaderPoint : IAnnotationLeaderPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>,
        IHasMoniker<IAnnotationLeaderPoint>, IValidEvaluation, IHasMoniker<IAbstractJogLeaderPoint>
    {
        /// <summary>
        /// Moniker, GetTargetMoniker and Definition reuse the names inherited from
        /// IAnnotationLeaderPoint with jog point types, so they hide those members.
        /// </summary>
        IMoniker<IAbstractJogLeaderPoint> Moniker { get; }
        IMoniker<IAbstractJogLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);
        IAbstractJogLeaderPointDef Definition { get; }

        int DeterminantIndex { get; }

        IAnnotationLeaderPoint Determinant { get; }

        double Distance { get; set; }

        Direction OffsetDirection { get; set; }

        bool TrySetPoint(Point3D point);
    }
}
