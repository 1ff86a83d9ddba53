namespace OblaLio
{
    /// <summary>
    /// The component of a redline part that holds the part being marked up; it has no placement of its own.
    /// </summary>
    public interface IRedlineComponent : IPartComponent, IHasMoniker<IRedlineComponent>
    {
        new IMoniker<IRedlineComponent> Moniker { get; }
        new IMoniker<IRedlineComponent> GetTargetMoniker(IEvalContext sourceContext);
    }
}
