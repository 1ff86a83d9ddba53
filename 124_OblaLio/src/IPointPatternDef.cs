using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The stored definition of a point pattern.
    /// </summary>
    public interface IPointPatternDef : IDefinition
    {
        new IPointPattern GetEvaluation(IEvalContext context);

        Matrix Transform { get; }
        PatternBase PatternBase { get; set; }
    }
}
