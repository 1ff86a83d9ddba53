namespace OblaLio
{
    /// <summary>
    /// The stored definition of a redline component.
    /// </summary>
    public interface IRedlineComponentDef : IPartComponentDef
    {
        new IRedlineComponent GetEvaluation(IEvalContext context);
    }
}
