using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// A pattern of points placed along a path.
    /// </summary>
    public interface IPointPattern : IPatternBase, IHasMoniker<IPointPattern>
    {
        new IMoniker<IPointPattern> Moniker { get; }
        new IMoniker<IPointPattern> GetTargetMoniker(IEvalContext sourceContext);
        new IPointPatternDef Definition { get; }

        new IList<IPointPatternMember> Members { get; }
        new IPart Parent { get; set; }
        Matrix Transform { get; }
        ITrimmedCurve Path { get; }
    }
}
