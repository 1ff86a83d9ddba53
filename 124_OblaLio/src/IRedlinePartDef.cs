namespace OblaLio
{
    /// <summary>
    /// The stored definition of a redline part.
    /// </summary>
    public interface IRedlinePartDef : IPartDef
    {
        new IRedlinePart GetEvaluation(IEvalContext context);
    }
}
