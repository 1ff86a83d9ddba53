namespace OblaLio
{
    /// <summary>
    /// The stored definition of a point pattern member.
    /// </summary>
    public interface IPointPatternMemberDef : IDefinition
    {
        new IPointPatternMember GetEvaluation(IEvalContext context);

        double Percent { get; }
    }
}
