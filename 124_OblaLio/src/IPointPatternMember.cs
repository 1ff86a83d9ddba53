using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// One point of a point pattern, at a proportion along the pattern's path.
    /// </summary>
    public interface IPointPatternMember : IPatternMemberBase, IGeometric, IHasMoniker<IPointPatternMember>
    {
        new IMoniker<IPointPatternMember> Moniker { get; }
        new IMoniker<IPointPatternMember> GetTargetMoniker(IEvalContext sourceContext);
        new IPointPatternMemberDef Definition { get; }

        new IPointPattern Parent { get; }
        double Percent { get; }
        Point3D Position { get; }
        ITrimmedCurve Curve { get; }
        bool LiesOnEdgePoint { get; }
    }
}
