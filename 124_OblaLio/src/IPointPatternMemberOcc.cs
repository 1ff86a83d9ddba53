namespace OblaLio
{
    /// <summary>
    /// An occurrence of a point pattern member.
    /// </summary>
    public interface IPointPatternMemberOcc : IPointPatternMember, IPatternMemberBaseOcc, IOccurrence<IPointPatternMember>
    {
        new IPointPatternMember Original { get; }
        new IPointPatternMember Master { get; }
    }
}
