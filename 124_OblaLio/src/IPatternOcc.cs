namespace OblaLio
{
    /// <summary>
    /// A pattern as it occurs through a placed instance; reads go to the original or the master.
    /// </summary>
    public interface IPatternOcc : IPattern, IPatternBaseOcc, IOccurrence<IPattern>, IOccurrence<IHasVisibility>
    {
        new IPattern Original { get; }
        new IPattern Master { get; }
    }
}
